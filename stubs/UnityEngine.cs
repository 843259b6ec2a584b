// Stand-in for the Unity engine (UnityEngine): Unity can't be had here. It holds only the members
// that the scripts in src/ and the host in example/ call, and behaves as the engine does where a
// job's result depends on it. PlayerLoop is the engine's frame loop, for the host to drive.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Copies the whole object tree with its components and their field values.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a game object can be copied here: a component passed in fails the cast, whereas
            // Unity copies the component's object and returns the matching component. The rotation
            // is ignored, and the copy keeps the original's name, whereas Unity appends (Clone).
            GameObject copy = ((GameObject)(Object)original).Copy();
            copy.transform.localPosition = position;
            return (T)(Object)copy;
        }

        /// <summary>
        /// Takes a game object out of the scene: it leaves its parent and is never active again.
        /// Other objects, such as sprites, are left to the collector; null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which removes objects at the end of the frame and also destroys
            // components, this acts at once and only on game objects. A destroyed object here does
            // not compare equal to null, as it does in Unity.
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                gameObject.transform.SetParent(null);
            }
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;
        internal bool destroyed;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        /// <summary>
        /// Null where the object lacks the component.
        /// </summary>
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                PlayerLoop.scripts.Add(script);
            }
            if (component is BoxCollider2D box)
            {
                Physics2D.colliders.Add(box);
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
            {
                // Each component is a shallow member copy, so fields that point at objects of the
                // copied tree still point at the originals, whereas Unity's Instantiate redirects
                // them to the copies. The transform, always the first component, is skipped
                // because the constructor already made a new one.
                copy.Attach(component.Clone());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }

        /// <summary>
        /// Called when a child joins or leaves this component's object, as Unity's
        /// OnTransformChildrenChanged message is.
        /// </summary>
        internal virtual void ChildrenChanged()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Keeps the local position and scale under the new parent.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            // Unity's one-argument SetParent keeps the world position instead, so here an object
            // moved under a shifted or scaled parent moves and scales with it.
            Transform old = parent;
            old?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            old?.ChildrenChangedOnObject();
            newParent?.ChildrenChangedOnObject();
        }

        private void ChildrenChangedOnObject()
        {
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                component.ChildrenChanged();
            }
        }

        /// <summary>
        /// Among the direct children only.
        /// </summary>
        public Transform Find(string childName)
        {
            return children.FirstOrDefault(child => child.name == childName);
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 scale = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
                return new Vector3(scale.x * localScale.x, scale.y * localScale.y, 1);
            }
        }

        /// <summary>
        /// The world position, through the parents' positions and scales.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parent == null)
                {
                    return localPosition;
                }
                Vector3 origin = parent.position;
                Vector3 scale = parent.lossyScale;
                return new Vector3(origin.x + scale.x * localPosition.x, origin.y + scale.y * localPosition.y, localPosition.z);
            }
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 origin = parent.position;
                Vector3 scale = parent.lossyScale;
                localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, value.z);
            }
        }

        /// <summary>
        /// Moves by the translation in world units.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 down { get { return new Vector2(0, -1); } }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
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

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing in this stub.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// No animator state is kept or changed in this stub.
        /// </summary>
        public void Play(string stateName)
        {
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame of the loop lasts 1/60 s.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// Set by the host: a screen point is the same world point.
        /// </summary>
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        /// <summary>
        /// Held down during the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// Returns the point unchanged, whereas Unity maps it through the camera's view and
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        /// <summary>
        /// In the object's local units, centred on its position.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static readonly List<BoxCollider2D> colliders = new List<BoxCollider2D>();

        /// <summary>
        /// The nearest enabled box on an active object that the ray meets; a ray that starts inside
        /// a box hits it at distance 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D box in colliders)
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Vector3 centre = box.transform.position;
                Vector3 scale = box.transform.lossyScale;
                float distance = 0;
                float exit = float.MaxValue;
                if (!Slab(origin.x, direction.x, centre.x, Math.Abs(box.size.x * scale.x) / 2, ref distance, ref exit)
                    || !Slab(origin.y, direction.y, centre.y, Math.Abs(box.size.y * scale.y) / 2, ref distance, ref exit))
                {
                    continue;
                }
                if (distance < nearest)
                {
                    nearest = distance;
                    hit.collider = box;
                }
            }
            return hit;
        }

        private static bool Slab(float origin, float direction, float centre, float half, ref float enter, ref float exit)
        {
            if (direction == 0)
            {
                return origin >= centre - half && origin <= centre + half;
            }
            float t1 = (centre - half - origin) / direction;
            float t2 = (centre + half - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
            {
                return target;
            }
            return current + Math.Sign(target - current) * maxDelta;
        }

        /// <summary>
        /// Halves round to the even number, as in Unity.
        /// </summary>
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// The top is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in a JSON file beside the program (path), so that a second start sees what the first
    /// saved.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string value) ? value : "";
        }

        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Writes the file on every set, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or a normal quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllText(path, JsonSerializer.Serialize(values));
        }

        public static void SetFloat(string key, float value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(path);
        }
    }

    /// <summary>
    /// Public fields, through System.Text.Json.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Unlike Unity's JsonUtility, this also writes public properties and skips private fields
        /// marked SerializeField.
        /// </summary>
        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public enum SystemLanguage
    {
        Belarusian,
        English,
        Russian,
        Ukrainian,
        Unknown
    }

    public static class Application
    {
        /// <summary>
        /// The StreamingAssets folder beside the program.
        /// </summary>
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        /// <summary>
        /// The language of the current culture.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                {
                    case "be": return SystemLanguage.Belarusian;
                    case "en": return SystemLanguage.English;
                    case "ru": return SystemLanguage.Russian;
                    case "uk": return SystemLanguage.Ukrainian;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Prints the address after the word OpenURL instead of opening it; ProfileTests looks for
        /// that line in the output.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Reads a local file at once.
    /// </summary>
    public class WWW
    {
        public WWW(string url)
        {
            text = File.ReadAllText(url);
        }

        public bool isDone { get { return true; } }

        public string text { get; }
    }

    /// <summary>
    /// Sign-in always succeeds; each leaderboard keeps its best score in memory.
    /// </summary>
    public static class Social
    {
        internal static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = scores.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in scores)
            {
                Debug.Log("Leaderboard " + score.Key + ": " + score.Value);
            }
        }

        private class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                callback(true);
            }
        }
    }

    /// <summary>
    /// The engine's frame loop for the host: Awake of every script before any Start, Start once
    /// before a script's first Update, Update every frame for enabled scripts on active objects.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Forgets the last scene, as a new start of the program does.
        /// </summary>
        public static void Reset()
        {
            scripts.Clear();
            awoken.Clear();
            started.Clear();
            Physics2D.colliders.Clear();
            Input.keysDown.Clear();
            Social.scores.Clear();
        }

        /// <summary>
        /// Unity sends Awake as soon as an object is created or instantiated; here it comes only
        /// when the host calls this. A disabled script on an active object gets no Awake here,
        /// though Unity still sends it one.
        /// </summary>
        public static void Awake()
        {
            foreach (MonoBehaviour script in Running())
            {
                if (awoken.Add(script))
                {
                    Send(script, "Awake");
                }
            }
        }

        public static void Frame()
        {
            foreach (MonoBehaviour script in Running())
            {
                if (started.Add(script))
                {
                    Send(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Running())
            {
                Send(script, "Update");
            }
            Input.keysDown.Clear();
        }

        public static void Pause()
        {
            foreach (MonoBehaviour script in scripts.ToList())
            {
                Send(script, "OnApplicationPause", true);
            }
        }

        private static List<MonoBehaviour> Running()
        {
            return scripts.Where(script => script.enabled && script.gameObject.activeInHierarchy).ToList();
        }

        /// <summary>
        /// Calls the script's message method, public or not, if it has one. An exception is
        /// printed and the loop goes on, as in Unity.
        /// </summary>
        public static void Send(MonoBehaviour script, string message, params object[] arguments)
        {
            Type type = script.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(script, arguments.Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}
