// Stand-in for the Unity engine's services: time, input, saved preferences, random numbers, the
// player log, the application, the camera, renderers and media (blank placeholders).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        internal static double timeAsDouble;
        public static float time => (float)timeAsDouble;
        /// <summary>
        /// A fixed 0.02 seconds a frame, scaled by timeScale, where Unity measures the real frame
        /// time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static float fixedDeltaTime => 0.02f;
        internal static void Advance() => timeAsDouble += 0.02 * timeScale;
        internal static void Reset() { timeScale = 1; timeAsDouble = 0; }
    }

    /// <summary>Set by the host for one frame.</summary>
    public static class Input
    {
        public static int touchCount;
        public static bool anyKeyDown;
        public static Vector3 mousePosition;
    }

    /// <summary>Kept in a text file, key=value a line; its path is the setting UNITY_PLAYERPREFS (default playerprefs.txt).</summary>
    public static class PlayerPrefs
    {
        static string Path => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, string> Read() => File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// Each set rewrites the file at once, where Unity keeps changes in memory until Save or
        /// quitting.
        /// </summary>
        static void Set(string key, object value)
        {
            Dictionary<string, string> all = Read();
            all[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            File.WriteAllLines(Path, all.Select(p => p.Key + "=" + p.Value));
        }

        static string Get(string key) => Read().TryGetValue(key, out string v) ? v : "";

        public static int GetInt(string key) => int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        public static float GetFloat(string key) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void DeleteAll() => File.Delete(Path);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    /// <summary>The player log: standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting here; Unity also ends the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// Only these built-in names are known, so a project's own layer names give -1 here, unlike
        /// Unity.
        /// </summary>
        public static int NameToLayer(string name) => Array.IndexOf(builtIn, name);
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>The screen point offset by the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position + transform.position;
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public enum TextAlignment { Left, Center }
    public enum TextAnchor { UpperLeft, MiddleCenter }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
        public TextAlignment alignment;
        public TextAnchor anchor;
        public int fontSize;
    }

    /// <summary>No sound device: it keeps its clip and volume.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public void Play() { }
    }
}
