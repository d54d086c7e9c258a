// Stand-in for the Unity engine: the object tree, components, the MonoBehaviour messages, Invoke,
// coroutines, Instantiate, a fixed-step frame loop (Player), input, time, PlayerPrefs and the
// small services the game's scripts call. Transforms keep their own world values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            // Only a GameObject can be copied here; Unity also accepts a component and copies its
            // whole object.
            var copy = Copy((GameObject)(Object)original, map);
            copy.name = original.name + "(Clone)";
            foreach (var v in map.Values)
            {
                if (!(v is Component)) continue;
                for (var t = v.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object old = f.GetValue(v), now;
                        // Every UnityEvent on a copy starts empty, whereas Unity keeps listeners
                        // saved in the editor; references not in the map, such as lists, stay
                        // shared with the original.
                        if (old is Events.UnityEvent) f.SetValue(v, new Events.UnityEvent());
                        else if (old != null && map.TryGetValue(old, out now)) f.SetValue(v, now);
                    }
            }
            Player.roots.Add(copy);
            copy.transform.Sync();
            return copy as T;
        }

        static GameObject Copy(GameObject g, Dictionary<object, object> map)
        {
            var c = new GameObject();
            c.name = g.name;
            c.activeSelf = g.activeSelf;
            map[g] = c;
            foreach (var k in g.components)
            {
                var n = (Component)k.MemberwiseCloneOf();
                n.gameObject = c;
                var b = n as MonoBehaviour;
                if (b != null) b.awoken = b.live = b.started = false;
                c.components.Add(n);
                map[k] = n;
            }
            c.transform = (Transform)map[g.transform];
            c.transform.children = new List<Transform>();
            c.transform.parent = null;
            foreach (var ch in g.transform.children)
            {
                var cc = Copy(ch.gameObject, map);
                cc.transform.parent = c.transform;
                c.transform.children.Add(cc.transform);
            }
            return c;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        internal GameObject() { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Player.roots.Add(this);
            foreach (var t in types)
                if (t != typeof(RectTransform)) AddComponent(t);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            transform.Sync();
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            transform.Sync();
            return c;
        }

        internal void RemoveComponent(Component c) { components.Remove(c); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal object MemberwiseCloneOf() { return MemberwiseClone(); }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position is not relative to a parent: moving or turning a parent leaves its children
        /// where they are, unlike Unity, so scripts must place children themselves.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        Vector3 euler;

        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }

        public Quaternion rotation
        {
            get { return new Quaternion { euler = euler }; }
            set { eulerAngles = value.euler; }
        }

        public void Rotate(float x, float y, float z) { eulerAngles = euler + new Vector3(x, y, z); }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            else Player.roots.Remove(gameObject);
            parent = p;
            if (p != null) p.children.Add(this);
            else Player.roots.Add(gameObject);
            Sync();
        }

        // Brings every behaviour below this object in line with its active state: Awake once when
        // first active, then OnEnable; OnDisable when it goes inactive.
        internal void Sync()
        {
            bool active = gameObject.activeInHierarchy;
            foreach (var c in gameObject.components.ToArray())
            {
                var b = c as MonoBehaviour;
                if (b == null || b.live == active) continue;
                b.live = active;
                if (active)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        b.Send("Awake");
                    }
                    if (b.live) b.Send("OnEnable");
                }
                else
                {
                    Player.routines.RemoveAll(r => r.owner == b);
                    b.Send("OnDisable");
                }
            }
            foreach (var ch in children.ToArray()) ch.Sync();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// enabled is a plain field: setting it calls neither OnEnable nor OnDisable, unlike Unity;
        /// it only stops Start and Update being sent.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo m;
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out m)) return m;
            for (var t = type; m == null && t != null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[key] = m;
        }

        internal void Send(string message)
        {
            var m = Find(GetType(), message);
            if (m != null) m.Invoke(this, null);
        }

        public void Invoke(string methodName, float time)
        {
            Player.invokes.Add(new Player.Call { owner = this, method = methodName, due = Player.now + time });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine, frame = Player.frame };
            if (routine.MoveNext()) Player.routines.Add(c);
            return c;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal long frame;
    }

    // The frame loop: a fixed 1/60 s a frame.
    public static partial class Player
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Action> nextFrame = new List<Action>();
        internal static double now;
        internal static long frame;
        public static bool quit;

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        static void Collect(GameObject g, List<MonoBehaviour> list)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.components)
            {
                var b = c as MonoBehaviour;
                if (b != null && b.enabled) list.Add(b);
            }
            foreach (var ch in g.transform.children) Collect(ch.gameObject, list);
        }

        public static void Frame()
        {
            var later = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var a in later) a();
            var list = new List<MonoBehaviour>();
            foreach (var g in roots.ToArray()) Collect(g, list);
            foreach (var b in list)
                if (!b.started && b.live)
                {
                    b.started = true;
                    b.Send("Start");
                }
            foreach (var b in list)
                if (b.live && b.enabled) b.Send("Update");
            foreach (var call in invokes.ToArray())
                if (call.due <= now + 1e-6)
                {
                    invokes.Remove(call);
                    MonoBehaviour.Find(call.owner.GetType(), call.method).Invoke(call.owner, null);
                }
            foreach (var r in routines.ToArray())
                if (r.frame != frame && routines.Contains(r) && !r.routine.MoveNext()) routines.Remove(r);
            Input.touches.Clear();
            Input.keys.Clear();
            frame++;
            now += Time.deltaTime;
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get { return (float)Player.now; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static List<Touch> touches = new List<Touch>();
        internal static List<KeyCode> keys = new List<KeyCode>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    // PlayerPrefs as a plain text file of KEY=VALUE lines: the path in PLAYERPREFS, else
    // playerprefs.txt in the working directory. Written on each change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(Path))
                        foreach (var line in File.ReadAllLines(Path))
                        {
                            int i = line.IndexOf('=');
                            if (i > 0) values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                        }
                }
                return values;
            }
        }

        static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

        static void Save()
        {
            var lines = new List<string>();
            foreach (var p in values) lines.Add(p.Key + "=" + p.Value);
            File.WriteAllLines(Path, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : "";
        }

        public static int GetInt(string key)
        {
            int v;
            // A key set with SetString still reads here as a number if its text parses, whereas
            // Unity keeps the types apart and gives 0.
            return int.TryParse(GetString(key), out v) ? v : 0;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("[quit]");
            Player.quit = true;
        }
    }

    public class Sprite : Object { }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Unity's renderer.material gives each renderer its own copy on first use; here a copy
        /// made by Instantiate shares its original's Material, so changing one's colour changes
        /// both.
        /// </summary>
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            if (!mute) Console.WriteLine("[sound] " + gameObject.name);
        }

        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var l in listeners.ToArray()) l();
        }
    }
}
