/*
 * Configures the application from the command line, then sends each message argument through
 * ConsoleLog three times: as a general message, as a WARNING warning and as a SERIOUS error.
 */
using System.IO;
using UnityEngine;
using WELVIZO;

namespace Example
{
    /// <summary>
    /// Plays the part of a game's script: usage is "editor|build message...".
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Application.productName = "Example";
            Application.companyName = "WELVIZO";
            Application.persistentDataPath = Directory.GetCurrentDirectory();
            Application.isEditor = args.Length > 0 && args[0] == "editor";
            ConsoleLog.EditorEnabled = true;

            // Index 0 holds the mode word, so messages start at 1. Any first word other than
            // editor runs as a build.
            for (int i = 1; i < args.Length; i++)
            {
                ConsoleLog.Print(args[i]);
                ConsoleLog.PrintWarning(args[i], LogMessageType.WARNING);
                ConsoleLog.PrintError(args[i], LogMessageType.SERIOUS);
            }
        }
    }
}
