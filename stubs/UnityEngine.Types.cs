// Stand-in for the Unity engine, not Unity itself: the values, components and services that the
// game's scripts call (maths, time, input, rendering, sound, physics picking, saved settings).
// Nothing is drawn or heard: what a player would see or hear is printed as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    /// <summary>Keeps the Euler angles it was made from; nothing here rotates.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float SmoothStep(float from, float to, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            t = t * t * (3f - 2f * t);
            return from + (to - from) * t;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>From min to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    /// <summary>Frames are a fixed 1/60 s of game time (the game asks for 60 a second).</summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime => timeScale / 60f;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void OpenURL(string url) => Engine.Show("[url] " + url);
        public static void Quit()
        {
            Engine.Show("[quit]");
            Engine.hasQuit = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum TouchPhase { Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Set by the host before a frame and cleared after it; screen points are board x and z.</summary>
    public static class Input
    {
        static bool down, up;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static void Press(Vector3 at) { mousePosition = at; down = true; }
        public static void Release(Vector3 at) { mousePosition = at; up = true; }
        public static void Move(Vector2 at) => touches = new[] { new Touch { phase = TouchPhase.Moved, position = at } };

        internal static void Clear()
        {
            down = up = false;
            touches = new Touch[0];
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>Makes an object pickable; size is its width on x and depth on z.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>Hits the highest active object with a collider under the ray's point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            GameObject target = Engine.objects
                .Where(o => o.activeSelf && o.GetComponent<Collider>() is Collider c
                    && Math.Abs(o.transform.position.x - ray.origin.x) <= c.size.x / 2
                    && Math.Abs(o.transform.position.z - ray.origin.z) <= c.size.z / 2)
                .OrderByDescending(o => o.transform.position.y).FirstOrDefault();
            hit = new RaycastHit { transform = target?.transform };
            return target != null;
        }
    }

    /// <summary>The main camera is the one tagged "MainCamera"; it looks straight down on the board.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray { origin = new Vector3(position.x, 10f, position.y), direction = new Vector3(0, -1, 0) };
    }

    public class Texture2D : Object { }

    public class Material : Object
    {
        public Texture2D mainTexture;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public bool enabled = true;

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = new Material { name = material.name, mainTexture = material.mainTexture, color = material.color };
            return copy;
        }
    }

    /// <summary>Text in the world; a change of text is printed.</summary>
    public class TextMesh : Component
    {
        string current;
        public string text { get => current; set => Engine.Changed(gameObject, ref current, value); }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>Clips are blank, so a sound counts as playing only in the frame it starts; muted, it prints nothing.</summary>
    public class AudioSource : Behaviour
    {
        int playedFrame = -1;
        public AudioClip clip;
        public bool isPlaying => enabled && playedFrame == Engine.frameCount;

        public void Play()
        {
            if (!enabled || clip == null) return;
            playedFrame = Engine.frameCount;
            if (AudioListener.volume > 0) Engine.Show("[sound] " + clip.name);
        }
    }

    /// <summary>
    /// Saved settings, held as text. Where PLAYERPREFS_FILE names a file they are read from it on
    /// first use and written back on each change, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, string>();
                string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('=')))
                        prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return prefs;
            }
        }

        static void Save()
        {
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
            if (!string.IsNullOrEmpty(file)) File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static int GetInt(string key) => Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static string GetString(string key) => Prefs.TryGetValue(key, out string v) ? v : "";

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }
}
