// Stand-in for the game engine (UnityEngine): a plain tree of objects whose scripts get their
// messages by name, frames in scaled time, coroutines, invokes, scene loads handed to the host
// program, and saved prefs kept in memory. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: scenes are built through SceneBuilder, frames run by Frame.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        internal static int pendingScene = -1, activeScene = -1, frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Creates the objects of the scene with the given number.</summary>
        public static Action<int> SceneBuilder;

        /// <summary>Every object of the loaded scene and of those kept across scenes, parents first.</summary>
        public static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>(roots.Select(g => g.transform).Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        public static void Reset()
        {
            roots.Clear();
            pendingScene = activeScene = -1;
            Time.timeScale = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        /// <summary>Runs make, then wakes what it created, so that the fields are wired first.</summary>
        public static void Build(Action make)
        {
            building = true;
            try { make(); } finally { building = false; }
            foreach (var go in roots.ToArray()) Activate(go, true);
        }

        public static void LoadPendingScene()
        {
            if (pendingScene < 0) return;
            activeScene = pendingScene;
            pendingScene = -1;
            roots.RemoveAll(g => !g.kept);
            Build(() => SceneBuilder?.Invoke(activeScene));
        }

        /// <summary>One frame of the given length: Start, Update, coroutines and invokes, then a scene load.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var b in Behaviours())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            foreach (var b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            foreach (var m in Behaviours().OfType<MonoBehaviour>()) m.Tick();
            LoadPendingScene();
        }

        /// <summary>The contact report: target's scripts get OnTriggerEnter with other's collider.</summary>
        public static void Trigger(GameObject target, GameObject other)
        {
            foreach (var m in target.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter", other.GetComponent<Collider>());
        }

        static List<Behaviour> Behaviours() => All().SelectMany(g => g.components.OfType<Behaviour>()).ToList();

        internal static void Activate(GameObject go, bool onlyNew)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (var b in go.GetComponents<Behaviour>())
                if (!onlyNew || !b.awoken) Wake(b);
            foreach (var child in go.transform.children.ToArray()) Activate(child.gameObject, onlyNew);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled) Send(b, "OnEnable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var m in go.GetComponents<MonoBehaviour>()) m.routines.Clear();
            foreach (var child in go.transform.children) Deactivate(child.gameObject);
        }

        /// <summary>Calls a script's message by name, private ones too; an error is printed, as the engine logs it.</summary>
        internal static void Send(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }

    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = Clone(go, null);
            Engine.Activate(copy, true);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[go.components.IndexOf((Component)(Object)original)];
        }

        static GameObject Clone(GameObject go, Transform parent)
        {
            var copy = new GameObject(parent == null ? go.name + "(Clone)" : go.name) { tag = go.tag };
            copy.activeSelf = go.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.position = go.transform.position;
            copy.transform.localEulerAngles = go.transform.localEulerAngles;
            foreach (var c in go.components.Skip(1))
            {
                // Components are copied field by field, so arrays, lists and references to objects
                // inside the copied tree stay shared with the original. Unity instead gives the
                // clone its own arrays and points references within the tree at the clone's own
                // objects.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is Behaviour b) b.awoken = b.started = false;
                if (k is MonoBehaviour m) { m.routines = new List<Routine>(); m.invokes = new List<Routine>(); }
                copy.components.Add(k);
            }
            foreach (var child in go.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Destroy acts at once here: a component leaves its object's list, and a GameObject is
            // taken out of the tree without becoming a root. Unity destroys both at the end of the
            // frame and sends OnDisable and OnDestroy.
            if (obj is Component c) c.gameObject.components.Remove(c);
            else if (obj is GameObject go) go.transform.SetParent(null, false);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Activate(this, false);
            // Deactivating stops the coroutines of the object and its children, as Unity does, but
            // sends no OnDisable, which Unity sends to each enabled script.
            if (was && !value) Engine.Deactivate(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component
        {
            var c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy && !Engine.building) Engine.Wake(b);
            return c;
        }

        /// <summary>The first active object with the tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.All().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        /// <summary>
        /// Setting enabled sends neither OnEnable nor OnDisable here, unlike Unity. It only decides
        /// whether Start and Update run and whether the host's show command marks a button off.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    /// <summary>A running coroutine, or a pending Invoke when method is set.</summary>
    internal class Routine
    {
        public IEnumerator body;
        public string method;
        public float left;
        public bool realtime;
        public int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();

        /// <summary>Runs to the first yield at once; the rest goes on in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { body = routine };
            routines.Add(r);
            Step(r);
        }

        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.body == routine);

        /// <summary>Calls the method by name after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => invokes.Add(new Routine { method = methodName, left = time, frame = Engine.frame });

        void Step(Routine r)
        {
            r.frame = Engine.frame;
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            r.realtime = r.body.Current is WaitForSecondsRealtime;
            r.left = (r.body.Current as WaitForSeconds)?.seconds ?? (r.body.Current as WaitForSecondsRealtime)?.seconds ?? 0;
        }

        internal void Tick()
        {
            foreach (var r in routines.ToArray())
            {
                if (r.frame == Engine.frame || !routines.Contains(r)) continue;
                r.left -= r.realtime ? Time.unscaledDeltaTime : Time.deltaTime;
                if (r.left <= 1e-4f) Step(r);
            }
            foreach (var i in invokes.ToArray())
            {
                if (i.frame == Engine.frame) continue;
                i.left -= Time.deltaTime;
                if (i.left <= 1e-4f) { invokes.Remove(i); Engine.Send(this, i.method); }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Waits in unscaled time, so it runs while timeScale is 0.</summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            // World position is the plain sum of local positions up the tree, ignoring the
            // parents' rotation and scale, which Unity applies to the child's offset.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(localEulerAngles);
            set => localEulerAngles = value.euler;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Transform GetChild(int index) => children[index];

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>Keeps the world position; a null parent makes the object a root of the scene.</summary>
        public void SetParent(Transform p) => SetParent(p, true);

        internal void SetParent(Transform p, bool attach)
        {
            var world = position;
            if (parent == null) Engine.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this); else if (attach) Engine.roots.Add(gameObject);
            position = world;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
        }
    }

    /// <summary>A rotation kept as Euler angles in degrees, applied z, then x, then y.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { euler = euler };

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double r = Math.PI / 180, c = Math.Cos(q.euler.z * r), s = Math.Sin(q.euler.z * r);
            v = new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
            c = Math.Cos(q.euler.x * r); s = Math.Sin(q.euler.x * r);
            v = new Vector3(v.x, (float)(v.y * c - v.z * s), (float)(v.y * s + v.z * c));
            c = Math.Cos(q.euler.y * r); s = Math.Sin(q.euler.y * r);
            return new Vector3((float)(v.x * c + v.z * s), v.y, (float)(v.z * c - v.x * s));
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are held; Unity's PlayerPrefs also keep floats and strings and save them
        /// across runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Raised by Quit; the host ends its run.</summary>
        public static event Action quitting;
        /// <summary>
        /// This is settable here, and Engine.Reset sets it back to the local network; in Unity the
        /// property is read-only and reports the device's real connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>Never returns maxExclusive.</summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Only integer parameters are stored and nothing plays; Unity's Animator drives its
        /// controller's state machine from them.
        /// </summary>
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
    }

    public class AudioSource : Behaviour { }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects go, but the kept ones, and the host builds scene n.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}

namespace UnityEngine.Events
{
    /// <summary>
    /// This is empty: it has no AddListener or Invoke, unlike Unity's UnityEvent, so nothing raised
    /// through it reaches a listener.
    /// </summary>
    public class UnityEvent<T0> { }
}

namespace UnityEngine.AI
{
    /// <summary>There is no nav mesh: the agent walks straight toward its destination at speed units a second.</summary>
    public class NavMeshAgent : Behaviour
    {
        bool moving;
        Vector3 target;
        public float speed = 3.5f;
        public Vector3 destination { get => target; set { target = value; moving = true; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (moving) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    /// <summary>
    /// This has no onClick event, unlike Unity's Button; the host's click command calls the handler
    /// method by reflection instead.
    /// </summary>
    public class Button : Behaviour { }

    public class Image : Behaviour { }
}
