// Stand-in for the Unity engine (not Unity's code): only the types and members that the game's scripts
// and the example call, doing the engine's work in plain .NET: objects, script life, frames,
// coroutines, scenes and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null;

        public override string ToString() => name;

        /// <summary>Copies the prefab with its components and children under parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            foreach (var c in original.components.Skip(1)) copy.Add(c.Clone());
            copy.transform.parent = parent;
            foreach (Transform child in original.transform) Instantiate(child.gameObject, copy.transform);
            return copy;
        }
    }

    /// <summary>Each new GameObject joins the scene that is loaded.</summary>
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        /// <summary>A RectTransform takes the Transform's place.</summary>
        internal Component Add(Component c)
        {
            c.gameObject = this;
            if (c is Transform t && components.Count > 0)
            {
                t.parent = transform.parent;
                transform.parent = null;
                components[0] = t;
            }
            else components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>This object first, then its children depth first, in child order.</summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>Calls the method, private or not, on each script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var s in components.OfType<MonoBehaviour>().ToArray()) s.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);

        public static void print(object message) => Debug.Log(message);

        /// <summary>The engine calls Awake, Start, Update and the messages by name, as Unity does.</summary>
        internal void Call(string method, object arg = null) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
    }

    /// <summary>The player loop that the start runs: the loaded scene's objects, its frames and coroutines.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The scene that a script asked for, which the start loads after the frame; -1 for none.</summary>
        public static int sceneToLoad = -1;
        public static bool quit;
        static readonly List<Routine> routines = new List<Routine>();
        static double time;
        internal static int frame;

        class Routine
        {
            public IEnumerator steps;
            public double resumeAt;
            public int frame;
        }

        /// <summary>Drops the scene's objects and coroutines before the next scene is built.</summary>
        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            sceneToLoad = -1;
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static T Find<T>() where T : Behaviour =>
            objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null && c.isActiveAndEnabled);

        /// <summary>Awake for scripts whose object is active for the first time, then Start for active, enabled ones.</summary>
        public static void Wake()
        {
            foreach (var s in Scripts().Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                s.awoken = true;
                s.Call("Awake");
            }
            foreach (var s in Scripts().Where(s => !s.started && s.isActiveAndEnabled))
            {
                s.started = true;
                s.Call("Start");
            }
        }

        /// <summary>One frame: Start where due, Update, then the coroutines that are due.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            Wake();
            foreach (var s in Scripts())
                if (s.started && s.isActiveAndEnabled) s.Call("Update");
            foreach (var r in routines.ToArray())
                if (r.frame < frame && time >= r.resumeAt) Step(r);
            Input.pressed.Clear();
        }

        internal static void Run(IEnumerator steps)
        {
            var r = new Routine { steps = steps };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.resumeAt = time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            r.frame = frame;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/NAME.txt shipped beside the build output.</summary>
        public static Object Load(string path) =>
            new TextAsset { name = path, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
    }

    /// <summary>Kept in a plain text file, one key=value a line, that the start names with Open.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> prefs = new Dictionary<string, string>();

        public static void Open(string path)
        {
            file = path;
            prefs = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => prefs[key] = value;
        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>Never returns max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>May return either end.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(1_000_001) / 1_000_000f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Keys pressed for this frame, set by the start and cleared when the frame ends.</summary>
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the start to act as a lost connection.</summary>
        public static bool offline;

        public static NetworkReachability internetReachability =>
            !offline && NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static void LoadLevel(int index) => Engine.sceneToLoad = index;

        public static void Quit() => Engine.quit = true;
    }

    public static class Screen
    {
        /// <summary>The device's value; 0 (unknown) unless the start sets it.</summary>
        public static float dpi;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Find<Camera>();
    }

    public class Animator : Behaviour
    {
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public class BoxCollider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
