/*
 * Tests a trace logger that writes tagged lines to one log file per process, kept in the trace
 * engine's log folder. Before creating a logger, a test writes a tag file named after its module
 * into that folder. It disposes every logger before reading, then keeps only the shared file's
 * lines that carry its own module name. Dispose deletes the tag file, the log file and its
 * ".old.log" rollover, so each test starts with no earlier output. The cases cover tag-file
 * parsing, error lines, cutting long messages, a logger used after disposal, and rollover of a
 * full file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NationalInstruments.NetworkCommunication.LogosXT.Tracing;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Tests
{
    // One class, so the tests run one after another on the process's single trace engine and log file.
    public class TraceLoggerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own module name, and
        /// with it its own tag file and its own filtered lines in the shared log.
        /// </summary>
        private readonly string _module = "Test" + Guid.NewGuid().ToString("N");
        private readonly string _logFolder;
        private readonly string _logFile;

        public TraceLoggerTests()
        {
            // The engine is only asked for its folder and is then disposed again.
            using (ITraceEngine engine = Library.ITraceEngineInstance)
            {
                _logFolder = engine.LogFilePath;
            }
            using (Process process = Process.GetCurrentProcess())
            {
                // The log file's name is the process name and id, for example "testhost_1234.log"
                // in the engine's folder.
                _logFile = Path.Combine(_logFolder, process.ProcessName + "_" + process.Id + ".log");
            }
        }

        public void Dispose()
        {
            // File.Delete does not throw for a missing file, so tests that never wrote a tag file
            // or never rolled the log over still clean up.
            File.Delete(Path.Combine(_logFolder, _module + ".cfg"));
            File.Delete(_logFile);
            File.Delete(Path.ChangeExtension(_logFile, ".old.log"));
        }

        private TraceLogger NewLogger(params string[] tagFileLines)
        {
            // The tag file is written before the constructor runs, so it is in place when the
            // logger is created.
            File.WriteAllLines(Path.Combine(_logFolder, _module + ".cfg"), tagFileLines);
            return new TraceLogger(_module);
        }

        // Read after the last logger is disposed: the engine then drains its queue and closes the file.
        private static string[] ReadLines(string path)
        {
            // A missing file gives an empty array, so Assert.Single then fails on the count
            // instead of throwing FileNotFoundException.
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        private string[] LoggedLines()
        {
            // Fields in a log line are separated by " | ", so this keeps only lines whose module
            // field is this test's module.
            return ReadLines(_logFile).Where(l => l.Contains(" | " + _module + " | ")).ToArray();
        }

        [Fact]
        public void AnEnabledTagWritesItsLineToTheLogFile()
        {
            using (TraceLogger logger = NewLogger("Connect:5:yes"))
            {
                logger.XTraceLog(5, "Open", "port {0}", 42);
            }

            string line = Assert.Single(LoggedLines());
            // Expected layout: date and time, "t=" and a hex thread id, module, tag name,
            // function, then the formatted message, where "port {0}" with 42 becomes "port 42".
            Assert.Matches(@"^\S+ \S+ \| t=[0-9a-f]+ \| " + _module + @" \| Connect \| Open \| port 42$", line);
        }

        [Fact]
        public void OnlyTagsMarkedYesInRangeAreEnabled()
        {
            // Each line tests one parsing rule: "no" disables a tag but keeps its name, a missing
            // flag disables it, spaces are trimmed and "YES" matches regardless of case, 300 and
            // "x" are out of range or not numbers, and tag 1 never counts as enabled.
            using (TraceLogger logger = NewLogger("Quiet:6:no", "Bare:7", "Loud : 8 : YES", "Big:300:yes", "Bad:x:yes", "Output_File:1:yes"))
            {
                Assert.False(logger.XTraceTagIsEnabled(6));
                Assert.False(logger.XTraceTagIsEnabled(7));
                Assert.True(logger.XTraceTagIsEnabled(8));
                Assert.False(logger.XTraceTagIsEnabled(1));
                Assert.Equal("Quiet", logger.XGetTraceTagName(6));
                Assert.Equal("Loud", logger.XGetTraceTagName(8));
                Assert.Equal("<unknown tag>", logger.XGetTraceTagName(300));
                Assert.Equal("<unknown tag>", logger.XGetTraceTagName(-1));
                Assert.Equal("<unknown tag>", logger.XGetTraceTagName(1));

                // Of these three calls only tag 8 writes: 6 is disabled and 9 is not in the tag
                // file.
                logger.XTraceLog(6, "Fn", "quiet");
                logger.XTraceLog(9, "Fn", "unknown");
                logger.XTraceLog(8, "Fn", "loud");
            }

            Assert.EndsWith("| Loud | Fn | loud", Assert.Single(LoggedLines()));
        }

        [Fact]
        public void ErrorsAreWrittenWithoutATagFile()
        {
            // No tag file is written here, yet the error line still appears.
            using (TraceLogger logger = new TraceLogger(_module))
            {
                logger.XTraceError("Connect", "failed with {0}", -5);
            }

            Assert.EndsWith("| ERROR | " + _module + " | Connect | failed with -5", Assert.Single(LoggedLines()));
        }

        [Fact]
        public void ALongMessageIsCutToTheBlockSize()
        {
            using (TraceLogger logger = NewLogger("Connect:5:yes"))
            {
                logger.XTraceLog(5, "Fn", new string('x', 1000));
            }

            string line = Assert.Single(LoggedLines());
            // The part from "t=" to the end of the line has the block size as its length, so the
            // thread field, module, tag and function share the block with the message.
            string message = line.Substring(line.IndexOf(" | t=") + 3);
            Assert.Equal(LoggingBlock.LoggingBlockSize, message.Length);
        }

        [Fact]
        public void ADisposedLoggerWritesNothingWhileAnotherKeepsTheEngine()
        {
            using (TraceLogger other = NewLogger("Connect:5:yes"))
            {
                // This logger is disposed at once; afterwards it writes no errors, reports no
                // enabled tags and knows no tag names.
                TraceLogger logger = new TraceLogger(_module);
                logger.Dispose();
                logger.XTraceError("Fn", "after dispose");
                Assert.False(logger.XTraceTagIsEnabled(5));
                Assert.Equal("<unknown tag>", logger.XGetTraceTagName(5));

                // The other logger, still alive, keeps logging to the same file.
                other.XTraceLog(5, "Fn", "still logging");
            }

            Assert.EndsWith("| still logging", Assert.Single(LoggedLines()));
        }

        [Fact]
        public void AFullLogFileBecomesTheOldFile()
        {
            using (TraceLogger logger = NewLogger("Connect:5:yes"))
            {
                // 200 lines with a 400-character filler are written to pass the 65536-byte limit
                // that the size check below expects.
                for (int i = 0; i < 200; i++)
                {
                    logger.XTraceLog(5, "Fn", "{0} {1}", i, new string('x', 400));
                }
            }

            string[] oldLines = ReadLines(Path.ChangeExtension(_logFile, ".old.log"));
            string[] newLines = LoggedLines();
            // The old file holds at least 65536 bytes and at most about one line more, so the file
            // is rolled over when it reaches the limit.
            Assert.InRange(new FileInfo(Path.ChangeExtension(_logFile, ".old.log")).Length, 65536, 65536 + 600);
            Assert.Contains("| Fn | 0 x", oldLines[0]);
            Assert.Contains("| Fn | 199 x", newLines.Last());
            // The first line is in the old file, the last in the new one, and no line is lost
            // between them, so the file was rolled over exactly once.
            Assert.Equal(200, oldLines.Length + newLines.Length);
        }
    }
}
