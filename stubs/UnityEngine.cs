// Stand-in for the Unity engine (namespace UnityEngine): not Unity, and it draws and plays nothing.
// It holds only the members that the game's scripts call, with the engine's behaviour where the
// game rests on it, and Engine, the host's side: scenes, frames and one frame's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Alive(Object o) => (object)o != null && !o.destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame and also accepts a component, this
        /// stub removes the object and everything under it at once, and the cast throws for
        /// anything but a GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            foreach (var g in Engine.objects.Where(g => g.IsUnder(((GameObject)obj).transform)).ToArray())
            {
                Engine.objects.Remove(g);
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        /// <summary>
        /// Unity keeps only root objects. This stub marks any object, and LoadScene keeps it
        /// together with everything under it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        /// <summary>
        /// Unity copies the whole hierarchy and the rotation. This stub copies only the source's
        /// own components, shallowly, and no children.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { activeSelf = source.activeSelf };
            copy.transform.localPosition = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.started = false;
                Engine.Attach(clone, copy);
            }
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept;

        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool IsUnder(Transform t) => transform == t || (transform.parent != null && transform.parent.gameObject.IsUnder(t));

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Engine.Attach(c, this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Unity calls OnEnable and OnDisable here and delays Awake until an object is first
        /// active. This stub only sets the flag, and Attach wakes components whether or not they
        /// are active.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in components.ToArray())
                received |= Engine.Message(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        /// <summary>
        /// Unity applies the parent's rotation and scale. This stub only adds the parent offsets.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // A new parent keeps the world position, as in the engine.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform = value;
                position = world;
            }
        }
    }

    /// <summary>
    /// The host's side of the engine: it registers scene builders, loads scenes and runs frames.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static List<(MonoBehaviour owner, IEnumerator body, int frame, float at)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
        internal static List<(AsyncOperation operation, string scene)> loads = new List<(AsyncOperation, string)>();
        static List<string> sceneNames = new List<string>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Component> unawakened;
        static int frame;

        public static void AddScene(string name, Action builder)
        {
            sceneNames.Add(name);
            builders[name] = builder;
        }

        /// <summary>
        /// Destroys what is not kept, builds the scene, wakes its components, then tells the kept ones.
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!builders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build");
                return;
            }
            Application.loadedLevelName = name;
            foreach (var g in objects.Where(g => !g.IsKept()).ToArray())
                Object.Destroy(g);
            var kept = objects.SelectMany(g => g.components).ToArray();
            unawakened = new List<Component>();
            builders[name]();
            var built = unawakened;
            unawakened = null;
            built.ForEach(c => Message(c, "Awake", null));
            foreach (var c in kept)
                Message(c, "OnLevelWasLoaded", sceneNames.IndexOf(name));
        }

        static bool IsKept(this GameObject g) => g.kept || (g.transform.parent != null && g.transform.parent.gameObject.IsKept());

        public static void Click(float x, float y)
        {
            Input.clicked = true;
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void Key(KeyCode key) => Input.key = key;

        /// <summary>
        /// One frame: scene loads, Start, Update, due coroutines and Invokes, then OnGUI.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.time += FrameTime;
            foreach (var load in loads.ToArray())
            {
                if (++load.operation.steps <= 3)
                {
                    load.operation.progress = load.operation.steps * 0.3f;
                    continue;
                }
                load.operation.progress = 1f;
                loads.Remove(load);
                LoadScene(load.scene);
            }
            foreach (var c in Running().Where(c => !c.started))
            {
                c.started = true;
                Message(c, "Start", null);
            }
            foreach (var c in Running())
                Message(c, "Update", null);
            foreach (var r in routines.ToArray().Where(r => frame > r.frame && Time.time >= r.at))
            {
                routines.Remove(r);
                if (r.owner)
                    Resume(r.owner, r.body);
            }
            foreach (var i in invokes.ToArray().Where(i => Time.time >= i.at))
            {
                invokes.Remove(i);
                if (i.owner)
                    Message(i.owner, i.method, null);
            }
            foreach (var c in Running())
                Message(c, "OnGUI", null);
            Input.clicked = false;
            Input.key = null;
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray().Where(c => c && c.enabled);

        internal static void Attach(Component c, GameObject g)
        {
            c.gameObject = g;
            g.components.Add(c);
            if (unawakened != null)
                unawakened.Add(c);
            else
                Message(c, "Awake", null);
        }

        /// <summary>
        /// Runs the routine to its next yield; it goes on after a WaitForSeconds once that much game
        /// time has passed, after anything else on the next frame.
        /// </summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            try
            {
                if (!body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            var wait = body.Current as WaitForSeconds;
            routines.Add((owner, body, frame, wait == null ? 0f : Time.time + wait.seconds));
        }

        /// <summary>
        /// Calls a method of the component by name, as the engine calls its messages: an exception
        /// inside is logged, not thrown. False when the component has no such method.
        /// </summary>
        internal static bool Message(Component c, string methodName, object value)
        {
            var key = (c.GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method == null)
                return false;
            try
            {
                var result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine)
                    Resume((MonoBehaviour)c, routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message);
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static bool clicked;
        internal static KeyCode? key;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// A click here counts as both down and up on the same single frame, and only for button 0.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;

        public static bool GetMouseButtonUp(int button) => button == 0 && clicked;

        public static bool GetKeyDown(KeyCode key) => Input.key == key;
    }

    public static class GUI
    {
        // GUI rectangles count y from the top of the screen, the mouse from the bottom.
        public static bool Button(Rect position, string text, GUIStyle style) =>
            Input.clicked && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Texture texture;

        public Rect GetScreenRect() => new Rect(
            pixelInset.x + transform.position.x * Screen.width, pixelInset.y + transform.position.y * Screen.height,
            pixelInset.width + transform.localScale.x * Screen.width, pixelInset.height + transform.localScale.y * Screen.height);
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed, unlike Unity, which reports the real display.
        /// </summary>
        public static int width => 1280;

        public static int height => 800;

        public static bool fullScreen { get; set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var operation = new AsyncOperation();
            Engine.loads.Add((operation, levelName));
            return operation;
        }
    }

    public class AsyncOperation
    {
        internal int steps;

        public float progress { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string file;

        /// <summary>
        /// For the host: reads the prefs from the file, if it is there, and has Save write them back to it.
        /// </summary>
        public static void Load(string path)
        {
            file = path;
            if (File.Exists(path))
                store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path));
        }

        /// <summary>
        /// Writes nothing unless Load set a file first, whereas Unity saves to the platform's store
        /// on its own.
        /// </summary>
        public static void Save()
        {
            if (file != null)
                File.WriteAllText(file, JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key, int defaultValue = 0) => store.Ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => store.Floats.TryGetValue(key, out var v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue = "") => store.Strings.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            store.Ints[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            DeleteKey(key);
            store.Floats[key] = value;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            store.Strings[key] = value;
        }

        public static bool HasKey(string key) => store.Ints.ContainsKey(key) || store.Floats.ContainsKey(key) || store.Strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            store.Ints.Remove(key);
            store.Floats.Remove(key);
            store.Strings.Remove(key);
        }
    }

    /// <summary>
    /// Fetches file:// and http(s):// addresses for real, when it is made.
    /// </summary>
    public class WWW
    {
        static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly byte[] bytes;

        /// <summary>
        /// Unity downloads in the background. This stub blocks in the constructor, with a
        /// ten-second timeout, so progress is always 1.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile)
                    bytes = File.ReadAllBytes(uri.LocalPath);
                else if (uri.Scheme != "http" && uri.Scheme != "https")
                    error = "Unsupported URL " + url;
                else
                {
                    using var response = client.GetAsync(uri).Result;
                    if (response.IsSuccessStatusCode)
                        bytes = response.Content.ReadAsByteArrayAsync().Result;
                    else
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        public string error { get; }

        public float progress => 1f;

        public string text => Encoding.UTF8.GetString(bytes ?? new byte[0]);

        /// <summary>
        /// Unity decodes the image. This stub only holds the raw downloaded bytes.
        /// </summary>
        public Texture2D texture => new Texture2D { bytes = bytes };
    }

    public static class Resources
    {
        /// <summary>
        /// The file of that name in the Resources folder beside the build, as a TextAsset.
        /// </summary>
        public static Object Load(string path)
        {
            // Unity loads any asset built into the game. This stub reads only the first matching
            // file, as text, from a folder beside the executable, and returns null when there is
            // none.
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = path };
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public byte[] bytes;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        // No sound device here: the note is logged.
        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("PlayOneShot " + clip.name + " " + volumeScale);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }

    public class HideInInspector : Attribute { }

    public enum KeyCode
    {
        Escape = 27
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
