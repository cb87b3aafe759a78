// Stand-in for Unity (UnityEngine): the frame loop that a host runs, and the small engine services
// that the game's scripts call (input, time, audio, logging). Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs scripts as Unity does: Awake when first active in the hierarchy, Start once before the
    /// first Update, Update every frame while active and enabled.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static bool loading;

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => Running(s) && !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts.Where(s => Running(s) && s.started))
                Send(script, "Update");
            SceneManager.LoadPending();
            Input.Clear();
        }

        static bool Running(MonoBehaviour script)
        {
            return script != null && script.awoken && script.enabled && script.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Destroys every object not kept across loads, builds the next scene, then wakes it.
        /// </summary>
        internal static void Load(Action build)
        {
            foreach (var root in objects.Where(o => !o.kept && o.transform.parent == null).ToList())
                Object.Destroy(root);
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList())
                Awaken(root);
        }

        internal static void Awaken(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var script in go.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            foreach (var child in go.transform.children.ToList())
                Awaken(child.gameObject);
        }

        /// <summary>
        /// Calls a script's message by name, public or private; what it throws is logged.
        /// </summary>
        static void Send(MonoBehaviour script, string message)
        {
            for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try { method.Invoke(script, null); }
                catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
                return;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>
        /// Every live object of the type, inactive ones too.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    /// <summary>
    /// Keys and buttons that went down this frame; the host presses them before running it.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseButtons = new HashSet<int>();

        public static bool anyKeyDown => keys.Count > 0 || mouseButtons.Count > 0;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseButtons.Contains(button);

        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void PressMouseButton(int button) => mouseButtons.Add(button);

        internal static void Clear()
        {
            keys.Clear();
            mouseButtons.Clear();
        }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>
    /// A blank placeholder for a sprite; only its name stands for the art.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A blank placeholder for a sound; only its name stands for it.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Makes no sound: each play is logged with the clip's name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play() => Debug.Log($"audio {name}: play {clip?.name}");

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Debug.Log($"audio {name}: one shot {clip?.name}");
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }
}
