// Stand-in for the Unity engine's runtime services (Time, PlayerPrefs, Debug, Input, Application, scenes,
// Resources, Random) and for the engine's player loop, which the host drives through EngineHost. Written
// from the game's calls; no window, sound or browser here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double now;
    }

    // In memory for the run.
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    // Prints each message and keeps it in `log` for the host to read.
    public static class Debug {
        public static readonly List<string> log = new List<string>();
        public static void Log(object message) { log.Add("" + message); Console.WriteLine("  [log] " + message); }
        public static void LogError(object message) { Log("Error: " + message); }
    }

    public static class Input {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
    }

    public static class Application {
        // Scene index: the order in which scene names were first loaded.
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return EngineHost.loaded.Count == 0 ? "" : EngineHost.loaded[loadedLevel]; } }
        public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
        public static void LoadLevel(int index) { EngineHost.RequestLoad(EngineHost.loaded[index]); }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    // The game's Resources folder (src/Resources, copied beside the build): a GameObject for a .prefab,
    // a Sprite for an image.
    public static class Resources {
        public static Object Load(string path, Type systemTypeInstance) {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path) : null;
            if (file == null) return null;
            Object asset = Path.GetExtension(file) == ".prefab" ? new GameObject(path, false) : new Sprite { name = path };
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    // What the engine does between the game's calls, and the few members the host needs to play its part.
    public static class EngineHost {
        public const float frameTime = 1f / 64;
        // Scene name (any case) to what builds its objects: the host's stand-in for scene files.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<string> loaded = new List<string>();
        internal static long frameCount;
        static string sceneToLoad;

        // One frame: Start where due, Update, coroutines and invokes, then destroys and a scene load.
        public static void Frame() {
            frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours)
                if (b.isActiveAndEnabled && !b.started) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in behaviours)
                if (b.isActiveAndEnabled && b.started) b.Call("Update");
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && r.frame < frameCount && Time.now >= r.at) r.Step();
            Input.pressed.Clear();
            foreach (GameObject go in destroyQueue.ToList()) go.Remove();
            destroyQueue.Clear();
            if (sceneToLoad != null) LoadNow();
        }

        public static void Run(float seconds) {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
        }

        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

        public static void Reset() {
            GameObject.all.Clear();
            routines.Clear();
            destroyQueue.Clear();
            loaded.Clear();
            sceneToLoad = null;
            Input.pressed.Clear();
            Input.axes.Clear();
            PlayerPrefs.DeleteAll();
            Debug.log.Clear();
            Time.timeScale = 1;
            Social.Active = new SocialPlatforms.Local();
        }

        internal static void RequestLoad(string name) {
            if (scenes.ContainsKey(name)) sceneToLoad = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        static void LoadNow() {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList()) go.Remove();
            routines.Clear();
            int index = loaded.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0) { loaded.Add(name); index = loaded.Count - 1; }
            Application.loadedLevel = index;
            scenes[name]();
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadSceneAsync(string sceneName) { EngineHost.RequestLoad(sceneName); }
    }
}
