// Stand-in for the Unity engine, not Unity's code: objects, components and behaviours, with
// only the members that the game's scripts call. Messages and frames are run by Host.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Dead { get { return false; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Dead; }

        // A destroyed object reads as null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Only a GameObject is accepted here; Unity can also destroy a single component.
        /// </summary>
        public static void Destroy(Object obj) { Host.Destroy((GameObject)obj); }

        /// <summary>
        /// The rotation is ignored here; Unity gives the copy that rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Host.Instantiate((GameObject)original, position);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        internal override bool Dead { get { return destroyed; } }

        public Transform transform { get { return GetComponent<Transform>(); } }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.up == null || transform.up.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here, with no OnEnable or OnDisable; Unity sends them to the
        /// object's enabled behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// The new component gets no Awake or OnEnable here unless a later scene load wakes it;
        /// Unity calls them at once on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, seen;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        internal override bool Dead { get { return gameObject.destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        // Turning it on or off sends OnEnable or OnDisable once the scene has woken it.
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
    }

    // Plain world values: a parent only carries activity, not position.
    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        public Vector3 localScale = Vector3.one;
        internal Transform up;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return up; }
            set
            {
                if (up != null) up.children.Remove(this);
                up = value;
                if (up != null) up.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }
    }
}
