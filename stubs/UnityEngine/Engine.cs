// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading, messages sent by
// reflection, box triggers, and the static services the scripts call (Time, Input, PlayerPrefs...).
// Engine is for the host alone: it registers scene builders, loads scenes, runs frames, presses keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool building;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static string nextScene;

        public static string Scene { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void PressKey(KeyCode key) { keys.Add(key); }

        /// <summary>Takes the object out of the scene and keeps it for Instantiate (and Resources.Load).</summary>
        public static void MakePrefab(GameObject g, bool resource = false)
        {
            objects.Remove(g);
            g.inScene = false;
            if (resource) resources[g.name] = g;
        }

        /// <summary>Every scene object goes, then the builder runs; Awake and OnEnable follow its wiring.</summary>
        public static void LoadScene(string name)
        {
            foreach (var g in objects) Kill(g);
            objects.Clear();
            doomed.Clear();
            touching.Clear();
            Scene = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (var g in objects.ToList().Where(g => g.activeSelf)) Wake(g);
        }

        public static void Frame(float seconds = FrameTime)
        {
            Time.unscaledDeltaTime = seconds;
            // Time.deltaTime here is the fixed seconds passed to Frame times timeScale, not the
            // time measured between frames as in Unity.
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in Behaviours().Where(b => b.started).ToList())
                if (b.enabled && b.gameObject.activeSelf && !b.destroyed) Send(b, "Update");
            Triggers();
            keys.Clear();
            foreach (var o in doomed.ToList())
            {
                if (o is GameObject g) { Kill(g); objects.Remove(g); }
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            doomed.Clear();
            if (nextScene != null)
            {
                var name = nextScene;
                nextScene = null;
                LoadScene(name);
            }
        }

        internal static void Load(string name) { nextScene = name; }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled);
        }

        internal static void Wake(GameObject g)
        {
            foreach (var c in g.components.ToList()) Wake(c);
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b.enabled) Send(b, "OnEnable");
        }

        // A trigger starts when two boxes begin to overlap and one of them has a Rigidbody.
        static void Triggers()
        {
            var colliders = objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unity raises OnTriggerEnter only when at least one of the two colliders is
                    // marked as a trigger. These colliders have no such flag, so any newly
                    // overlapping pair with a Rigidbody on either side fires it.
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (!a.Overlaps(b) || !now.Add((a, b)) || touching.Contains((a, b))) continue;
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", a);
                }
            touching = now;
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || b.destroyed) return;
            try { method.Invoke(b, args); }
            catch (TargetInvocationException e)
            {
                // Printed on one line, as Unity's console logs it; the frame goes on.
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + message + ")");
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values last for one run of the program, whereas Unity saves
        /// PlayerPrefs to disk and reads them back on the next run.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.Load(name); }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.resources.TryGetValue(path, out var o) ? o : null; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
