// Stand-in for Unity's Application, Time, Screen, SystemInfo and Debug, set from the environment.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Danish = 7, Dutch = 8, English = 10, French = 14, German = 15, Italian = 21, Polish = 27, Portuguese = 28, Spanish = 34, Swedish = 35 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        // URLs the game asked to open (the host reads them).
        public static readonly List<string> OpenedURLs = new List<string>();
        internal static string dataDir;

        internal static bool IsAndroid { get { return Environment.GetEnvironmentVariable("GAME_PLATFORM") == "Android"; } }

        public static RuntimePlatform platform { get { return IsAndroid ? RuntimePlatform.Android : RuntimePlatform.LinuxEditor; } }
        public static bool isEditor { get { return !IsAndroid; } }
        /// <summary>
        /// Fixed at 1.0 here; Unity returns the version set for the build.
        /// </summary>
        public static string version { get { return "1.0"; } }
        // GAME_NETWORK=off: the device has no network.
        public static NetworkReachability internetReachability { get { return Environment.GetEnvironmentVariable("GAME_NETWORK") == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// Always English here, whereas Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        public static string persistentDataPath
        {
            get
            {
                if (dataDir == null)
                {
                    dataDir = Environment.GetEnvironmentVariable("GAME_DATA");
                    if (string.IsNullOrEmpty(dataDir))
                        dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wordgame-data");
                }
                return dataDir;
            }
        }

        // Set when the game asks to quit (the host decides what to do).
        public static bool QuitRequested;
        public static void Quit() { QuitRequested = true; Debug.Log("Application.Quit"); }

        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        // Simulated: runs with the frames, like the rest of the clock.
        public static float realtimeSinceStartup { get { return World.time; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Width, height and dpi are fixed here, whereas Unity reports the actual screen's values.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static float dpi { get { return 420f; } }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return "Linux (stand-in)"; } }
        public static string deviceModel { get { return "stand-in"; } }
    }

    public static class Debug
    {
        // The host may silence the game's log lines.
        public static bool Silent;

        public static void Log(object message)
        {
            if (!Silent) Console.WriteLine("[log] " + message);
        }
    }
}
