// The host's part of the engine stand-in: not Unity's scripting API, but what the engine does around
// the scripts. It registers scene builders by name in build order, loads scenes, and runs frames at
// a fixed 1/60 s: Awake, Start, Update, due Invokes and coroutines, LateUpdate, then a requested
// scene load. Physics is not rebuilt: a caller reports a contact with SendMessage("OnTriggerEnter",
// collider) and the like.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 1f / 60;
        // The loaded scene's objects; prefabs are not among them.
        public static readonly List<GameObject> objects = new List<GameObject>();
        // Every line printed through the engine: the scripts' print, URLs, quits and the ad SDKs' calls.
        public static readonly List<string> log = new List<string>();
        public static int loadedLevel = -1;

        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pending = -1;
        static double clock;
        static long frame;

        class Timer { public MonoBehaviour owner; public double due; public Action act; }
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public long frame; public double due; }

        public static string scene => loadedLevel < 0 ? null : scenes[loadedLevel].name;

        public static void Register(string name, Action build) => scenes.Add((name, build));

        // Empties the world: no scenes, objects or timers, PlayerPrefs cleared, time scale 1.
        public static void Reset()
        {
            objects.Clear(); scenes.Clear(); timers.Clear(); routines.Clear(); log.Clear();
            loadedLevel = pending = -1;
            clock = frame = 0;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        // Loads a scene at once, as the engine does for the first scene.
        public static void Load(string name) => LoadNow(IndexOf(name));

        // Takes a GameObject out of the scene, so that it only serves as the original to Instantiate.
        public static GameObject Prefab(GameObject original)
        {
            objects.Remove(original);
            return original;
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        public static T Find<T>() where T : Component => objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        public static void Seconds(float seconds) => Frames((int)Math.Ceiling(seconds / frameTime - 1e-3));

        public static void Frames(int count)
        {
            for (int n = 0; n < count; n++) Frame();
        }

        static void Frame()
        {
            frame++;
            clock += Time.deltaTime;
            Wake();
            Each(s => s.enabled && !s.started, s => { s.started = true; Call(s, "Start"); });
            Each(s => s.enabled && s.started, s => Call(s, "Update"));
            timers.RemoveAll(t => t.owner != null && t.owner.destroyed);
            foreach (var t in timers.Where(t => t.due <= clock + 1e-6 && (t.owner == null || t.owner.gameObject.activeInHierarchy)).OrderBy(t => t.due).ToList())
            {
                timers.Remove(t);
                t.act();
            }
            routines.RemoveAll(r => r.owner.destroyed || !r.owner.gameObject.activeInHierarchy);
            foreach (var r in routines.Where(r => frame >= r.frame && clock >= r.due - 1e-6).ToList()) Resume(r);
            Each(s => s.enabled && s.started, s => Call(s, "LateUpdate"));
            if (pending >= 0) LoadNow(pending);
        }

        // Awake, once, for each script whose object is active in the hierarchy, enabled or not.
        static void Wake() => Each(s => !s.awoken, s => { s.awoken = true; Call(s, "Awake"); });

        static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (var o in objects.ToList())
                foreach (var script in o.components.OfType<MonoBehaviour>().ToList())
                    if (!script.destroyed && o.activeInHierarchy && when(script)) act(script);
        }

        static void LoadNow(int index)
        {
            pending = -1;
            foreach (var o in objects.ToList()) Object.Destroy(o);
            timers.Clear();
            routines.Clear();
            loadedLevel = index;
            Print("Loaded scene: " + scene);
            scenes[index].build();
            Wake();
        }

        internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        // Application.LoadLevel: the load happens at the end of the frame.
        internal static void Request(int index, string name)
        {
            if (index < 0 || index >= scenes.Count)
                Print($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            else
                pending = index;
        }

        internal static void Print(string message)
        {
            log.Add(message);
            Console.WriteLine("  | " + message);
        }

        internal static void After(MonoBehaviour owner, float seconds, Action act) =>
            timers.Add(new Timer { owner = owner, due = clock + seconds, act = act });

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) =>
            Resume(new Routine { owner = owner, steps = steps });

        static void Resume(Routine r)
        {
            bool more;
            try { more = r.steps.MoveNext(); }
            catch (Exception e) { Report(r.owner, "coroutine", e); more = false; }
            routines.Remove(r);
            if (!more) return;
            r.frame = frame + 1;
            r.due = r.steps.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
            routines.Add(r);
        }

        // Calls a script's method by name; an exception is printed and the frame goes on.
        internal static void Call(MonoBehaviour script, string name, object argument = null)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Report(script, name, e.InnerException); }
        }

        static void Report(MonoBehaviour script, string where, Exception e) =>
            Print($"{e.GetType().Name} in {script.GetType().Name}.{where}: {e.Message}");
    }
}
