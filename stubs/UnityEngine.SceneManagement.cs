// Stand-in for Unity's scene manager, not Unity itself: a scene is built by the builder that the
// host registered under its name; a name with none loads as an empty scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        /// <summary>The scene changes at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            Engine.Show("[scene] " + name);
            builders.TryGetValue(name, out Action builder);
            Engine.Load(builder);
        }
    }
}
