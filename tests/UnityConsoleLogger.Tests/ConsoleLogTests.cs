/*
 * Tests ConsoleLog in editor and build modes by capturing standard output in a StringWriter and
 * pointing persistentDataPath at a fresh temporary folder. The constructor resets every static
 * setting, so each test changes only what it checks. Dispose restores the console and deletes the
 * folder. The assertions cover console lines, the log file's name and entry format, and filtering
 * by verbose level.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using WELVIZO;
using Xunit;

// ConsoleLog and the UnityEngine stand-in hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnityConsoleLogger.Tests
{
    /// <summary>
    /// Calls ConsoleLog as a game does, reading the console from standard output and the log file
    /// from a temporary persistentDataPath.
    /// </summary>
    public class ConsoleLogTests : IDisposable
    {
        /// <summary>
        /// This prefix is expected only when the editor is running with EditorEnabled set; with
        /// EditorEnabled off, console lines carry no banner.
        /// </summary>
        const string Banner = "<color=red>Writing log File From Editor: </color>";

        readonly StringWriter console = new StringWriter();
        readonly TextWriter originalOut = Console.Out;
        readonly string dataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ConsoleLogTests()
        {
            Console.SetOut(console);
            Application.persistentDataPath = dataPath;
            Application.productName = "Game";
            Application.companyName = "Studio";
            Application.isEditor = false;
            // With both levels at DEBUG, default-level messages pass both filters unless a test
            // raises a level.
            ConsoleLog.EditorEnabled = false;
            ConsoleLog.EditorVerboseLevel = VerboseLevel.DEBUG;
            ConsoleLog.BuildVerboseLevel = VerboseLevel.DEBUG;
        }

        public void Dispose()
        {
            Console.SetOut(originalOut);
            if (Directory.Exists(dataPath))
                Directory.Delete(dataPath, true);
        }

        string[] ConsoleLines()
        {
            // RemoveEmptyEntries drops the empty piece after the last newline, so an untouched
            // console yields zero lines.
            return console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        string LogsFolder
        {
            get { return Path.Combine(dataPath, "Logs"); }
        }

        class Player : UnityEngine.Object
        {
            public override string ToString()
            {
                return "player";
            }
        }

        [Fact]
        public void Editor_PrintsEachOutputTypeWithBannerPrefixAndContext()
        {
            Application.isEditor = true;
            ConsoleLog.EditorEnabled = true;

            ConsoleLog.Print("hello");
            ConsoleLog.PrintWarning("slow", new Player(), LogMessageType.NETWORKING);
            ConsoleLog.PrintError("broken", LogMessageType.SERIOUS);
            // With the arguments true, false the message gains a timestamp; the last regex pins
            // its yyyy/MM/dd HH:mm:ss.fff shape.
            ConsoleLog.Print("timed", true, false);

            string[] lines = ConsoleLines();
            Assert.Equal(4, lines.Length);
            Assert.Equal(Banner + "<color=black>General log: </color>hello", lines[0]);
            // Warnings and errors get the console's Warning: and Error: prefixes outside the
            // banner, and the context object's ToString appears in brackets.
            Assert.Equal("Warning: " + Banner + "<color=blue>Networking log: </color>slow [player]", lines[1]);
            Assert.Equal("Error: " + Banner + "<color=red>Serious log: </color>broken", lines[2]);
            Assert.Matches(@"^" + Regex.Escape(Banner) + @"<color=black>General log: </color>timed - \d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}$", lines[3]);
        }

        [Fact]
        public void EditorDisabled_PrintsWithoutBannerAndWritesNoFile()
        {
            Application.isEditor = true;

            ConsoleLog.PrintError("broken", LogMessageType.SERIOUS);

            Assert.Equal(new[] { "Error: <color=red>Serious log: </color>broken" }, ConsoleLines());
            Assert.False(Directory.Exists(LogsFolder));
        }

        [Fact]
        public void Build_AppendsMessagesToOneFileWithStackTraceForSerious()
        {
            ConsoleLog.Print("with", true, false);
            ConsoleLog.Print("without");
            ConsoleLog.PrintError("broken", LogMessageType.SERIOUS);

            string file = Assert.Single(Directory.GetFiles(LogsFolder));
            // The name joins productName and companyName, then two groups of three numbers, and
            // ends in .log.
            Assert.Matches(@"^Game_Studio__\d+-\d+-\d+__\d+-\d+-\d+\.log$", Path.GetFileName(file));
            string text = File.ReadAllText(file);
            Assert.DoesNotContain("<color", text);
            // Splits before each line that starts with a bracket, so entries[0] is the empty text
            // before the first entry, and stack-trace lines stay with their entry.
            string[] entries = Regex.Split(text, @"(?m)^(?=\[)");
            Assert.Equal(4, entries.Length);
            // In the file the timestamp follows three spaces, two dashes and three spaces, unlike
            // the console's single space, dash and space.
            Assert.Matches(@"^\[\d+\.\d+\.\d+ :: \d+\.\d+\.\d+:\d+\] General log: with   --   \d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}\r?\n$", entries[1]);
            Assert.Matches(@"^\[[^\]]+\] General log: without\r?\n$", entries[2]);
            // Only the SERIOUS entry is expected to carry a stack trace, as indented lines
            // beginning with at.
            Assert.Matches(@"^\[[^\]]+\] Serious log: broken\r?\n\s+at ", entries[3]);
        }

        [Fact]
        public void ActiveLevelOffOrMessageTaggedOff_DropsEverything()
        {
            ConsoleLog.BuildVerboseLevel = VerboseLevel.OFF;
            ConsoleLog.PrintError("build off", LogMessageType.SERIOUS);

            ConsoleLog.BuildVerboseLevel = VerboseLevel.DEBUG;
            ConsoleLog.Print("tagged off", VerboseLevel.OFF);

            Application.isEditor = true;
            ConsoleLog.EditorEnabled = true;
            ConsoleLog.EditorVerboseLevel = VerboseLevel.OFF;
            ConsoleLog.PrintError("editor off", LogMessageType.SERIOUS);

            Assert.Empty(console.ToString());
            Assert.False(Directory.Exists(LogsFolder));
        }

        [Fact]
        public void LevelBelowMessage_KeepsItOutOfFileAndEditorConsole()
        {
            ConsoleLog.BuildVerboseLevel = VerboseLevel.WARN;
            ConsoleLog.Print("build debug");
            ConsoleLog.Print("build warn", VerboseLevel.WARN);

            Application.isEditor = true;
            ConsoleLog.EditorEnabled = true;
            ConsoleLog.EditorVerboseLevel = VerboseLevel.WARN;
            // Clearing here discards whatever the build-mode calls printed, so only editor output
            // is compared below.
            console.GetStringBuilder().Clear();
            ConsoleLog.Print("editor debug");
            ConsoleLog.Print("editor warn", VerboseLevel.WARN);

            // A single file holds the messages from both modes that pass WARN, so the editor with
            // EditorEnabled set also writes to the file.
            string text = File.ReadAllText(Assert.Single(Directory.GetFiles(LogsFolder)));
            Assert.DoesNotContain("build debug", text);
            Assert.Contains("build warn", text);
            Assert.DoesNotContain("editor debug", text);
            Assert.Contains("editor warn", text);
            Assert.Equal(new[] { Banner + "<color=black>General log: </color>editor warn" }, ConsoleLines());
        }
    }
}
