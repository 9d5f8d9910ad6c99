// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which no
// registry serves: only the members the game's scripts call, doing what Unity does with them, and
// Engine.Frame, the one call the start makes to run a frame. Nothing is drawn, simulated or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string scene, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
        internal static string scene = "";
        internal static float time;
        internal static KeyCode key;

        /// <summary>Runs one frame: pending scene loads, then Start and Update, then coroutines. The key is down during it.</summary>
        public static void Frame(KeyCode down = KeyCode.None)
        {
            var pending = loads.ToArray();
            loads.Clear();
            foreach (var (name, op) in pending)
            {
                foreach (var g in objects.ToArray())
                    if (!Root(g).kept)
                    {
                        foreach (var m in g.Scripts()) m.Destroy(g.activeInHierarchy);
                        objects.Remove(g);
                    }
                scene = name;
                SceneManagement.SceneManager.Loaded();
                op.isDone = true;
            }
            key = down;
            // Every frame adds a fixed 0.02 s times timeScale to game time, so 50 frames are one
            // second at scale 1 and none at scale 0; Unity's frame length varies.
            time += Time.fixedDeltaTime * Time.timeScale;
            foreach (var m in Scripts())
                if (m.gameObject.activeInHierarchy)
                {
                    if (!m.started) { m.started = true; m.Send("Start"); }
                    m.Send("Update");
                }
            foreach (var m in Scripts()) m.Step();
            key = KeyCode.None;
        }

        internal static List<MonoBehaviour> Scripts() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Scripts()).ToList();

        static GameObject Root(GameObject g) => g.transform.parent ? Root(g.transform.parent.gameObject) : g;

        /// <summary>An exception thrown by a script is printed, as in Unity's console, and the frame goes on.</summary>
        internal static void Try(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
        }

        internal static void Call(object target, MethodInfo method, object[] args) =>
            Try(() => method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null));
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Destroyed objects still test true here, unlike Unity, where a destroyed object tests
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
        /// <summary>
        /// Takes only a GameObject, where Unity also accepts a component and keeps its object; a
        /// component here throws an invalid cast.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        internal bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
        internal IEnumerable<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>().ToList();
        IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy) m.Enable(true);
            return c;
        }

        /// <summary>Awake (the first time) and OnEnable, or OnDisable, for each object whose active state in the hierarchy changes.</summary>
        public void SetActive(bool value)
        {
            var was = Tree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (var g in Tree())
                if (was.Contains(g) != g.activeInHierarchy)
                    foreach (var m in g.Scripts()) m.Enable(g.activeInHierarchy);
        }

        /// <summary>Calls the method of that name on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var m in Scripts()) m.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            // A null parent throws here, where Unity takes null as moving the object to the root.
            p.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        bool awoken;
        internal bool started;
        readonly List<(IEnumerator routine, float wake)> routines = new List<(IEnumerator, float)>();

        internal void Send(string message, params object[] args)
        {
            var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Engine.Call(this, m, args);
        }

        internal void Enable(bool on)
        {
            if (on && !awoken) { awoken = true; Send("Awake"); }
            Send(on ? "OnEnable" : "OnDisable");
            if (!on) routines.Clear();
        }

        internal void Destroy(bool active)
        {
            if (active) Send("OnDisable");
            if (awoken) Send("OnDestroy");
        }

        public void StartCoroutine(IEnumerator routine)
        {
            bool more = false;
            Engine.Try(() => more = routine.MoveNext());
            // A routine started during Start or Update that yields null resumes in Step of the
            // same frame, where Unity waits for the next frame.
            if (more) routines.Add((routine, Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        internal void Step()
        {
            foreach (var r in routines.ToList())
                if (Engine.time >= r.wake)
                {
                    routines.Remove(r);
                    StartCoroutine(r.routine);
                }
        }
    }

    /// <summary>Waits game time, which Time.timeScale scales.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == Engine.key;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and lost with the process, unlike Unity, which stores them between
        /// runs.
        /// </summary>
        static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) ? v : 0;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Environment.Exit(0);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Animation : Component
    {
        public void Play() => Console.WriteLine("Animation plays on " + gameObject.name);
    }

    public class Camera : Component { }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
    }

    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A load finishes on the next frame: every object that DontDestroyOnLoad did not keep is destroyed, then sceneLoaded tells the host to lay out the new scene.</summary>
    public static class SceneManager
    {
        public static event Action<Scene> sceneLoaded;
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.loads.Add((sceneName, op));
            return op;
        }

        internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene());
    }
}
