// Stand-in for the Unity engine (the host program): Time, Input, Screen, Application, Debug,
// Resources, TextAsset, WWW, AsyncOperation and LayerMask. The host sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f, realtimeSinceStartup, fixedDeltaTime = 0.02f;
        public static int frameCount;
        internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1f; }
        /// <summary>
        /// fixedDeltaTime is overwritten with each frame's scaled deltaTime. In Unity it keeps the
        /// value last set, which is 0.02 by default.
        /// </summary>
        internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; realtimeSinceStartup += dt; fixedDeltaTime = deltaTime; frameCount++; }
    }

    public enum KeyCode { None, Escape, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow, A, D, S, W }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        static List<Touch> touchList = new List<Touch>();
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;

        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int i) { return touchList[i]; }
        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
        public static bool GetMouseButton(int b) { return mouseHeld[b]; }
        public static bool GetMouseButtonDown(int b) { return mouseDown[b]; }
        public static bool GetMouseButtonUp(int b) { return mouseUp[b]; }

        // Host side: a key or button goes down (held until released), touches last until replaced.
        public static void PressKey(KeyCode k) { held.Add(k); down.Add(k); }
        public static void ReleaseKey(KeyCode k) { held.Remove(k); up.Add(k); }
        public static void PressMouse(int b, Vector3 at) { mousePosition = at; mouseHeld[b] = true; mouseDown[b] = true; }
        public static void ReleaseMouse(int b) { mouseHeld[b] = false; mouseUp[b] = true; }
        public static void SetTouches(params Touch[] t) { touchList = new List<Touch>(t); }

        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
        }

        internal static void Clear() { EndFrame(); held.Clear(); touchList.Clear(); for (int i = 0; i < 3; i++) mouseHeld[i] = false; }
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
        public static bool fullScreen;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer, WindowsEditor }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string bundleIdentifier = "com.game", version = "1.0";
        public static string persistentDataPath = ".";
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitRequested;

        internal static void Reset() { openedURLs.Clear(); quitRequested = false; }

        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }
        public static int levelCount { get { return Engine.SceneCount; } }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Engine.RequestLoad(index);
            return new AsyncOperation(Time.frameCount);
        }

        public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(Engine.SceneIndex(name)); }

        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            quitRequested = true;
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy) g.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
            PlayerPrefs.Save();
            Debug.Log("Application.Quit");
        }

        /// <summary>Host side: the device sends the app to the background or brings it back.</summary>
        public static void Pause(bool pause)
        {
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy) g.SendMessage("OnApplicationPause", pause, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        readonly int frame;
        internal AsyncOperation(int frame) { this.frame = frame; }
        /// <summary>
        /// allowSceneActivation is ignored: the load happens at the end of the frame either way,
        /// and progress jumps straight from 0 to 1. In Unity, false holds the load at 0.9 progress
        /// until it is set back to true.
        /// </summary>
        public bool allowSceneActivation = true;
        public bool isDone { get { return Time.frameCount > frame; } }
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public static class Debug
    {
        public static readonly List<string> errors = new List<string>();
        public static bool quiet;
        public static void Log(object m) { if (!quiet) Console.WriteLine(m); }
        public static void LogWarning(object m) { Log(m); }
        public static void LogError(object m) { errors.Add("" + m); Console.Error.WriteLine("error: " + m); }
        public static void LogException(Exception e) { LogError(e.ToString()); }
    }

    public class TextAsset : Object
    {
        public readonly string text;
        public TextAsset(string text) { this.text = text; }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public static class Resources
    {
        /// <summary>The folder that holds the project's Resources; beside the program by default.</summary>
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// Only text files with these extensions are found, and every hit comes back as a
        /// TextAsset. Unity's Resources.Load finds assets of every type, so here Load&lt;T&gt; with
        /// any other type gives null.
        /// </summary>
        public static Object Load(string path)
        {
            foreach (string ext in new[] { ".txt", ".csv", ".json", ".bytes" })
            {
                string file = Path.Combine(folder, path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    /// <summary>A real HTTP GET on a worker thread; done when the answer (or the error) is in.</summary>
    public class WWW : YieldInstruction
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly System.Threading.Tasks.Task<string> task;
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            task = client.GetStringAsync(url);
        }

        public bool isDone { get { return task.IsCompleted; } }

        // The simulated clock waits for the answer, so a run does not depend on the network's speed.
        internal bool Wait()
        {
            try { task.Wait(); } catch (AggregateException) { }
            return true;
        }

        public string text { get { return task.IsCompletedSuccessfully ? task.Result : ""; } }
        public string error { get { return task.IsCanceled ? "The request timed out" : task.IsFaulted ? task.Exception.GetBaseException().Message : null; } }
    }

    public static class LayerMask
    {
        /// <summary>The project's layer names (Unity's Tags and Layers settings); the host fills it.</summary>
        public static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
        public static int NameToLayer(string name) { int l; return layers.TryGetValue(name, out l) ? l : -1; }
    }
}
