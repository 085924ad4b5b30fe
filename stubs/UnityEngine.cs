// A plain stand-in for the Unity engine: only what src/ and example/ call, and a frame loop (Scene).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { Space, J, K, L, LeftArrow, RightArrow }

    public struct Quaternion { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Copy(original, null, position, rotation);

        public static GameObject Instantiate(GameObject original, Transform parent) =>
            Copy(original, parent, original.transform.localPosition, original.transform.rotation);

        static GameObject Copy(GameObject original, Transform parent, Vector3 localPosition, Quaternion rotation)
        {
            // Only this object's components are shallow-copied here, and children are not cloned,
            // unlike Unity, which copies the whole hierarchy.
            var copy = new GameObject(original.name) { tag = original.tag, transform =
                { parent = parent, localPosition = localPosition, rotation = rotation, localScale = original.transform.localScale } };
            copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
            copy.components.ForEach(c => c.gameObject = copy);
            Scene.Enter(copy);
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0)
        {
            if (obj != null) obj.dueAt = Time.time + t;
        }

        public static T[] FindObjectsOfType<T>() => Scene.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();
        internal float? dueAt;

        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value)
        {
            // Here a message that no component handles is silently ignored, whereas Unity's
            // SendMessage logs an error by default.
            foreach (Component c in components) Scene.Call(c, methodName, value);
        }
    }

    public class Transform
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public int childCount => Scene.objects.Count(o => o.transform.parent == this);

        public Vector3 position
        {
            // Position here adds parent offsets only, while Unity also applies the parents'
            // rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        // There is no sound device: playing a clip writes its name.
        public void Play() => Console.WriteLine("♪ " + clip.name);
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new(), before = held;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame here lasts exactly 1/60 s, unlike Unity, where deltaTime follows the real
        /// frame time.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static int frameCount { get; internal set; }
        public static float time => frameCount * deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    // The stand-in's frame loop, not a Unity API.
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new();
        static readonly HashSet<Component> started = new();

        public static void Load(params GameObject[] roots)
        {
            objects.Clear();
            started.Clear();
            foreach (GameObject o in roots) Enter(o);
        }

        internal static void Enter(GameObject o)
        {
            objects.Add(o);
            foreach (Component c in o.components) Call(c, "Awake");
        }

        public static void Frame(IEnumerable<KeyCode> keys)
        {
            Time.frameCount++;
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            List<Component> components = objects.SelectMany(o => o.components).ToList();
            foreach (Component c in components) if (started.Add(c)) Call(c, "Start");
            // FixedUpdate runs once per frame here, while Unity runs it on its own fixed timestep,
            // zero or more times per frame.
            foreach (string m in new[] { "FixedUpdate", "Update" }) components.ForEach(c => Call(c, m));
            objects.RemoveAll(o => o.dueAt <= Time.time);
        }

        internal static void Call(Component c, string method, params object[] args) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }
}
