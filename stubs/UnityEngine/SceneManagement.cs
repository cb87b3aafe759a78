// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): scenes are built in code by the
// host, which registers each one by name. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>
        /// Loads at the end of the frame, as Unity does.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            var build = scenes[pending];
            pending = null;
            Engine.Load(build);
        }
    }
}
