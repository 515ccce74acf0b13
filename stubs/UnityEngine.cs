// Stand-in for the Unity engine: not the engine, only the members that src/ calls,
// plus a frame loop (Engine) that the example host drives. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";
        public static bool hasQuit { get; internal set; }
        /// <summary>
        /// Only sets hasQuit, while Unity ends the player outside the editor.
        /// </summary>
        public static void Quit() { hasQuit = true; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int Range(int min, int max) { return rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects can be cloned here, and the copy always starts active, unlike
            // Unity, which clones any Object and keeps the original's active state.
            GameObject from = (GameObject)(Object)original;
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = from.transform.position;
            copy.transform.eulerAngles = from.transform.eulerAngles;
            copy.transform.parent = from.transform.parent;
            foreach (Component c in from.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
            }
            return (T)(Object)copy;
        }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Engine.Frame here, while Unity calls it at once on an
            // active object.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// A method that no component has is ignored here; Unity logs an error by default.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToList())
                Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        public void Translate(float x, float y, float z)
        {
            double a = eulerAngles.z * Math.PI / 180;
            float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
            position = new Vector3(position.x + x * cos - y * sin, position.y + x * sin + y * cos, position.z + z);
        }
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();
        float until = -1;
        /// <summary>
        /// Counts as playing for one second after any clip, not for the clip's length as in Unity.
        /// </summary>
        public bool isPlaying { get { return Time.time < until; } }
        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            until = Time.time + 1f;
        }
    }

    /// <summary>The engine's part, played by the host: the scene and its frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        public static IEnumerable<GameObject> scene { get { return objects.Where(o => o.activeInHierarchy); } }

        public static void Press(KeyCode key) { Input.pressed.Add(key); }

        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            touching.Clear();
            Input.pressed.Clear();
            Time.time = 0;
            Application.hasQuit = false;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<GameObject> live = scene.ToList();
            List<Component> fresh = live.SelectMany(o => o.components).Where(c => !c.started).ToList();
            foreach (Component c in fresh.Where(c => !c.awoken))
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (Component c in fresh)
            {
                c.started = true;
                Call(c, "Start");
            }
            foreach (GameObject o in live)
                foreach (Component c in o.components.Where(c => c.started).ToList())
                    Call(c, "Update");
            Collide();
            foreach (GameObject g in doomed.OfType<GameObject>())
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            doomed.Clear();
            Input.pressed.Clear();
        }

        // Calls the component's method of that name, private ones too, with the value if it takes one.
        internal static void Call(Component c, string method, object value = null)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        /// <summary>
        /// Any two box colliders get OnCollisionEnter here, while Unity needs a Rigidbody on one of
        /// them.
        /// </summary>
        static void Collide()
        {
            List<GameObject> boxes = scene.Where(o => o.GetComponent<BoxCollider>() != null).ToList();
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (Overlap(boxes[i], boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach ((GameObject a, GameObject b) in now.Where(p => !touching.Contains(p)))
            {
                a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
                b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Overlap(GameObject a, GameObject b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            Vector3 s = a.GetComponent<BoxCollider>().size, t = b.GetComponent<BoxCollider>().size;
            // Tests x and y only, ignoring z and rotation, unlike Unity's 3D colliders.
            return Math.Abs(p.x - q.x) * 2 < s.x + t.x && Math.Abs(p.y - q.y) * 2 < s.y + t.y;
        }
    }
}
