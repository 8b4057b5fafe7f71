// Stand-in for the Unity engine: the player loop, input, saved preferences and scenes.
// The host (the start and the tests) drives it through Engine: it registers the scene builder,
// sets serialized fields, presses and releases keys and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f; // one frame is one fixed step
        public static readonly List<GameObject> objects = new();
        public static Action<int> sceneBuilder;
        public static bool quit;
        internal static bool building;
        internal static double time;
        internal static int frame, scene = -1;
        internal static readonly List<Coroutine> coroutines = new();
        internal static readonly List<GameObject> doomed = new(); // destroyed this frame
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // sets a public or [SerializeField] field as a scene file would
        public static T Set<T>(this T component, string field, object value) where T : Component
        {
            for (var t = component.GetType(); t != null; t = t.BaseType)
                if (t.GetField(field, Declared) is { } f) { f.SetValue(component, value); return component; }
            throw new ArgumentException($"{component.GetType().Name} has no field {field}");
        }

        public static void Press(params KeyCode[] keys)
        {
            foreach (var k in keys) if (Input.held.Add(k)) Input.down.Add(k);
        }

        public static void Release(params KeyCode[] keys)
        {
            foreach (var k in keys) if (Input.held.Remove(k)) Input.up.Add(k);
        }

        public static void Reset()
        {
            Clear();
            Input.held.Clear();
            PlayerPrefs.DeleteAll();
            AudioSource.playedAtPoint.Clear();
            Time.timeScale = 1;
            time = 0;
            scene = -1;
            quit = false;
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                frame++;
                time += Step * Time.timeScale;
                foreach (var b in Live<Behaviour>())
                    if (b.enabled && !b.started && b.gameObject.live) { b.started = true; Send(b, "Start"); }
                if (Time.timeScale != 0)
                {
                    Each("FixedUpdate");
                    Physics();
                    Triggers();
                }
                Each("Update");
                foreach (var c in coroutines.ToList())
                    if (!c.done && c.frame < frame && c.Ready) c.Step();
                coroutines.RemoveAll(c => c.done);
                Each("LateUpdate");
                foreach (var g in doomed) { Deactivate(g); Object.Kill(g); }
                doomed.Clear();
                foreach (var g in objects) if (g.dead) g.transform.parent?.children.Remove(g.transform);
                objects.RemoveAll(g => g.dead);
                Input.down.Clear();
                Input.up.Clear();
                if (scene >= 0) Load(scene);
            }
        }

        static void Clear()
        {
            foreach (var g in objects) g.dead = true;
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            contacts.Clear();
        }

        // as Unity loads a scene: every object goes, then all of the new scene is built before any Awake
        static void Load(int index)
        {
            scene = -1;
            Clear();
            building = true;
            sceneBuilder(index);
            building = false;
            foreach (var g in objects.ToList()) if (g.transform.parent is null) Activate(g);
        }

        internal static void Activate(GameObject g)
        {
            var parent = g.transform.parent;
            if (building || g.live || !g.activeInHierarchy || parent is not null && !parent.gameObject.live) return;
            g.live = true;
            foreach (var b in g.components.OfType<Behaviour>().ToList())
                if (!b.awoken) Wake(b);
                else if (b.enabled) Send(b, "OnEnable");
            foreach (var child in g.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject g)
        {
            // Sends no OnDisable to the object's scripts, unlike Unity, which sends it to each
            // enabled one.
            if (!g.live) return;
            g.live = false;
            foreach (var child in g.transform.children) Deactivate(child.gameObject);
            foreach (var c in coroutines) if (!c.owner.gameObject.live) c.done = true;
        }

        internal static void Wake(Behaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && b.gameObject.live) Send(b, "OnEnable");
        }

        // a serialized List or array left null is given an empty one, as Unity's serializer does
        internal static void FillSerialized(Component c)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null)
                        if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                        else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
        }

        // messages are found by name, public or private, also in a base class
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null; t = t.BaseType) m = t.GetMethod(name, Declared);
            return methods[(type, name)] = m;
        }

        internal static object Send(Behaviour b, string message, params object[] args)
        {
            var m = Method(b.GetType(), message);
            return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        static List<T> Live<T>() => objects.Where(g => g.live).SelectMany(g => g.components.OfType<T>()).ToList();

        // whether scaled time has reached t, allowing for the rounding of float seconds
        internal static bool Reached(double t) => time >= t - 1e-6;

        static void Each(string message)
        {
            foreach (var b in Live<Behaviour>()) if (b.enabled && b.started && b.gameObject.live) Send(b, message);
        }

        /// <summary>
        /// There is no gravity and no collision here: a body keeps its velocity, slowed only by
        /// drag. Unity pulls a Rigidbody2D down by its gravity scale (1 by default) and stops it at
        /// solid colliders.
        /// </summary>
        static void Physics()
        {
            foreach (var rb in Live<Rigidbody2D>())
            {
                rb.velocity *= 1 / (1 + Step * rb.drag);
                rb.transform.position += (Vector3)(rb.velocity * Step);
            }
        }

        static void Triggers()
        {
            // Unity sends trigger messages only when at least one of the two colliders has a
            // Rigidbody2D. Here any pair with a trigger side counts.
            var cols = Live<BoxCollider2D>().FindAll(c => c.enabled);
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if ((cols[i].isTrigger || cols[j].isTrigger) && !Related(cols[i].transform, cols[j].transform) && Overlap(cols[i], cols[j]))
                        now.Add((cols[i], cols[j]));
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList()) Touch(a, b, "OnTriggerExit2D");
            foreach (var (a, b) in now)
            {
                if (!contacts.Contains((a, b))) Touch(a, b, "OnTriggerEnter2D");
                Touch(a, b, "OnTriggerStay2D");
            }
            contacts = now;
        }

        static bool Related(Transform a, Transform b) => Under(a, b) || Under(b, a);

        static bool Under(Transform a, Transform b)
        {
            for (; a is not null; a = a.parent) if (ReferenceEquals(a, b)) return true;
            return false;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            // Uses only the object's position and the box size. Unity also applies the collider's
            // offset and the object's scale and rotation.
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }

        // each side's scripts get the other collider, while their object is active
        static void Touch(BoxCollider2D a, BoxCollider2D b, string message)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var s in self.gameObject.components.OfType<Behaviour>().ToList())
                    if (self.gameObject.live) Send(s, message, other);
        }
    }

    public enum KeyCode { A, D, E, F, G, Q, S, W, Space, LeftShift, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new(), down = new(), up = new();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Gives -1, 0 or 1 at once from A/D or W/S. Unity's default axes also read the arrow keys
        /// and ramp the value toward its target over several frames.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);
        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    // kept in memory for the run
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        static readonly Dictionary<string, float> floats = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static float GetFloat(string key) => floats.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) => floats[key] = value;
        public static void DeleteAll() { ints.Clear(); floats.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        /// <summary>
        /// Only raises the flag the host loop checks, where Unity closes the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // the scene loads at the end of the frame
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.scene = sceneBuildIndex;
    }
}
