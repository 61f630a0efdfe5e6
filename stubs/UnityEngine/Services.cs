// Stand-in for Unity's engine services: Time, PlayerPrefs, Debug, Screen, Application, Resources,
// WWW, WaitForSeconds, SceneManager and Social (the platform's game services). The frame loop
// drives time and scene loads; PlayerPrefs lives in memory and is written to the host's save file
// on Save; there is no real leaderboard service, only the best score per board.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        internal static double time;
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string file;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        internal static void Load(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                    : parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
        }
    }

    public static class Debug
    {
        public static void Log(object message) => FrameLoop.log?.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 720 by 1280; Unity reports the size of the actual screen or window.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName => SceneManagement.SceneManager.active.name;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) => assets.TryGetValue(path, out var o) ? o : null;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A GET of an http(s):// or file:// URL; a coroutine that yields it waits until it is done.</summary>
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> request;

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                request = uri.IsFile ? Task.FromResult(File.ReadAllText(uri.LocalPath)) : client.GetStringAsync(uri);
            }
            catch (Exception e)
            {
                request = Task.FromException<string>(e);
            }
        }

        internal bool isDone => request.IsCompleted;
        public string error => !request.IsCompleted ? null : request.IsFaulted ? request.Exception.GetBaseException().Message : null;
        public string text => request.IsCompletedSuccessfully ? request.Result : "";
    }

    public static class Social
    {
        /// <summary>The best score reported to each leaderboard.</summary>
        public static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.TryGetValue(board, out var old) || score > old) best[board] = score;
            // The callback always gets true here; in Unity it reports whether the platform
            // accepted the score.
            callback?.Invoke(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var p in best) Debug.Log("Leaderboard " + p.Key + ": " + p.Value);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public struct Scene
    {
        internal string name;
        /// <summary>
        /// Build indices here follow the order in which scenes were first made active, since
        /// RaiseLoaded appends each new name, and not Unity's build settings. A scene that has not
        /// been loaded yet gives -1 here even where Unity would list it.
        /// </summary>
        public int buildIndex => SceneManager.buildOrder.IndexOf(name);
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene { name = "" };
        internal static readonly List<string> buildOrder = new List<string>();
        internal static string pending;

        /// <summary>Raised once the scene is active; the host builds the scene's objects here.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => pending = buildOrder[sceneBuildIndex];

        internal static void RaiseLoaded()
        {
            if (!buildOrder.Contains(active.name)) buildOrder.Add(active.name);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            pending = null;
            active = new Scene { name = "" };
        }
    }
}
