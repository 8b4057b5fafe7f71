// Stand-in for the Unity engine: objects, components, transforms and coroutines.
// Rotation is about z only (the game is 2D); children follow their parent's position and rotation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public virtual string name { get; set; }
        internal virtual bool destroyed => false;

        // as in Unity, a destroyed object compares equal to null
        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Gone(a) && Gone(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var building = Engine.building;
            Engine.building = true;
            var copy = Copy(original, null);
            Engine.building = building;
            copy.name += "(Clone)";
            // Forces the clone active. Unity's Instantiate keeps the original's active state, so
            // an inactive original gives an inactive clone there.
            copy.activeSelf = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Activate(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.local = original.transform.local;
            copy.transform.angle = original.transform.angle;
            // Components are shallow copies, so a field that pointed into the original's hierarchy
            // still points there. Unity remaps such references to the clone's own objects.
            foreach (var c in original.components.Skip(1)) copy.Attach(c.Clone(), false);
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        // the object and its children go at the end of the frame
        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here; a component passed in is ignored, where Unity
            // would remove just that component.
            if (obj is GameObject g && !g.dead && !Engine.doomed.Contains(g)) Engine.doomed.Add(g);
        }

        internal static void Kill(GameObject g)
        {
            g.dead = true;
            foreach (var child in g.transform.children) Kill(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool live, dead; // live: Awake/OnEnable were sent for this activation
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => !dead && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal override bool destroyed => dead;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live = !Engine.building;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T(), true);

        internal Component Attach(Component c, bool added)
        {
            c.gameObject = this;
            components.Add(c);
            if (added) Engine.FillSerialized(c);
            if (c is Behaviour b)
            {
                b.awoken = b.started = false;
                if (live) Engine.Wake(b);
            }
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Engine.Activate(this);
            else Engine.Deactivate(this);
        }

        /// <summary>
        /// Matches the whole name only, while Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name && g.activeInHierarchy);

        // what a UI button or an animation event does: calls the method on each script, as a coroutine where it is one
        public void SendMessage(string methodName)
        {
            var receivers = components.OfType<Behaviour>().Where(b => Engine.Method(b.GetType(), methodName) != null).ToList();
            if (receivers.Count == 0) Console.WriteLine($"SendMessage {methodName} has no receiver!");
            foreach (var b in receivers)
                if (Engine.Send(b, methodName) is IEnumerator routine) ((MonoBehaviour)b).StartCoroutine(routine);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool destroyed => gameObject.dead;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c is not null);
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started;
        public bool enabled
        {
            get => on;
            set
            {
                // Turning a script off sends no OnDisable, unlike Unity.
                if (on == value) return;
                on = value;
                if (value && awoken && gameObject.live) Engine.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Starts even when the object is inactive, where Unity refuses and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent;
        internal readonly List<Transform> children = new();
        internal Vector3 local;
        internal float angle;
        float Turn => parent is null ? 0 : parent.rotation.angle;

        public Vector3 position
        {
            get => parent is null ? local : parent.position + Turned(local, Turn);
            set => local = parent is null ? value : Turned(value - parent.position, -Turn);
        }
        public Quaternion rotation { get => new(angle + Turn); set => angle = value.angle - Turn; }
        public Vector3 localEulerAngles { get => new(0, 0, angle); set => angle = value.z; }
        public Vector3 up { set => rotation = new(Mathf.Atan2(-value.x, value.y) * Mathf.Rad2Deg); }
        public Vector3 right => TransformDirection(1, 0, 0);
        public Vector3 TransformDirection(float x, float y, float z) => Turned(new(x, y, z), rotation.angle);
        public Vector3 InverseTransformPoint(Vector3 point) => Turned(point - position, -rotation.angle);

        // keeps its place in the world, as Unity's SetParent does
        public void SetParent(Transform p)
        {
            var (pos, rot) = (position, rotation);
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public Transform Find(string n) => children.Find(c => c.name == n);
        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        static Vector3 Turned(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            return new((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        object wait;
        double until;
        internal int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready => wait switch
        {
            WaitForSeconds => Engine.Reached(until),
            WaitUntil w => w.predicate(),
            _ => true,
        };

        internal void Step()
        {
            frame = Engine.frame;
            if (!routine.MoveNext()) { done = true; return; }
            wait = routine.Current;
            if (wait is WaitForSeconds w) until = Engine.time + w.seconds;
        }
    }
}
