// A plain stand-in for Unity's objects, game objects and components, with only the members that the
// game's scripts call; Host.cs runs their messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Host.Destroy(obj); }
        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static Object Instantiate(Object original) { return Host.Copy(original, null, default); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Host.Copy(original, position, rotation);
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Copy(original, null, default); }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        /// <summary>
        /// Listing typeof(RectTransform) makes a UI object, as in Unity.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            all.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool inScene
        {
            get { return !asset && (transform.parent == null || transform.parent.gameObject.inScene); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // Switching an object off sends no OnDisable here, unlike Unity, which sends it to
            // that object's enabled behaviours and those of its active children.
            active = value;
            if (!was && activeInHierarchy)
            {
                Host.Wake(this);
            }
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour mb)
            {
                mb.Wake();
            }
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return Tree().SelectMany(g => g.components).OfType<T>().ToArray(); }
        internal IEnumerable<GameObject> Tree()
        {
            // Inactive children are included here, while Unity's GetComponentsInChildren and
            // GetComponentInChildren skip inactive objects unless asked to include them.
            return new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));
        }

        /// <summary>
        /// Calls the named method, private ones too, on every component of an active object; the
        /// host delivers physics and animation events this way.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            // When no component has the method, the message is dropped silently here; Unity's
            // SendMessage by default logs an error for a message nobody receives.
            foreach (Component c in components.ToArray())
            {
                Host.Send(c, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public bool CompareTag(string t) { return tag == t; }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                bool was = _enabled;
                // Disabling sends no OnDisable here, unlike Unity.
                _enabled = value;
                if (value && !was && gameObject != null && gameObject.activeInHierarchy)
                {
                    Host.Send(this, "OnEnable", null);
                }
            }
        }
        internal bool isActiveAndEnabled
        {
            get { return _enabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Host.Send(this, "Awake", null);
            }
            if (_enabled)
            {
                Host.Send(this, "OnEnable", null);
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invoke { target = this, method = methodName, next = Host.time + time, rate = repeatRate });
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
