// Stand-in for the Unity engine: the objects, components and messages that the game's scripts
// use, own code written from their calls. Engine holds the loaded scene and runs its frames on
// game time for the player in player/; no renderer, sound or physics engine is rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<(string name, Action build)> Scenes = new List<(string, Action)>();
        public static double Now;
        public static bool Ended;
        internal static int pending = -1;
        internal static bool building;
        internal static List<GameObject> dying = new List<GameObject>();
        internal static List<Timer> Timers = new List<Timer>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static void Reset()
        {
            foreach (var g in Objects) g.destroyed = true;
            Objects.Clear(); Scenes.Clear(); Timers.Clear(); dying.Clear();
            Now = 0; Ended = false; pending = -1; Application.targetFrameRate = -1;
            Input.Clear();
        }

        public static void Print(string s) => Console.WriteLine(s);

        // Runs a script's code as the engine does: an exception is printed and the frame goes on.
        public static void Call(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                var x = e is TargetInvocationException t ? t.InnerException : e;
                Print("[exception] " + x.GetType().Name + ": " + x.Message);
            }
        }

        // Calls a method by name, public or private, as messages, invokes and button events do.
        public static void Send(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (m != null) Call(() => m.Invoke(c, args));
        }

        internal static IEnumerable<GameObject> Active() => Objects.AsEnumerable().Reverse().Where(g => g.activeInHierarchy).ToList();

        // Takes a built object and its children out of the scene: a prefab, kept until instantiated.
        public static void Prefab(GameObject g)
        {
            g.inScene = false;
            Objects.Remove(g);
            for (int i = 0; i < g.transform.childCount; i++) Prefab(g.transform.GetChild(i).gameObject);
        }

        // Awake and OnEnable when a component first becomes active, OnEnable/OnDisable as activity changes.
        internal static void Refresh(GameObject g)
        {
            if (building || g.destroyed) return;
            bool on = g.activeInHierarchy;
            foreach (var c in g.components.ToList())
            {
                if (on && !c.awake) { c.awake = true; Send(c, "Awake"); }
                if (on != c.on) { c.on = on; Send(c, on ? "OnEnable" : "OnDisable"); }
            }
            foreach (var t in g.transform.children.ToList()) Refresh(t.gameObject);
        }

        public static void Load(int i)
        {
            pending = -1;
            foreach (var g in Objects.Where(g => !g.kept && g.transform.parent is null).ToList()) Kill(g);
            Print("[scene] " + Scenes[i].name);
            building = true;
            Scenes[i].build();
            building = false;
            foreach (var g in Objects.Where(g => g.transform.parent is null).ToList()) Refresh(g);
        }

        internal static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var c in g.components.ToList()) if (c.awake) Send(c, "OnDestroy");
            foreach (var t in g.transform.children.ToList()) Kill(t.gameObject);
            g.destroyed = true;
            Objects.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
        }

        // A frame; the player's input, such as a click on a button, is handled after Start, as the engine's event system does.
        public static void Frame(Action input = null)
        {
            // With no target frame rate set, every frame here lasts exactly 1/30 second of game
            // time, unlike Unity, where deltaTime is measured per frame.
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            Time.deltaTime = 1f / rate;
            Now += 1.0 / rate;
            var live = Active().Reverse().SelectMany(g => g.components).ToList();
            foreach (var c in live) if (!c.started && c.gameObject.activeInHierarchy) { c.started = true; Send(c, "Start"); }
            if (input != null) Call(input);
            foreach (var c in live) if (c.started && c.gameObject.activeInHierarchy) Send(c, "Update");
            Timers.RemoveAll(t => t.b.Dead);
            foreach (var t in Timers) if (!t.b.gameObject.activeInHierarchy) t.due += Time.deltaTime;
            RunTimers(false);
            RunTimers(true);
            while (dying.Count > 0) { var g = dying[0]; dying.RemoveAt(0); Kill(g); }
            if (pending >= 0) Load(pending);
            Input.Clear();
        }

        static void RunTimers(bool eof)
        {
            Timer t;
            while ((t = Timers.Where(x => x.eof == eof && x.due <= Now && !x.b.Dead && x.b.gameObject.activeInHierarchy).MinBy(x => x.due)) != null)
            {
                if (t.co != null) { Timers.Remove(t); Step(t, eof); }
                else
                {
                    if (t.repeat < 0) Timers.Remove(t); else t.due += t.repeat;
                    Send(t.b, t.name);
                }
            }
        }

        internal static void Step(Timer t, bool eof)
        {
            Call(() =>
            {
                if (!t.co.MoveNext()) return;
                var y = t.co.Current;
                t.eof = y is WaitForEndOfFrame;
                t.due = y is WaitForSeconds w ? Now + w.seconds : t.eof && !eof ? Now : Now + 1e-9;
                Timers.Add(t);
            });
        }

        public static void Quit()
        {
            if (Ended) return;
            foreach (var c in Active().SelectMany(g => g.components).ToList()) Send(c, "OnApplicationQuit");
            Ended = true;
        }

        public static void Click(float x, float y) { Input.down = true; Input.mousePosition = new Vector3(x, y, 0); }

        public static void Key(KeyCode k) => Input.key = k;

        // Instantiate: copies the hierarchy with its components; a field that points into it points to the copy.
        internal static T Clone<T>(T o) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = o as GameObject ?? ((Component)(object)o).gameObject;
            Map(root, map);
            foreach (var n in map.Values.ToList()) Fix(n, map);
            foreach (var n in map.Values)
            {
                if (n is GameObject g) { g.inScene = true; g.kept = false; Objects.Add(g); }
                if (n is Component c) c.awake = c.on = c.started = false;
            }
            var copy = (GameObject)map[root];
            copy.name += "(Clone)";
            copy.transform.parent = null;
            Refresh(copy);
            return (T)map[o];
        }

        static readonly MethodInfo dup = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static void Map(GameObject g, Dictionary<object, object> map)
        {
            map[g] = dup.Invoke(g, null);
            foreach (var c in g.components) map[c] = dup.Invoke(c, null);
            foreach (var t in g.transform.children) Map(t.gameObject, map);
        }

        static void Fix(object n, Dictionary<object, object> map)
        {
            for (var t = n.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(n, Copy(f.GetValue(n), map));
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Object) return v;
            if (v is Delegate) return null;
            if (v is IList l)
            {
                var r = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType());
                for (int i = 0; i < l.Count; i++) if (v is Array) r[i] = Copy(l[i], map); else r.Add(Copy(l[i], map));
                return r;
            }
            var d = dup.Invoke(v, null);
            Fix(d, map);
            return d;
        }
    }

    internal class Timer
    {
        public MonoBehaviour b;
        public string name;
        public IEnumerator co;
        public double due;
        public float repeat = -1;
        public bool eof;
    }

    public class Object
    {
        internal bool destroyed;
        internal virtual bool Dead => destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool x = a is null || a.Dead, y = b is null || b.Dead;
            return x || y ? x && y : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Takes effect at the end of the frame.
        public static void Destroy(Object o)
        {
            // Only a GameObject is queued, so destroying a Component does nothing in this stub,
            // unlike Unity, which removes the component at the end of the frame.
            if (o is GameObject g) Engine.dying.Add(g);
        }

        public static T Instantiate<T>(T o) where T : Object => Engine.Clone(o);

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool inScene = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => inScene && !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Inactive children are searched too, unlike Unity's GetComponentInChildren, which skips
        /// inactive objects by default.
        /// </summary>
        public T GetComponentInChildren<T>() => components.OfType<T>().Concat(transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).Where(c => c != null)).FirstOrDefault();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awake, on, started;
        internal override bool Dead => destroyed || gameObject is null || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string name, float time) => InvokeRepeating(name, time, -1);

        public void InvokeRepeating(string name, float time, float repeatRate) =>
            Engine.Timers.Add(new Timer { b = this, name = name, due = Engine.Now + time, repeat = repeatRate });

        public void CancelInvoke() => Engine.Timers.RemoveAll(t => ReferenceEquals(t.b, this) && t.name != null);

        public void CancelInvoke(string name) => Engine.Timers.RemoveAll(t => ReferenceEquals(t.b, this) && t.name == name);

        public void StartCoroutine(string name) => StartCoroutine((IEnumerator)GetType().GetMethod(name).Invoke(this, null));

        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Timer { b = this, co = routine }, false);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; internal set; }
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Only the parents' positions are added; their scale and rotation are ignored, unlike
        /// Unity's world position.
        /// </summary>
        public Vector3 position => parent is null ? localPosition : parent.position + localPosition;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The local position is kept, so the world position moves, unlike Unity's SetParent, which
        /// keeps the world position by default.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            Engine.Refresh(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }
    }
}
