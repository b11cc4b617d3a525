// Stand-in for UnityEngine's Application, RuntimePlatform, Debug, Handheld, Cursor and CursorLockMode:
// console output in place of the device.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, whereas Unity reports the platform the player actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        // The folder in PERSISTENT_DATA_PATH, else persistent/ under the current folder; created when asked for.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Only prints the address, unlike Unity, which opens it in the browser or the app
        /// registered for it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            EngineHost.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// Empty here, so nothing happens; Unity vibrates handheld devices.
        /// </summary>
        public static void Vibrate()
        {
        }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }

        public static bool visible { get; set; } = true;
    }
}
