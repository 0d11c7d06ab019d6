// Stand-in for Unity's API (UnityEngine), not Unity: Time, Input, PlayerPrefs, Application, Screen, QualitySettings, Resources, assets, attributes, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Engine.frameTime * timeScale;
        public static float time => (float)Engine.clock;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.keysHeld.Contains(key);
        public static bool GetMouseButtonDown(int button) => Engine.mouseDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => Engine.mouseUp.Contains(button);
        /// <summary>
        /// Gives 0 for an axis not set via Engine.Axis this frame, whereas Unity throws for an axis
        /// name not set up.
        /// </summary>
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var v) ? v : 0;
        public static Vector3 mousePosition => Engine.mousePosition;
    }

    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, string> Read()
        {
            var d = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (var l in File.ReadAllLines(FilePath)) { int i = l.IndexOf('\t'); if (i > 0) d[l.Substring(0, i)] = l.Substring(i + 1); }
            return d;
        }
        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static void SetInt(string key, int value)
        {
            // Each SetInt rewrites the file at once, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            var d = Read();
            d[key] = value.ToString();
            File.WriteAllLines(FilePath, d.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                // Uses GAME_DATA_DIR, or else a data folder under the working directory, instead
                // of Unity's per-product folder.
                var p = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                p = Path.TrimEndingDirectorySeparator(Path.GetFullPath(string.IsNullOrEmpty(p) ? "data" : p));
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// Fixed, where Unity returns the version set for the project.
        /// </summary>
        public static string version => "1.0";
        // As Unity does before it exits: OnApplicationQuit on the live behaviours.
        public static void Quit()
        {
            foreach (var g in Engine.objects.ToArray()) if (g.activeInHierarchy) g.Send("OnApplicationQuit", null);
            Engine.quitRequested = true;
        }
    }

    public struct Resolution { public int width, height; }

    // The screen: a short fixed list of common modes stands for the monitor's (a device).
    public static class Screen
    {
        public static Resolution[] resolutions => new[] { new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 }, new Resolution { width = 1920, height = 1080 } };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int n) => level = n;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, null);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

        static Object Load(string path, Type t)
        {
            if (Engine.assets.TryGetValue(path, out var a) && a != null && (t == null || t.IsInstanceOfType(a))) return a;
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if ((t == null || t.IsAssignableFrom(typeof(TextAsset))) && Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
                    if (!f.EndsWith(".meta")) return new TextAsset(File.ReadAllText(f)) { nm = Path.GetFileName(full) };
            // A path with no asset gives a new empty object of the asked type, kept as an asset,
            // unlike Unity, which returns null.
            var o = t == null || t == typeof(GameObject) ? new GameObject() : (Object)Activator.CreateInstance(t, true);
            o.name = Path.GetFileName(path);
            Engine.SetAsset(path, o);
            return o;
        }
    }

    public class TextAsset : Object
    {
        readonly string t;
        public TextAsset() : this("") { }
        public TextAsset(string text) { t = text; }
        public string text => t;
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}
