// Stand-in for the Unity engine, not Unity's code: the player loop (scene loads, messages,
// frames, coroutines) and the host hooks that the example and the tests drive in the
// editor's and player's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static Scene active;
        internal static string pending;
        static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        public static bool QuitCalled { get; internal set; }

        // The active objects of the scene, as the screen shows them.
        public static List<GameObject> Objects { get { return objects.FindAll(o => o.activeInHierarchy); } }

        // Registers a scene in build order: its builder makes its objects.
        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders.Add(build);
        }

        // A new run of the player: fresh clocks, input and PlayerPrefs, then the scene (else scene 0).
        public static void Start(string scene)
        {
            Time.now = Time.real = 0;
            Time.timeScale = 1;
            PlayerPrefs.ints.Clear();
            Input.keys.Clear();
            Input.button = false;
            QuitCalled = false;
            pending = null;
            Load(scene ?? sceneNames[0]);
        }

        // Keeps a built object and its children out of the scene, as a prefab.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
            return prefab;
        }

        public static void Press(KeyCode key) { Input.keys.Add(key); }

        public static void Mouse(Vector3 position, bool pressed)
        {
            Input.mousePosition = position;
            Input.button = pressed;
        }

        public static void Click(GameObject target)
        {
            SendAll(target, "OnMouseDown");
            SendAll(target, "OnMouseUpAsButton");
        }

        public static void Run(float seconds)
        {
            // Time advances in fixed frames of FrameTime, so 0.5 seconds runs 30 frames. Unity's
            // frame times vary.
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.real += FrameTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Running(b)) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (frame > r.frame && Time.now >= r.until) Step(r);
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components)
                    if (c is Renderer r)
                    {
                        // A renderer counts as shown whenever it is enabled and active, with no
                        // camera or view test. So OnBecameVisible comes each time it turns on,
                        // whereas Unity sends it only when a camera comes to see it.
                        bool shown = r.enabled && o.activeInHierarchy && !o.destroyed;
                        if (shown && !r.seen) SendAll(o, "OnBecameVisible");
                        r.seen = shown;
                    }
            if (pending != null)
            {
                string name = pending;
                pending = null;
                Load(name);
            }
            Input.keys.Clear();
        }

        static void Load(string name)
        {
            int index = sceneNames.IndexOf(name);
            if (index < 0) throw new ArgumentException("no scene named " + name);
            foreach (GameObject o in objects.ToArray()) Destroy(o);
            routines.Clear();
            active = new Scene(name, index);
            builders[index]();
            Wake(objects.ToArray());
        }

        // Awake for every component, then OnEnable for those that are enabled.
        static void Wake(IEnumerable<GameObject> woken)
        {
            var all = new List<Component>();
            foreach (GameObject o in woken) all.AddRange(o.components);
            foreach (Component c in all)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (Component c in all.FindAll(c => c is Behaviour b && b.enabled))
                if (c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        /// <summary>
        /// Destruction happens at once here, children first, with OnDisable sent to each enabled
        /// behaviour. Unity's Object.Destroy waits until the end of the current frame.
        /// </summary>
        internal static void Destroy(GameObject o)
        {
            if (o == null) return;
            foreach (Transform child in o.transform.children.ToArray()) Destroy(child.gameObject);
            bool shown = o.activeInHierarchy;
            o.destroyed = true;
            objects.Remove(o);
            if (o.transform.up != null) o.transform.up.children.Remove(o.transform);
            foreach (Component c in o.components)
                if (shown && c.awoken && c is Behaviour b && b.enabled) Send(c, "OnDisable");
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            int first = objects.Count;
            GameObject copy = Copy(original, null, position - original.transform.position);
            Wake(objects.GetRange(first, objects.Count - first));
            return copy;
        }

        // Copies an object with its components' field values and its children.
        static GameObject Copy(GameObject source, Transform parent, Vector3 shift)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                // Each component is cloned field by field, so any list or array it holds is shared
                // with the source. Unity's Instantiate gives the copy its own copies of serialized
                // fields.
                var k = (Component)c.Clone();
                k.gameObject = copy;
                k.awoken = k.started = k.seen = false;
                copy.components.Add(k);
            }
            Transform t = copy.transform;
            t.children = new List<Transform>();
            t.up = null;
            t.parent = parent;
            t.position = t.position + shift;
            foreach (Transform child in source.transform.children) Copy(child.gameObject, t, shift);
            return copy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
                foreach (Component c in o.components)
                    if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static bool Running(Behaviour b)
        {
            return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        // Runs a coroutine to its next yield: null or 0 waits a frame, WaitForSeconds scaled time.
        static void Step(Routine r)
        {
            GameObject o = r.owner.gameObject;
            if (o.destroyed || !o.activeInHierarchy || !r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            var wait = r.body.Current as WaitForSeconds;
            r.until = wait == null ? 0 : Time.now + wait.seconds;
        }

        static void SendAll(GameObject o, string message)
        {
            foreach (Component c in o.components.ToArray()) Send(c, message);
        }

        // Calls a message found by name at any access level in the class or its bases;
        // one that returns IEnumerator runs as a coroutine.
        internal static void Send(Component c, string message)
        {
            var key = (c.GetType(), message);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = c.GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, any, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            if (method == null) return;
            object result = method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
            if (result is IEnumerator routine) StartCoroutine((MonoBehaviour)c, routine);
        }
    }
}
