// Stand-in for the Unity engine (namespaces UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement).
// The engine can't be had here. This is a plain stand-in written from what the game's scripts, the
// example and the tests call: a scene of GameObjects, a frame loop on a scaled clock, Invoke,
// coroutines, messages by name, host-set input and screen, and prefs kept in a text file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copy.components.Add(component.CloneFor(copy));
            }
            foreach (Transform child in original.transform)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Removes the GameObject and its children at the end of the frame, or once t scaled seconds
        /// have passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Host.destroys.Add(((GameObject)obj, Host.clock + t));
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.All<Component>().FirstOrDefault(type.IsInstanceOfType);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Host.All<Component>().Where(type.IsInstanceOfType).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>
        /// A new GameObject joins the scene and gets messages from the next frame on.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.Born();
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method, private ones too, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
            {
                Host.Send(component, methodName);
            }
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeSelf);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.Born();
            return copy;
        }

        /// <summary>Called when the component joins an object, new or copied.</summary>
        internal virtual void Born()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override void Born()
        {
            awoken = started = false;
        }

        /// <summary>Calls the method after that many scaled seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Host.clock + time });
        }

        /// <summary>
        /// Runs the routine up to its first yield now; it resumes on a later frame after
        /// <c>yield return null</c>, or once a WaitForSeconds has passed on the scaled clock.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(new Host.Routine { owner = this, body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null));
        }

        public void StartCoroutine(string methodName, object value)
        {
            StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, 1).Invoke(this, new[] { value }));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// Position, scale and parent; the world position is the parent's plus the local one, with no
    /// rotation maths. Enumerating it gives its children.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        /// <summary>True when the two lie within 1e-5 of each other.</summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 v && this == v;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float value { get { return (float)random.NextDouble(); } }

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max)
        {
            return min < max ? random.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }

        /// <summary>The scaled clock.</summary>
        public static float fixedTime { get { return (float)Host.clock; } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>What the host says is held or pressed; this host has a mouse and no touch screen.</summary>
    public static class Input
    {
        public static bool mouseHeld;
        public static KeyCode? keyDown;
        static readonly Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    /// <summary>
    /// Kept in a plain text file in the current folder, one key=value a line: read at the first use,
    /// written on each Set.
    /// </summary>
    public static class PlayerPrefs
    {
        const string path = "playerprefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        int at = line.IndexOf('=');
                        if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string text) && int.TryParse(text, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string text) ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(path);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>Sends OnApplicationQuit to every live object and tells the host to stop.</summary>
        public static void Quit()
        {
            Host.Broadcast("OnApplicationQuit");
            Host.quit = true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld.Vibrate: the device vibrates");
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Prints what would sound, unless muted.</summary>
    public class AudioSource : Behaviour
    {
        public bool mute;

        public void Play()
        {
            if (!mute) Debug.Log("AudioSource " + gameObject.name + " plays");
        }
    }

    /// <summary>
    /// Alive for its duration from Play or, as it plays on start, from the frame it joins the scene.
    /// </summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        double playedAt;

        internal override void Born()
        {
            Play();
        }

        public void Play()
        {
            playedAt = Host.clock;
        }

        public bool IsAlive(bool withChildren)
        {
            return Host.clock < playedAt + duration;
        }
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    /// <summary>
    /// The host's side of the engine, called by the example and the tests: it steps frames, clears the
    /// scene and marks prefabs.
    /// </summary>
    public static class Host
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame;
            public double wakeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static long frame;

        /// <summary>The scaled clock in seconds; it runs on across cleared scenes, as the engine's does.</summary>
        public static double clock { get; private set; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        /// <summary>
        /// One frame of dt seconds: Awake, OnEnable and Start on new behaviours, Update, due Invokes,
        /// coroutines, tweens, OnGUI, then due Destroys.
        /// </summary>
        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> fresh = All<MonoBehaviour>().Where(b => !b.awoken).ToList();
            fresh.ForEach(b => { b.awoken = true; Send(b, "Awake"); });
            fresh.ForEach(b => Send(b, "OnEnable"));
            fresh.ForEach(b => { b.started = true; Send(b, "Start"); });
            Active().ForEach(b => Send(b, "Update"));
            foreach (Invocation invocation in invokes.Where(i => i.due <= clock).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invocation);
                Send(invocation.owner, invocation.method);
            }
            foreach (Routine routine in routines.Where(r => frame > r.frame && clock >= r.wakeAt).ToList())
            {
                routines.Remove(routine);
                Resume(routine);
            }
            DG.Tweening.ShortcutExtensions.Step(Time.deltaTime);
            Active().ForEach(b => Send(b, "OnGUI"));
            foreach ((GameObject target, double due) destroy in destroys.Where(d => d.due <= clock).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.target);
            }
            Input.keyDown = null;
        }

        /// <summary>Empties the scene, so that each test starts from nothing.</summary>
        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            DG.Tweening.ShortcutExtensions.Clear();
            Time.timeScale = 1f;
            Screen.width = 1280;
            Screen.height = 720;
            Input.mouseHeld = false;
            Input.keyDown = null;
            quit = false;
        }

        /// <summary>Takes the object out of the scene: no messages reach it, and Instantiate makes live copies.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform)
            {
                MakePrefab(child.gameObject);
            }
        }

        internal static List<T> All<T>()
        {
            return objects.SelectMany(g => g.components).OfType<T>().ToList();
        }

        static List<MonoBehaviour> Active()
        {
            return All<MonoBehaviour>().Where(b => b.started && b.enabled && b.gameObject.activeSelf).ToList();
        }

        internal static void Broadcast(string method, params object[] args)
        {
            All<MonoBehaviour>().ForEach(b => Send(b, method, args));
        }

        /// <summary>
        /// Calls the named method if the component has one; an exception it throws is printed with its
        /// stack and the frame goes on.
        /// </summary>
        internal static void Send(Component target, string method, params object[] args)
        {
            MethodInfo info = Method(target.GetType(), method, args.Length);
            if (info == null || target.gameObject.destroyed) return;
            try
            {
                info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo info))
            {
                for (Type t = type; info == null && t != null; t = t.BaseType)
                {
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[(type, name, parameters)] = info;
            }
            return info;
        }

        internal static void Resume(Routine routine)
        {
            try
            {
                if (routine.owner.gameObject.destroyed || !routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            routine.frame = frame;
            routine.wakeAt = clock + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        static void Remove(GameObject target)
        {
            if (target.destroyed) return;
            target.destroyed = true;
            objects.Remove(target);
            foreach (Transform child in target.transform)
            {
                Remove(child.gameObject);
            }
            target.transform.parent = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Nothing here is called; the type lets the scripts' using directive compile.</summary>
    public static class SceneManager
    {
    }
}
