// Plain stand-in for Unity's UnityEngine assembly, so that the library runs outside Unity. It holds
// only the members that the library calls; inside Unity the real engine takes its place.
using System;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Base of the objects that a caller can hand on as a log message's context.
    /// </summary>
    public class Object
    {
    }

    /// <summary>
    /// The stand-in's console: each call writes one line to standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void Log(object message, Object context)
        {
            Log(message + " [" + context + "]");
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message + " [" + context + "]");
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogError(object message, Object context)
        {
            LogError(message + " [" + context + "]");
        }
    }

    /// <summary>
    /// Settable, since the stand-in has no project settings to read them from.
    /// </summary>
    public static class Application
    {
        private static string persistentDataPathValue;

        /// <summary>
        /// False (a build) unless set.
        /// </summary>
        public static bool isEditor { get; set; }

        /// <summary>
        /// The current directory unless set.
        /// </summary>
        public static string persistentDataPath
        {
            get { return persistentDataPathValue ?? Directory.GetCurrentDirectory(); }
            set { persistentDataPathValue = value; }
        }

        public static string productName { get; set; }

        public static string companyName { get; set; }
    }

    public static class Time
    {
        private static readonly DateTime processStartTime = Process.GetCurrentProcess().StartTime;

        /// <summary>
        /// The seconds since the process started.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get
            {
                // Read the start time first, so that its one-off lookup is not counted as run time.
                DateTime startTime = processStartTime;
                return (float)(DateTime.Now - startTime).TotalSeconds;
            }
        }
    }
}
