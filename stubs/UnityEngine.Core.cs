// Stand-in for the Unity engine, not Unity itself: scene objects, components, scripts and the
// frame loop (Awake, Start, Update, coroutines, Invoke), written from what the game's scripts call
// so that they run outside Unity. The host (the example program) builds scenes and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>The host's side: the loaded scene, the frame loop and the lines a player would see.</summary>
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static bool hasQuit;
        internal static int frameCount;
        internal static double time;
        internal static bool building;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Tuple<double, MonoBehaviour, string>> invokes = new List<Tuple<double, MonoBehaviour, string>>();
        static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();

        internal static void Show(string line)
        {
            if (!building) Out.WriteLine(line);
        }

        internal static void Changed(GameObject owner, ref string text, string value)
        {
            if (text != value) Show("[text] " + owner.name + ": " + value);
            text = value;
        }

        /// <summary>Makes an object that is not in the scene, to be cloned with Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        /// <summary>Drops the scene, then builds a new one; its scripts wake once all fields are set.</summary>
        internal static void Load(Action builder)
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            toAwake.Clear();
            building = true;
            try { builder?.Invoke(); }
            finally { building = false; }
            AwakeNew();
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour script && !component.gameObject.asset) toAwake.Add(script);
        }

        internal static void AwakeNew()
        {
            MonoBehaviour[] scripts = toAwake.ToArray();
            toAwake.Clear();
            foreach (MonoBehaviour script in scripts) Call(script, "Awake");
        }

        internal static void Call(MonoBehaviour script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // An exception thrown by a script method is rethrown here and ends the frame and the
            // host, unlike Unity, which logs it and goes on with the frame.
            try { info?.Invoke(script, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>One frame: Start, Update, coroutines and invokes, end of frame, then a scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Scripts()) Call(script, "Update");
            foreach (Coroutine routine in coroutines.ToArray())
            {
                if (routine.Ready()) routine.Step();
            }
            foreach (var invoke in invokes.Where(i => i.Item1 <= time + 1e-6).ToArray())
            {
                invokes.Remove(invoke);
                Call(invoke.Item2, invoke.Item3);
            }
            foreach (Coroutine routine in coroutines.ToArray())
            {
                if (routine.wait is WaitForEndOfFrame) routine.Step();
            }
            Input.Clear();
            time += Time.deltaTime;
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !hasQuit; i++) Frame();
        }

        static MonoBehaviour[] Scripts() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
    }

    public class Object
    {
        public string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component component in original.components) clone.Attach(component.Copy());
            Engine.Show("[new] " + clone.name);
            Engine.AwakeNew();
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool asset;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = new Transform { gameObject = this };
            if (!asset) Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            if (active != value) Engine.Show((value ? "[shown] " : "[hidden] ") + name);
            active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        /// <summary>
        /// Matches an exact name among active objects only; unlike Unity, a name containing "/" is
        /// not read as a path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
    }

    /// <summary>
    /// A component's name is its own property here, null unless set, whereas in Unity a component's
    /// name is its GameObject's name.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>Scenes here are flat, so local and world positions are the same.</summary>
    public class Transform
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// The coroutine is not tied to this script, so it keeps running when the script's object
        /// is hidden. Unity, by contrast, stops a script's coroutines when its GameObject is
        /// deactivated.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(routine);

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add(Tuple.Create(Engine.time + time, this, methodName));

        public static void print(object message) => Engine.Show("[log] " + message);
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Runs at once up to its first yield, then resumes as the yielded value says.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        internal object wait;
        double resumeAt;
        int yieldFrame;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            Engine.coroutines.Add(this);
            Step();
        }

        internal bool Ready()
        {
            if (wait is WaitForSeconds) return Engine.time + 1e-6 >= resumeAt;
            if (wait is Coroutine inner) return inner.done;
            return !(wait is WaitForEndOfFrame) && Engine.frameCount > yieldFrame;
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                Engine.coroutines.Remove(this);
                return;
            }
            wait = routine.Current;
            yieldFrame = Engine.frameCount;
            if (wait is WaitForSeconds seconds) resumeAt = Engine.time + seconds.seconds;
        }
    }
}
