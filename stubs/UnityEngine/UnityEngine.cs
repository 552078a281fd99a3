// A stand-in for the Unity engine, not the engine: only the members that the game's scripts and its
// host call, each doing its plain meaning. Engine.Frame is one frame of the engine's loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && transform.parent?.gameObject.activeInHierarchy != false;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A component lacking the method is silently skipped, and nothing is reported when no
        /// component has it, unlike Unity's default SendMessage, which logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value) => components.ForEach(c => c.Call(methodName, value));
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal void Call(string methodName, params object[] arguments) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new(1, 1, 1);
        public Transform parent;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        readonly HashSet<string> called = new();

        /// <summary>
        /// Destroying a scene-less object like this only marks it, and it is removed at the end of
        /// Frame.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);

        internal void CallOnce(string methodName)
        {
            if (called.Add(methodName))
            {
                Call(methodName);
            }
        }
    }

    public static class Input
    {
        internal static HashSet<string> now = new(), before = now;
        public static bool GetKey(string name) => now.Contains(name);
        public static bool GetKeyDown(string name) => now.Contains(name) && !before.Contains(name);
        public static bool GetKeyUp(string name) => !now.Contains(name) && before.Contains(name);
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse" + button);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new();
        /// <summary>
        /// Max is never returned here, whereas Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        /// <summary>
        /// Unity loads the scene's objects, but here only the name is recorded and current objects
        /// are marked for removal; the host builds the scene.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.destroyed.UnionWith(GameObject.all);
        }
    }

    public static class Engine
    {
        internal static readonly HashSet<GameObject> destroyed = new();

        // Physics steps before Update, as in the engine; the host sends the frame's contacts.
        public static void Frame(float deltaTime, IEnumerable<string> keys, Action contacts)
        {
            Input.before = Input.now;
            Input.now = new(keys);
            Time.deltaTime = deltaTime;
            // Unity runs Awake when a component is added, but here it waits for the next frame and
            // runs only on active objects.
            Active<MonoBehaviour>().ForEach(s => s.CallOnce("Awake"));
            foreach (var body in Active<Rigidbody2D>())
            {
                var p = body.transform.position;
                // Only velocity is integrated, with no gravity or collision response, unlike
                // Unity's Rigidbody2D.
                body.transform.position = new Vector3(p.x + body.velocity.x * deltaTime, p.y + body.velocity.y * deltaTime, p.z);
            }
            contacts();
            foreach (var script in Active<MonoBehaviour>())
            {
                script.CallOnce("Awake");
                script.CallOnce("Start");
                script.Call("Update");
            }
            GameObject.all.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        static List<T> Active<T>() => GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
    }
}
