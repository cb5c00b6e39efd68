// Stand-in for the game engine's platform services: a plain, headless replacement, not the engine
// itself. The host sets what the device would report, and presses keys through Input.Press/Release.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // The engine's log goes to standard error, apart from what the host prints.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer,
        TizenPlayer
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string bundleIdentifier { get; set; } = "com.example.holdem";
        public static string version { get; set; } = "1.0";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        // Set once the game asks to quit; the host ends its loop on it.
        public static bool quitRequested { get; set; }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Unlike Unity, nothing is opened; the address is only logged.
            Debug.Log("OpenURL " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            // Unity gives a generated identifier for the device, but this stub gives the machine's
            // name.
            get { return Environment.MachineName; }
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        A = 65,
        S = 83,
        /// <summary>
        /// The arrow keys and JoystickButton0 have different numbers here than in Unity, where they
        /// are 273 and up and 330, so key numbers that are cast or saved do not match Unity's.
        /// </summary>
        UpArrow = 200,
        DownArrow,
        RightArrow,
        LeftArrow,
        JoystickButton0 = 300
    }

    public sealed class Gyroscope
    {
        public bool enabled { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static Gyroscope gyro { get; } = new Gyroscope();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        // The host holds a key down from the next frame on, until Release.
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
        }
    }
}
