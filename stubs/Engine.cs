// Stand-in for the Unity engine's object model and player loop (UnityEngine). It draws nothing and
// plays no sound: it keeps the objects, runs the scripts' messages in Unity's order, and lets a host
// (the example or a test) build scenes in code and run frames through Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool dead;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.dead, bn = b is null || b.dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object u ? this == u : o is null && dead;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Engine.clone(original, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.clone(original, t => { t.position = position; t.rotation = rotation; });
        public static void Destroy(Object obj) { if (obj != null) Engine.toDestroy.Add(obj); }
        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object
            => Engine.objects.Where(g => !g.dead && g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool selfActive = true, prefab, kept;
        internal readonly List<Component> comps = new List<Component>();
        public Transform transform { get; private set; }
        public override string name { get; set; }

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            attach(transform);
            prefab = Engine.makingPrefab;
            if (!prefab) Engine.objects.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => selfActive;
        public bool activeInHierarchy => !dead && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == selfActive) return;
            bool was = activeInHierarchy;
            if (!value) Engine.setEnabled(this, false);
            selfActive = value;
            if (value && !was && activeInHierarchy) Engine.wake(this);
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type t)
        {
            Component c = attach((Component)Activator.CreateInstance(t));
            if (!prefab && !Engine.building && activeInHierarchy) Engine.wake(this);
            return c;
        }

        internal Component attach(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            return c;
        }

        /// <summary>
        /// A method that no script on the object has is skipped silently, where Unity's default
        /// RequireReceiver option logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in comps.OfType<MonoBehaviour>().ToList())
                Engine.call(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    Engine.call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Writes straight to the console, where Unity routes print through Debug.Log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.mb == this);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.mb == this && i.method == methodName);
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 localEuler;

        public Vector3 position
        {
            // World position adds only the parent's position; unlike Unity, the parent's rotation
            // and scale neither turn nor stretch a child's offset.
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }
        public Vector3 localEulerAngles { get => norm(localEuler); set => localEuler = value; }
        public Vector3 eulerAngles
        {
            // World angles are the parent's and the local Euler angles added axis by axis, which
            // matches Unity's composed rotation only for turns about a single axis such as z.
            get => norm(up == null ? localEuler : up.eulerAngles + localEuler);
            set => localEuler = up == null ? value : value - up.eulerAngles;
        }
        public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }
        public Quaternion localRotation { get => Quaternion.Euler(localEulerAngles); set => localEuler = value.eulerAngles; }

        static Vector3 norm(Vector3 e) => new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 world = position, angles = eulerAngles;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = world;
                eulerAngles = angles;
                if (up != null && up.gameObject.prefab) { gameObject.prefab = true; Engine.objects.Remove(gameObject); }
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
                if ((t = t?.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }
        public void Rotate(float x, float y, float z) => localEuler += new Vector3(x, y, z);
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = up == null ? new Vector3(1, 1, 1) : up.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }
    }

    public class RectTransform : Transform { }

    public static class Time
    {
        internal static float frameTime, fixedTime, frameDelta;
        internal static bool inFixed;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time => inFixed ? fixedTime : frameTime;
        public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
    }

    /// <summary>
    /// The host's side of the stand-in: scenes are registered as builders, prefabs are made out of
    /// the scene, and frames are run one by one.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<(MonoBehaviour mb, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static bool building, makingPrefab;
        internal static int activeScene = -1, pendingScene = -1;
        static float fixedLeft;
        static GameObject hovered, pressed;

        /// <summary>Every scene the engine has loaded, in order.</summary>
        public static readonly List<int> loadedScenes = new List<int>();

        public static void AddScene(int buildIndex, Action builder) => scenes[buildIndex] = builder;

        /// <summary>Makes a GameObject kept out of the scene, to be instantiated later.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            makingPrefab = true;
            try { return new GameObject(name, components); } finally { makingPrefab = false; }
        }

        /// <summary>Forgets every object, scene, timer and input, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) { g.dead = true; g.comps.ForEach(c => c.dead = true); }
            objects.Clear(); toDestroy.Clear(); invokes.Clear(); scenes.Clear(); loadedScenes.Clear();
            activeScene = pendingScene = -1;
            Time.frameTime = Time.fixedTime = Time.frameDelta = fixedLeft = 0;
            Time.timeScale = 1;
            hovered = pressed = null;
            Input.reset();
            Application.reset();
            Physics2D.reset();
        }

        public static void LoadScene(int buildIndex)
        {
            pendingScene = buildIndex;
            endOfFrame();
        }

        /// <summary>Runs frames of dt seconds until the given seconds of real time have passed.</summary>
        public static void Run(float seconds, float dt = 1 / 60f)
        {
            for (float t = 0; t < seconds; t += dt) Frame(dt);
        }

        public static void Frame(float dt = 1 / 60f)
        {
            // What the host did between frames (a button press) counts as done in the last one.
            endOfFrame();
            Time.frameDelta = dt * Time.timeScale;
            Time.frameTime += Time.frameDelta;
            fixedLeft += Time.frameDelta;
            while (fixedLeft >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedLeft -= Time.fixedDeltaTime;
                runStarts();
                Time.inFixed = true;
                Time.fixedTime += Time.fixedDeltaTime;
                try
                {
                    send("FixedUpdate");
                    Physics2D.step();
                }
                finally { Time.inFixed = false; }
            }
            foreach (var i in invokes.Where(i => i.at <= Time.frameTime).OrderBy(i => i.at).ToList())
            {
                if (!invokes.Remove(i) || i.mb == null) continue;
                call(i.mb, i.method);
            }
            mouse();
            runStarts();
            send("Update");
            // No LateUpdate is sent, unlike Unity, which calls it on every enabled script after
            // Update each frame.
            send("OnGUI");
            endOfFrame();
            Input.endFrame();
        }

        static void mouse()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Collider2D under = Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
            GameObject go = under?.gameObject;
            // Only OnMouseEnter, OnMouseDown and OnMouseUp are sent; Unity also sends OnMouseOver,
            // OnMouseExit, OnMouseDrag and OnMouseUpAsButton.
            if (go != null && go != hovered) go.SendMessage("OnMouseEnter");
            hovered = go;
            if (Input.GetMouseButtonDown(0) && go != null) { pressed = go; go.SendMessage("OnMouseDown"); }
            if (Input.GetMouseButtonUp(0) && pressed != null) { pressed.SendMessage("OnMouseUp"); pressed = null; }
        }

        static IEnumerable<MonoBehaviour> live() => objects.ToList().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.comps.OfType<MonoBehaviour>().ToList());

        static void send(string message)
        {
            foreach (MonoBehaviour mb in live())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) call(mb, message);
        }

        static void runStarts()
        {
            List<MonoBehaviour> todo;
            while ((todo = live().Where(mb => mb.awoken && !mb.started && mb.enabled).ToList()).Count > 0)
                foreach (MonoBehaviour mb in todo)
                {
                    mb.started = true;
                    if (mb.gameObject.activeInHierarchy) call(mb, "Start");
                }
        }

        static void endOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                kill(o);
            }
            if (pendingScene < 0) return;
            int n = pendingScene;
            pendingScene = -1;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) kill(g);
            activeScene = n;
            loadedScenes.Add(n);
            int first = objects.Count;
            building = true;
            try { scenes[n](); } finally { building = false; }
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.transform.parent == null) wake(g);
        }

        static void kill(Object o)
        {
            if (o.dead) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) kill(child.gameObject);
                if (g.activeInHierarchy) setEnabled(g, false);
                foreach (MonoBehaviour mb in g.comps.OfType<MonoBehaviour>().Where(mb => mb.awoken)) call(mb, "OnDestroy");
                g.transform.parent?.children.Remove(g.transform);
                foreach (Component c in g.comps) c.dead = true;
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && c.gameObject.activeInHierarchy) call(mb, "OnDisable");
                    call(mb, "OnDestroy");
                }
                c.gameObject.comps.Remove(c);
            }
            o.dead = true;
            invokes.RemoveAll(i => i.mb.dead);
        }

        /// <summary>Awake, then OnEnable, for each behaviour not yet awake, down the active tree.</summary>
        internal static void wake(GameObject g)
        {
            if (!g.activeInHierarchy || building || g.prefab) return;
            foreach (MonoBehaviour mb in g.comps.OfType<MonoBehaviour>().ToList())
            {
                if (mb.dead || !g.activeInHierarchy) continue;
                if (!mb.awoken) { mb.awoken = true; call(mb, "Awake"); }
                if (mb.enabled && !mb.dead && g.activeInHierarchy) call(mb, "OnEnable");
            }
            foreach (Transform child in g.transform.children.ToList()) wake(child.gameObject);
        }

        internal static void setEnabled(GameObject g, bool on)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour mb in g.comps.OfType<MonoBehaviour>().Where(mb => mb.awoken && mb.enabled).ToList())
                call(mb, on ? "OnEnable" : "OnDisable");
            foreach (Transform child in g.transform.children.ToList()) setEnabled(child.gameObject, on);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls the most derived method of that name, private ones included.</summary>
        internal static void call(MonoBehaviour mb, string name, object arg = null)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            if (m == null || mb.dead) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static T clone<T>(T original, Action<Transform> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasPrefab = makingPrefab;
            makingPrefab = false;
            GameObject copy;
            try { copy = copyTree(source, null, map); } finally { makingPrefab = wasPrefab; }
            foreach (Component c in map.Values.OfType<Component>()) remap(c, map);
            place?.Invoke(copy.transform);
            wake(copy);
            return (T)map[original];
        }

        static GameObject copyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name + (parent == null ? "(Clone)" : ""), g.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0])
            { tag = g.tag, layer = g.layer, selfActive = g.selfActive };
            copy.transform.parent = parent;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localScale = g.transform.localScale;
            copy.transform.localEulerAngles = g.transform.localEulerAngles;
            map[g] = copy;
            map[g.transform] = copy.transform;
            foreach (Component c in g.comps.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                copyFields(c, n);
                copy.attach(n);
                map[c] = n;
            }
            foreach (Transform child in g.transform.children) copyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static IEnumerable<FieldInfo> fields(Type type)
        {
            for (Type t = type; t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static void copyFields(Component from, Component to)
        {
            // Every instance field is copied, private unserialized ones included, whereas Unity's
            // Instantiate copies only serialized fields and leaves the rest at their initial
            // values.
            foreach (FieldInfo f in fields(from.GetType())) f.SetValue(to, f.GetValue(from));
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            if (from is Renderer r) ((Renderer)to).material = new Material(r.material);
        }

        /// <summary>References into the copied tree point at the copies, as Unity does.</summary>
        static void remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in fields(c.GetType()))
            {
                object v = f.GetValue(c);
                // Only a field holding an Object, or an array of them, is pointed at the copy; a
                // List of Objects keeps pointing into the original tree, where Unity remaps it
                // too.
                if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
                else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                {
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++)
                        if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) na.SetValue(m, i);
                    f.SetValue(c, na);
                }
            }
        }
    }
}
