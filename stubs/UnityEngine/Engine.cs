// Stand-in for the Unity engine's frame loop and its static services (Time, Input, Screen,
// Application, Debug, PlayerPrefs, Random). One Engine.Frame() call runs one frame; time is
// simulated and moves by a fixed step.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The frame loop: Start, Update, coroutines, Invokes, LateUpdate, destroys, then a level load.</summary>
    public static class Engine
    {
        public const float frameTime = 1f / 30f;
        /// <summary>Builds a level's objects, the part that the level's scene file plays in the engine.</summary>
        public static Action<int> levelBuilder;
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Coroutine> invokes = new List<Coroutine>();
        internal static int pendingLevel = -1;

        public static void Frame()
        {
            Time.frameCount++;
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.started && IsLive(mb)) { mb.started = true; Call(mb, "Start"); }
            }
            foreach (MonoBehaviour mb in Live()) if (mb.started && IsLive(mb)) Call(mb, "Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!coroutines.Contains(co)) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (Time.frameCount >= co.resumeFrame && Time.time >= co.resumeAt && !Step(co)) coroutines.Remove(co);
            }
            foreach (Coroutine inv in invokes.ToArray())
            {
                if (Time.time < inv.resumeAt) continue;
                invokes.Remove(inv);
                if (inv.owner) Call(inv.owner, inv.method);
            }
            foreach (MonoBehaviour mb in Live()) if (mb.started && IsLive(mb)) Call(mb, "LateUpdate");
            while (pendingDestroys.Count > 0)
            {
                Object o = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                DestroyNow(o);
            }
            Input.keysDown.Clear();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                foreach (GameObject go in GameObject.all.ToArray())
                {
                    if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
                }
                Application.loadedLevel = level;
                levelBuilder?.Invoke(level);
            }
        }

        /// <summary>Runs frames until secs of simulated time have passed.</summary>
        public static void Run(float secs)
        {
            for (float end = Time.time + secs; Time.time < end - 0.001f;) Frame();
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

        private static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && IsLive(mb)) list.Add(mb);
                }
            }
            return list;
        }

        private static bool IsLive(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject && mb.gameObject.activeInHierarchy; }

        private static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                GameObject.all.Remove(go);
            }
            else
            {
                if (o is MonoBehaviour mb) Call(mb, "OnDestroy");
                o.destroyed = true;
            }
        }

        internal static bool Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message);
                return false;
            }
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeFrame = Time.frameCount + 1;
            co.resumeAt = Time.time + (wait == null ? 0f : wait.seconds - 0.001f);
            return true;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1) return m;
                }
            }
            return null;
        }

        private static void Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Call(c, m, null);
        }

        /// <summary>Calls a script method; an exception is logged, as the engine does, and the frame goes on.</summary>
        internal static void Call(Component c, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(c, args);
                if (result is System.Collections.IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Unlike Unity, which measures each frame's length, this stub always reports the fixed
        /// step of one thirtieth of a second.
        /// </summary>
        public static float deltaTime { get { return Engine.frameTime; } }
        public static float time { get { return frameCount * Engine.frameTime; } }
        /// <summary>
        /// Unity counts real wall-clock seconds here, but this stub returns the simulated time, so
        /// it moves only when frames run.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// In Unity the screen size is read-only and reports the real display, but these are plain
        /// fields with fixed starting values that any code can change.
        /// </summary>
        public static int width = 1280;
        public static int height = 800;
    }

    public enum RuntimePlatform { Android, WP8Player }

    public static class Application
    {
        /// <summary>The build's target.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// This stub only logs the URL, where Unity opens it in the device's browser or matching
        /// app.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        /// <summary>
        /// This stub only logs the call, where Unity closes the running player, so frames go on
        /// after it.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }

        /// <summary>Unloads the current level and builds the new one at the end of this frame.</summary>
        public static void LoadLevel(int index)
        {
            Debug.Log("Application.LoadLevel: " + index);
            Engine.pendingLevel = index;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Unity reports true in the editor and in development builds, but this stub always reports
        /// false.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        /// <summary>An int from min (inclusive) to max (exclusive).</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }
}
