using UnityEngine;
using System;
using System.IO;

namespace WELVIZO
{
    /// <summary>
    /// Static logger that sends each message to the Unity console and/or a log file, filtered by
    /// the verbose level for the editor or the build. All state is in static fields, so every
    /// caller shares one configuration.
    /// </summary>
    public static class ConsoleLog
    {
        /// <summary>
        /// The folder is recomputed on every file write; the file name is set on the first write
        /// and kept for the rest of the run.
        /// </summary>
        static string LogFolderName = "";
        static string LogName = "";

        /// <summary>
        /// Is the ConsoleLog in the game/editor (must be true to be enabled)
        /// </summary>
        public static bool EditorEnabled = false;

        /// <summary>
        /// The Verbose Level of the Unity Editor
        /// </summary>
        public static VerboseLevel EditorVerboseLevel = VerboseLevel.DEBUG;
        /// <summary>
        /// The Verbose Level of the Build
        /// </summary>
        public static VerboseLevel BuildVerboseLevel = VerboseLevel.DEBUG;

        /// <summary>
        /// Print an error message to the Unity console (and log file)
        /// </summary>
        public static void PrintError(object message, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Error, isIncludingStackTrack, includeTimestamp);
        }

        /// <summary>
        /// Print an error message to the Unity console (and log file) at the given verbose level
        /// </summary>
        public static void PrintError(object message, VerboseLevel verboseLevel, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Error, isIncludingStackTrack, includeTimestamp, null, verboseLevel);
        }

        /// <summary>
        /// Print a warning message to the Unity console (and log file)
        /// </summary>
        public static void PrintWarning(object message, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Warning, isIncludingStackTrack, includeTimestamp);
        }

        /// <summary>
        /// Print an error message to the Unity console (and log file)
        /// </summary>
        public static void PrintError(object message, UnityEngine.Object context, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Error, isIncludingStackTrack, includeTimestamp, context);
        }

        /// <summary>
        /// Print an error message to the Unity console (and log file)
        /// </summary>
        public static void PrintError(object message, VerboseLevel verboseLevel, UnityEngine.Object context, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Error, isIncludingStackTrack, includeTimestamp, context, verboseLevel);
        }

        /// <summary>
        /// Print a warning message to the Unity console (and log file)
        /// </summary>
        public static void PrintWarning(object message, UnityEngine.Object context, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Warning, isIncludingStackTrack, includeTimestamp, context);
        }

        /// <summary>
        /// Print a warning message to the Unity console (and log file)
        /// </summary>
        public static void PrintWarning(object message, VerboseLevel verboseLevel, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Warning, isIncludingStackTrack, includeTimestamp, null, verboseLevel);
        }

        /// <summary>
        /// Print a warning message to the Unity console (and log file)
        /// </summary>
        public static void PrintWarning(object message, VerboseLevel verboseLevel, UnityEngine.Object context, LogMessageType logType = null, bool isIncludingStackTrack = false, bool includeTimestamp = false)
        {
            Print(message, logType, OutputType.Warning, isIncludingStackTrack, includeTimestamp, context, verboseLevel);
        }
        
        /// <summary>
        /// Print a message to the Unity console (and log file)
        /// </summary>
        public static void Print(object message)
        {
            Print(message, null, OutputType.Log);
        }

        /// <summary>
        /// Print a message to the Unity console (and log file)
        /// </summary>
        public static void Print(object message, UnityEngine.Object context)
        {
            Print(message, LogMessageType.GENERAL, OutputType.Log, false, false, context);
        }

        /// <summary>
        /// Print a message to the Unity console (and log file)
        /// </summary>
        public static void Print(object message, VerboseLevel verboseLevel)
        {
            Print(message, null, OutputType.Log, false, false, null, verboseLevel);
        }

        /// <summary>
        /// Print a message to the Unity console (and log file)
        /// </summary>
        public static void Print(object message, UnityEngine.Object context, VerboseLevel verboseLevel)
        {
            Print(message, null, OutputType.Log, false, false, context, verboseLevel);
        }

        /// <summary>
        /// Print a message to the Unity console (and log file)
        /// </summary>
        public static void Print(object message, bool includeTimestamp, bool isIncludingStackTrack)
        {
            Print(message, null, OutputType.Log, isIncludingStackTrack, includeTimestamp);
        }

        /// <summary>
        /// Print a message to the Unity console (and log file)
        /// </summary>
        public static void Print(object message, bool includeTimestamp, bool isIncludingStackTrack, UnityEngine.Object context)
        {
            Print(message, null, OutputType.Log, isIncludingStackTrack, includeTimestamp, context);
        }

        /// <summary>
        /// Print a message to the Unity console (and log file)
        /// </summary>
        public static void Print(object message, VerboseLevel verboseLevel, bool includeTimestamp, bool isIncludingStackTrack)
        {
            Print(message, null, OutputType.Log, isIncludingStackTrack, includeTimestamp, null, verboseLevel);
        }

        public static void Print(object message, VerboseLevel verboseLevel, bool includeTimestamp, UnityEngine.Object context, bool isIncludingStackTrack)
        {
            Print(message, null, OutputType.Log, isIncludingStackTrack, includeTimestamp, context, verboseLevel);
        }

        /// <summary>
        /// Main entry point that every overload forwards to. A message passes when the active level
        /// (editor or build) is numerically at least the message's level, e.g. active INFO (3)
        /// passes WARN (2) but not DEBUG (4).
        /// </summary>
        public static void Print(object message, LogMessageType logType = null, OutputType outputType = OutputType.Log, bool isIncludingStackTrack = false, bool doesIncludeTimeStamp = false,  UnityEngine.Object context = null, VerboseLevel verboseLevel = VerboseLevel.DEBUG)
        {
            //If the verbose level is zero, ignore all messages
            if (Application.isEditor)
            {
                // OFF on the level for the current environment drops everything before any other
                // check, including file logging.
                if(EditorVerboseLevel == VerboseLevel.OFF)
                {
                    return;
                }
            }
            else if(BuildVerboseLevel == VerboseLevel.OFF)
            {
                return;
            }
            
            //If this message is trivial, ignore it.
            if(verboseLevel == VerboseLevel.OFF)
            {
                // A message tagged OFF is never written anywhere, whatever the configured level.
                return;
            }

            // A null type defaults to GENERAL so that the prefix calls below never see null.
            if (logType == null)
                logType = LogMessageType.GENERAL;

            // Types are compared by their prefix text, so SERIOUS and WARNING always add a stack
            // trace even when the caller passed false.
            if (logType.GetPrefix() == LogMessageType.SERIOUS.GetPrefix() || logType.GetPrefix() == LogMessageType.WARNING.GetPrefix())
            {
                isIncludingStackTrack = true;
            }

            //Write to log/console if the ConsoleLog is enabled (and it's running in the editor or it's a build)
            if ((Application.isEditor && EditorEnabled) || !Application.isEditor)
            {
                // Log to a file if the game is in a build and the build's log level is at least the message level
                if (!Application.isEditor && BuildVerboseLevel >= verboseLevel)
                {
                    // In a build, EditorEnabled is ignored and file logging depends only on
                    // BuildVerboseLevel.
                    if (isIncludingStackTrack)
                    {
                        LogErrorToFile(logType.ErrorPrefix(false) + message + Environment.NewLine + Environment.StackTrace, doesIncludeTimeStamp);
                    }
                    else
                    {
                        // The file gets the prefix without colour markup, because rich-text tags
                        // are only interpreted by the console.
                        LogErrorToFile(logType.ErrorPrefix(false) + message, doesIncludeTimeStamp);
                    }
                }
                // Log To a file if the game is in the editor and the log level is higher than the editor's log level
                else if(Application.isEditor && EditorVerboseLevel >= verboseLevel)
                {
                    // In the editor, file output also needs EditorEnabled, which the outer
                    // condition checks.
                    if (isIncludingStackTrack)
                    {
                        LogErrorToFile(logType.ErrorPrefix(false) + message + Environment.NewLine + Environment.StackTrace, doesIncludeTimeStamp);
                    }
                    else
                    {
                        LogErrorToFile(logType.ErrorPrefix(false) + message, doesIncludeTimeStamp);
                    }
                }
            }

            //Print to unity console if the current set verbose level is larger than the message level then it should be printed
            if ((Application.isEditor ? EditorVerboseLevel : BuildVerboseLevel) >= verboseLevel)
            {
                if (Application.isEditor && EditorEnabled)
                {
                    // Each branch appends "</color>" to close the tag opened by ErrorPrefix(),
                    // which uses the colour by default.
                    if (outputType == OutputType.Error)
                    {
                        if (doesIncludeTimeStamp)
                        {
                            if (context != null)
                                Debug.LogError("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"), context);
                            else
                                Debug.LogError("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"));
                        }
                        else
                        {
                            if (context != null)
                                Debug.LogError("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message, context);
                            else
                                Debug.LogError("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message);
                        }
                    }
                    else if (outputType == OutputType.Warning)
                    {
                        if(doesIncludeTimeStamp)
                        {
                            if (context != null)
                                Debug.LogWarning("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"), context);
                            else
                                Debug.LogWarning("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"));
                        }
                        else
                        {
                            if (context != null)
                                Debug.LogWarning("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message, context);
                            else
                                Debug.LogWarning("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message);
                        }
                    }
                    else
                    {
                        if(doesIncludeTimeStamp)
                        {
                            if (context != null) 
                                Debug.Log("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"), context);
                            else
                                Debug.Log("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"));
                        }
                        else
                        {
                            if (context != null)
                                Debug.Log("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message, context);
                            else
                                Debug.Log("<color=red>Writing log File From Editor: </color>" + logType.ErrorPrefix() + "</color>" + message);
                        }
                    }
                }
                else
                {
                    // Reached in builds, or in the editor when EditorEnabled is false, so console
                    // output still appears there.
                    if (outputType == OutputType.Error)
                    {
                        if (doesIncludeTimeStamp)
                        {
                            if (context != null)
                                Debug.LogError(logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"), context);
                            else
                                Debug.LogError(logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"));
                        }
                        else
                        {
                            if (context != null)
                                Debug.LogError(logType.ErrorPrefix() + "</color>" + message, context);
                            else
                                Debug.LogError(logType.ErrorPrefix() + "</color>" + message);
                        }
                    }
                    else if (outputType == OutputType.Warning)
                    {
                        if(doesIncludeTimeStamp)
                        {
                            if (context != null)
                                Debug.LogWarning(logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"), context);
                            else
                                Debug.LogWarning(logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"));
                        }
                        else
                        {
                            if (context != null)
                                Debug.LogWarning(logType.ErrorPrefix() + "</color>" + message, context);
                            else
                                Debug.LogWarning(logType.ErrorPrefix() + "</color>" + message);
                        }
                    }
                    else
                    {
                        if (doesIncludeTimeStamp)
                        {
                            if (context != null)
                                Debug.Log(logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"), context);
                            else
                                Debug.Log(logType.ErrorPrefix() + "</color>" + message + " - " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"));
                        }
                        else
                        {
                            if (context != null)
                                Debug.Log(logType.ErrorPrefix() + "</color>" + message, context);
                            else
                                Debug.Log(logType.ErrorPrefix() + "</color>" + message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Print the error message to the error log file
        /// </summary>
        /// <param name="logToPrint">Log to print.</param>
        private static void LogErrorToFile(string logToPrint, bool doesIncludeTimeStamp)
        {
            // The folder path is rebuilt on every call, and the folder is created when it is
            // missing.
            LogFolderName = Application.persistentDataPath + "/Logs/"; //Use the Application.persistentDataPath for accessible android log files
            
            //Find the time before we started playing the game
            float timeSinceStartup = Time.realtimeSinceStartup;
            // Works back from the time since startup to find when the app started, e.g. now
            // 12:00:10 minus 10 s gives 12:00:00.
            DateTime startTime = DateTime.Now.AddSeconds(-1 * timeSinceStartup);

            //Set the file name including the date and time once, so every write in one run goes to the same file
            if (LogName == "")
                LogName = Application.productName + "_" + Application.companyName + "__" + startTime.Day + "-" + startTime.Month + "-" + startTime.Year + "__" + startTime.Hour + "-" + startTime.Minute + "-" + startTime.Second + ".log";

            //Create a log message with a timestamp
            string logMessage = "[" + startTime.Year + "." + startTime.Month + "." + startTime.Day + " :: " + startTime.Hour + "." + startTime.Minute + "." + startTime.Second + ":" + startTime.Millisecond + "] ";
            
            //Print the log message and write it to the error log file in the unity specific persistentDataPath
            if (!Directory.Exists(LogFolderName))
                Directory.CreateDirectory(LogFolderName);
            // Opens in append mode, so earlier lines are kept. If an exception occurs before
            // Close, the writer is left open.
            StreamWriter fileWriter = new StreamWriter(LogFolderName + LogName, true);
            // The bracketed start time is always written, and the current time is added when
            // doesIncludeTimeStamp is true.
            if(doesIncludeTimeStamp)
                fileWriter.WriteLine(logMessage + logToPrint + "   --   " + DateTime.Now.ToString("yyy/MM/dd HH:mm:ss.fff"));
            else
                fileWriter.WriteLine(logMessage + logToPrint);

            fileWriter.Close();
        }
    }
}
