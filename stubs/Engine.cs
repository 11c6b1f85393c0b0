// Stand-in for the Unity engine's scripting API (namespace UnityEngine), with only what the game's
// scripts call. The engine cannot run here: objects and components live in plain lists, and the
// frame loop that calls Awake, Start, Update, Invoke and coroutines is the host's (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object counts as false.
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            // The object is marked destroyed at once, unlike Unity, which delays destruction until
            // after the current Update loop.
            obj.destroyed = true;
            // A Transform can be removed here too, whereas Unity refuses to destroy a Transform
            // component.
            if (obj is Component component) component.gameObject.components.Remove(component);
            if (obj is GameObject gameObject)
            {
                Host.objects.Remove(gameObject);
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                foreach (var c in gameObject.components) c.destroyed = true;
                foreach (var child in gameObject.transform.children.ToList()) Destroy(child.gameObject);
            }
        }

        public static void Destroy(Object obj, float t) => Host.After(null, t, () => Destroy(obj));

        public static void DestroyObject(Object obj) => Destroy(obj);

        /// <summary>
        /// Only a GameObject can be passed, because the cast throws for anything else; Unity also
        /// takes a component and copies its object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)((GameObject)(Object)original).Copy();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = ((GameObject)(Object)original).Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the host's next wake-up, whereas Unity calls Awake inside
            // AddComponent when the object is active.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        // Calls the named method, private ones too, on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is skipped silently; Unity's SendMessage logs an error
            // by default when nothing receives it.
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) Host.Call(script, methodName, value);
        }

        /// <summary>
        /// Copies no children, and the clone's scripts keep their references to the original's
        /// objects, whereas Unity's Instantiate copies the whole hierarchy and remaps such
        /// references.
        /// </summary>
        internal GameObject Copy()
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal object Clone()
        {
            var clone = MemberwiseClone();
            if (clone is MonoBehaviour script) script.awoken = script.started = false;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.After(this, time, () => Host.Call(this, methodName));

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public static void print(object message) => Host.Print(message?.ToString() ?? "Null");
    }

    // Positions add up along the parents; each object's rotation is its own.
    public class Transform : Component
    {
        public Vector3 localPosition;
        Vector3 angles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Mathf.Wrap(value.x), Mathf.Wrap(value.y), Mathf.Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(angles.x, angles.y, angles.z);
            set => eulerAngles = value.eulerAngles;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            var flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(Degrees(Math.Atan2(-d.y, flat)), Degrees(Math.Atan2(d.x, d.z)), 0);
        }

        public void DetachChildren()
        {
            foreach (var child in children.ToList()) child.parent = null;
        }

        static float Degrees(double radians) => (float)(radians * 180 / Math.PI);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    // Kept as its Euler angles; a vector is turned about Z, then X, then Y, as the engine does.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            double r(float degrees) => degrees * Math.PI / 180;
            var (z, x, y) = (r(rotation.eulerAngles.z), r(rotation.eulerAngles.x), r(rotation.eulerAngles.y));
            var p = new Vector3((float)(point.x * Math.Cos(z) - point.y * Math.Sin(z)), (float)(point.x * Math.Sin(z) + point.y * Math.Cos(z)), point.z);
            p = new Vector3(p.x, (float)(p.y * Math.Cos(x) - p.z * Math.Sin(x)), (float)(p.y * Math.Sin(x) + p.z * Math.Cos(x)));
            return new Vector3((float)(p.x * Math.Cos(y) + p.z * Math.Sin(y)), p.y, (float)(p.z * Math.Cos(y) - p.x * Math.Sin(y)));
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        // Takes the short way round 360 degrees.
        public static float LerpAngle(float a, float b, float t)
        {
            var delta = Wrap(b - a);
            if (delta > 180) delta -= 360;
            return a + delta * Math.Clamp(t, 0, 1);
        }

        // An angle in degrees, brought into 0 to 360.
        internal static float Wrap(float angle) => ((angle % 360) + 360) % 360;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Always the fixed 1/60 s times timeScale; Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime => Host.frameTime * timeScale;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only and lost when the process ends, whereas Unity writes PlayerPrefs to
        /// disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.Request(Host.IndexOf(name), name);
        public static void LoadLevel(int index) => Host.Request(index, index.ToString());
        public static int loadedLevel => Host.loadedLevel;
        public static void OpenURL(string url) => Host.Print("Application.OpenURL " + url);
        /// <summary>
        /// Only prints, and the program keeps running, unlike a Unity player, which quits.
        /// </summary>
        public static void Quit() => Host.Print("Application.Quit");
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        // A clip that the object does not hold gives null, as in the engine.
        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;

        // The host's: gives the object a clip, as the scene file does.
        public void AddClip(string name) => states[name] = new AnimationState();
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Collider : Component { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
