// Stand-in for the Unity engine: the plain types, engine components and static classes that the
// game's scripts call, own code written from those calls. Sound and light are not played: a clip
// that starts prints "[audio] CLIP".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;
        internal static KeyCode key;
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        /// <summary>
        /// Both mouse calls report the same flag, unlike Unity, where GetMouseButtonDown is true
        /// only on the frame of the press and GetMouseButton for every frame the button is held.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && down;
        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;
        internal static void Clear() { down = false; key = KeyCode.None; }
    }

    /// <summary>
    /// Only two key codes exist here, while Unity's KeyCode names every key.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void Quit() => Engine.Quit();
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Random
    {
        static System.Random r = new System.Random();
        /// <summary>
        /// NextDouble stays below 1, so max is never returned, unlike Unity's float Range, which
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
        public static int Range(int min, int max) => max > min ? r.Next(min, max) : min;
    }

    public static class Mathf
    {
        public static float Log(float f) => (float)Math.Log(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    // A box in world units, for rays along the camera's view.
    public class BoxCollider : Component
    {
        public Vector3 center, size;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// Only x and y of the ray's origin are tested, and the direction is ignored, so the
        /// nearest front face of any box under that point is hit, unlike Unity's full 3D ray test.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            var box = Engine.Active().SelectMany(g => g.components.OfType<BoxCollider>())
                .Where(b => Math.Abs(ray.origin.x - b.center.x) <= b.size.x / 2 && Math.Abs(ray.origin.y - b.center.y) <= b.size.y / 2)
                .OrderBy(b => b.center.z - b.size.z / 2).FirstOrDefault();
            if (box is null) return false;
            hit.point = new Vector3(ray.origin.x, ray.origin.y, box.center.z - box.size.z / 2);
            hit.transform = box.transform;
            return true;
        }
    }

    // A plain orthographic camera: a screen pixel is 1/100 of a world unit from the bottom left.
    public class Camera : Component
    {
        public float aspect = (float)Screen.width / Screen.height;

        public static Camera main => Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position + new Vector3(p.x / 100, p.y / 100, 0), new Vector3(0, 0, 1));
    }

    public class Light : Component
    {
        public float intensity;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// No gravity is applied, unlike a Unity Rigidbody, which falls under Physics.gravity by
        /// default.
        /// </summary>
        void Update() => transform.localPosition += velocity * Time.deltaTime;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake;
        public bool isPlaying { get; private set; }

        void Awake() { if (playOnAwake) Play(); }

        public void Play()
        {
            isPlaying = true;
            PlayClipAtPoint(clip, default);
        }

        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Print("[audio] " + clip?.name);
    }

    public class AnimationClip : Object
    {
        public float length;
        public List<(float time, string functionName)> events = new List<(float, string)>();
    }

    // Plays its clip on game time; a clip event calls a method by name on the object's scripts.
    public class Animation : Component
    {
        public AnimationClip clip;
        public bool playAutomatically;
        float t = -1;

        public bool isPlaying => t >= 0;

        public void Play() => t = 0;

        void Start() { if (playAutomatically) Play(); }

        void Update()
        {
            if (t < 0) return;
            float from = t;
            t += Time.deltaTime;
            foreach (var e in clip.events.Where(e => e.time > from && e.time <= t))
                foreach (var b in gameObject.components.OfType<MonoBehaviour>()) Engine.Send(b, e.functionName);
            if (t >= clip.length) t = -1;
        }
    }

    public class Texture : Object { }

    public enum TextureFormat { RGBA32, RGB24 }

    public class Texture2D : Texture
    {
        public int width, height;
        Color[] pixels;
        TextureFormat format;

        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = false)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// The texture's own array is returned, so edits to it change the texture, unlike Unity,
        /// which returns a copy.
        /// </summary>
        public Color[] GetPixels() => pixels;

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
        }

        public void Apply() { }

        // No renderer is rebuilt, so the screen reads as blank.
        public void ReadPixels(Rect source, int x, int y) { }

        public byte[] EncodeToPNG()
        {
            int n = format == TextureFormat.RGB24 ? 3 : 4;
            var data = new byte[width * height * n];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[(height - 1 - y) * width + x];
                    var v = new[] { c.r, c.g, c.b, c.a };
                    for (int k = 0; k < n; k++) data[(y * width + x) * n + k] = (byte)(Math.Clamp(v[k], 0, 1) * 255);
                }
            using var m = new MemoryStream();
            new ImageWriter().WritePng(data, width, height, n == 3 ? ColorComponents.RedGreenBlue : ColorComponents.RedGreenBlueAlpha, m);
            return m.ToArray();
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// The rect, pivot and pixelsPerUnit are ignored here, unlike Unity, where they set the
        /// sprite's area, origin and size.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, name = texture.name };
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Rendering
{
    public static class SplashScreen
    {
        // The stand-in shows no splash of its own.
        public static bool isFinished => true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Engine.Scenes.FindIndex(s => s.name == sceneName));
    }
}
