// Stand-in for the Unity engine's runtime services (UnityEngine): time, input, prefs, resources, camera, sprites, audio, physics 2D, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// deltaTime is a fixed sixtieth of a second in this stub, unlike Unity, where it is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime = 1f / 60;
        public static float time;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory, empty at start like a new install.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>
    /// Loads sprites from the PNG placeholders copied beside the program under Resources/.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Only sprites load here, read from loose PNG files; any other type gives null, unlike
            // Unity, which loads any asset type from Resources.
            if (typeof(T) != typeof(Sprite) || !File.Exists(file))
            {
                return null;
            }
            byte[] png = File.ReadAllBytes(file);
            int width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
            int height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
            return new Sprite(Path.GetFileName(path), width / 100f, height / 100f) as T;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which frees unreferenced assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public enum SystemLanguage
    {
        English,
        French
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("fr") ? SystemLanguage.French : SystemLanguage.English;

        /// <summary>
        /// Only prints the address, unlike Unity, which opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[browser] open " + url);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Screen size is a fixed portrait size here, unlike Unity, which reports the real display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Input
    {
        internal static bool mouse;
        internal static string key;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
        public static bool GetKeyDown(string name) => name == key;
    }

    public class Camera : Behaviour
    {
        public Rect rect;
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 at = transform.position;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(at.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, at.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
        }
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds.size = new Vector3(width, height, 0);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Empty in this stub, unlike Unity, which plays the assigned clip.
        /// </summary>
        public void Play()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    /// <summary>
    /// A box of the given size centred on the object.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale;
    }

    /// <summary>
    /// A real HTTP GET; HttpClient takes the proxy from http_proxy.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url);
        }

        public bool isDone => request.IsCompleted;
        public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
        public string text => request.IsCompletedSuccessfully ? request.Result : "";
    }
}
