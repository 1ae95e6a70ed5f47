// Stand-in for the Unity engine: only the members the game, host/ and tests/ call, and a small
// frame loop (Engine) that the host and the tests drive. No rendering, sound output or physics
// solver: a Rigidbody2D moves by its velocity, and contacts come from the host.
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
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>A plain copy of a GameObject, placed there.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Copies only the name, tag, position and rotation into a new empty GameObject, unlike
            // Unity, which clones the original with all its components and children.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        /// <summary>
        /// Takes effect at once: the object is marked destroyed and leaves Engine's list
        /// immediately, while Unity delays destruction until after the current Update loop and also
        /// destroys the object's children.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                Engine.objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
        }

        public static T FindObjectOfType<T>() where T : Object => Engine.Find(typeof(T)) as T;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // The new component is not awoken here; its Awake waits for the next Engine.Frame,
            // whereas Unity calls Awake inside AddComponent when the object is active.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Quaternion rotation;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => System.Console.WriteLine(message);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Quaternion
    {
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)System.Math.Round(f);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here; Unity reports the actual screen or window size.
        /// </summary>
        public const int width = 1080, height = 1920;
    }

    public class Camera : Behaviour
    {
        public float aspect;
        public void ResetAspect() => aspect = (float)Screen.width / Screen.height;
    }

    /// <summary>Saved as key=value lines in a small file in the working folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(Engine.PrefsFile)
            ? File.ReadAllLines(Engine.PrefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Prefs.GetValueOrDefault(key);
        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        /// <summary>
        /// Rewrites the whole file on each changed value, unlike Unity, which keeps changes in
        /// memory until PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            if (Prefs.TryGetValue(key, out int old) && old == value) return;
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(Engine.PrefsFile, Prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Always 0.02 scaled by timeScale, a fixed 50 frames a second; in Unity deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class Application
    {
        public static event System.Action quitting;
        public static void OpenURL(string url) => System.Console.WriteLine("open " + url);
        /// <summary>
        /// Only raises quitting and returns; Unity's Quit also shuts the application down.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public class Animator : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            System.Console.WriteLine("play " + clip.name);
        }

        public void Stop() => isPlaying = false;
    }

    public class Rigidbody : Component
    {
    }

    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody;
    }

    [System.Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, rotation;
        public RigidbodyConstraints2D constraints;

        /// <summary>
        /// Adds force times deltaTime straight to velocity, as if the mass were 1, unlike Unity's
        /// default ForceMode2D.Force, which divides by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity.x += force.x * Time.deltaTime;
            velocity.y += force.y * Time.deltaTime;
        }

        public void AddTorque(float torque) => angularVelocity += torque * Time.deltaTime;

        internal void Move()
        {
            Vector3 p = transform.position;
            if (!constraints.HasFlag(RigidbodyConstraints2D.FreezePositionX)) p.x += velocity.x * Time.deltaTime;
            if (!constraints.HasFlag(RigidbodyConstraints2D.FreezePositionY)) p.y += velocity.y * Time.deltaTime;
            if (!constraints.HasFlag(RigidbodyConstraints2D.FreezeRotation)) rotation += angularVelocity * Time.deltaTime;
            transform.position = p;
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
        internal string scene;
    }

    public class SerializeField : System.Attribute
    {
    }

    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : System.Attribute
    {
    }

    /// <summary>The driver of the host and the tests: scenes by name, frames, keys and messages.</summary>
    public static class Engine
    {
        public const string PrefsFile = "playerprefs.txt";
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static KeyCode key;
        internal static string pending;

        public static string Scene { get; private set; }
        public static IEnumerable<GameObject> Objects => objects;

        public static void Register(string scene, System.Action setUp) => scenes[scene] = setUp;
        public static void Press(KeyCode pressed) => key = pressed;

        public static Component Find(System.Type type) =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Calls the named method, private ones too, on each component of the object.</summary>
        public static void Send(GameObject target, string method, object argument = null) =>
            target.components.ToList().ForEach(c => Call(c, method, argument));

        static void Call(Component c, string method, object argument = null)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument });
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its scaled time.</summary>
        static void Step(Routine r)
        {
            if (r.steps.MoveNext())
                r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
            else
                routines.Remove(r);
        }

        /// <summary>One frame: Awake, Start, Update, movement, coroutines, loading, then a scene switch.</summary>
        public static void Frame()
        {
            foreach (Component c in Live().Where(c => !c.awoken))
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (Component c in Live().Where(c => !c.started))
            {
                if (!c.gameObject.activeInHierarchy) continue;
                c.started = true;
                Call(c, "Start");
            }
            foreach (Component c in Live().Where(c => c.started))
            {
                if (!c.gameObject.activeInHierarchy) continue;
                Call(c, "Update");
                (c as Rigidbody2D)?.Move();
            }
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner) routines.Remove(r);
                else if ((r.wait -= Time.deltaTime) <= 0) Step(r);
            }
            foreach (AsyncOperation load in loads)
            {
                if (load.progress < 0.9f) load.progress = System.Math.Min(load.progress + 0.3f, 0.9f);
                else if (load.allowSceneActivation) pending = load.scene;
            }
            key = KeyCode.None;
            if (pending == null) return;
            Scene = pending;
            pending = null;
            objects.ToList().ForEach(Object.Destroy);
            routines.Clear();
            loads.ForEach(l => l.isDone = true);
            loads.Clear();
            scenes[Scene]();
        }

        static List<Component> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string scene) => Engine.pending = scene;

        public static AsyncOperation LoadSceneAsync(string scene)
        {
            AsyncOperation load = new AsyncOperation { scene = scene };
            Engine.loads.Add(load);
            return load;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite overrideSprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Only so that `using UnityEngine.Audio;` compiles.</summary>
    public class AudioMixer
    {
    }
}
