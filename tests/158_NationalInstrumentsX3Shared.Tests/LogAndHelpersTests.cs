/*
 * Tests the logging and helper utilities inside the test environment rooted at
 * TestEnvironment.DataHome. The log is shared, so a test tags its lines with a fresh GUID and
 * reads the whole log back through TestEnvironment.ReadLog. GetStringForException is checked for
 * how it expands inner, composition and loader exceptions. Helpers is checked for its catch
 * wrapper and for the folders it creates under LocalAppDataDirectory.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using Xunit;

namespace NationalInstruments.X3.Shared.Tests
{
    public class X3LogTests
    {
        public X3LogTests()
        {
            Assert.NotNull(TestEnvironment.DataHome);
        }

        [Fact]
        public void InitializeStartsTheLogWithTheLaunchDetails()
        {
            var log = TestEnvironment.ReadLog();
            Assert.Matches(@"\+\d{3}\.\d{3} >> MINDSTORMS EV3 launched at ", log);
            // With no assembly version or build information to report, the launch lines carry the
            // fallback texts checked here.
            Assert.Contains("MINDSTORMS EV3 assembly file version: Unknown version", log);
            Assert.Contains("MINDSTORMS EV3 build drop: Unknown build information", log);
        }

        [Fact]
        public void LogWritesFailedAssertsAndErrorsOnly()
        {
            // A fresh marker separates this test's lines from anything already in the shared log.
            var marker = Guid.NewGuid().ToString("N");
            X3Log.DebugLog.WriteLine("line {0} {1}", marker, 5);
            X3Log.DebugLog.Assert(true, "passed " + marker);
            X3Log.DebugLog.Assert(false, "failed " + marker);
            // ReportError with a null exception writes nothing, as the DoesNotContain below shows.
            X3Log.DebugLog.ReportError(null, "no exception " + marker);
            X3Log.DebugLog.ReportError(new ArgumentException("bad " + marker), "error " + marker);

            var log = TestEnvironment.ReadLog();
            Assert.Contains("line " + marker + " 5", log);
            Assert.DoesNotContain("passed " + marker, log);
            Assert.Contains("Assertion failed: failed " + marker, log);
            Assert.DoesNotContain("no exception " + marker, log);
            Assert.Contains("Exception thrown: error " + marker, log);
            Assert.Contains("bad " + marker, log);
        }

        [Fact]
        public void ReportOnNextLaunchLeavesTheBadRunMarker()
        {
            // The marker file is deleted first, so its presence afterwards can only come from this
            // call.
            File.Delete(CrashPaths.LastRunWasBadPath);
            X3Log.DebugLog.ReportOnNextLaunch();
            Assert.True(File.Exists(CrashPaths.LastRunWasBadPath));
        }

        /// <summary>
        /// Throwing and catching gives the exception a stack trace, which the frame listing with IL
        /// offsets needs; an exception that was never thrown has none.
        /// </summary>
        private static Exception Thrown(Exception exception)
        {
            try
            {
                throw exception;
            }
            catch (Exception caught)
            {
                return caught;
            }
        }

        [Fact]
        public void ExceptionTextExpandsInnerCompositionAndLoaderExceptionsByLevel()
        {
            var text = X3Log.GetStringForException(Thrown(new InvalidOperationException("outer", new ArgumentException("inner"))));
            Assert.Contains("Stack trace with ILOffsets:", text);
            Assert.Contains(".X3LogTests.Thrown  (IL offset: 0x", text);
            Assert.Contains("InnerException (level 0) details: ", text);
            Assert.Contains("inner", text);

            // Each CompositionError's description and exception are expanded under a numbered
            // level.
            var composition = new CompositionException(new[] { new CompositionError("part failed", new FormatException("nested")) });
            text = X3Log.GetStringForException(composition);
            Assert.Contains("CompositionException Error (level 0) details: part failed", text);
            Assert.Contains("nested", text);

            // Loader exceptions are listed from level 0, with the full type name and message on
            // the next line.
            var load = new ReflectionTypeLoadException(new Type[0], new Exception[] { new FileNotFoundException("missing.dll") });
            Assert.Contains("LoaderException Error (level 0) details: " + Environment.NewLine + "System.IO.FileNotFoundException: missing.dll", X3Log.GetStringForException(load));

            // Null gets a fixed message, and a non-exception object comes back as its own text.
            Assert.Equal("exceptionObject is null", X3Log.GetStringForException(null));
            Assert.Equal("not an exception", X3Log.GetStringForException("not an exception"));
        }
    }

    public class HelpersTests
    {
        [Fact]
        public void ConditionalCatchSwallowsOnlyWhenAsked()
        {
            Exception caught = null;
            int finallyRuns = 0;
            // With the last argument true, the handler receives the exception from CrashNested and
            // the finally action runs once.
            Helpers.ConditionalCatch(() => Helpers.CrashNested(3, "boom"), ex => caught = ex, () => finallyRuns++, true);
            Assert.Equal("boom", caught.Message);
            Assert.Equal(1, finallyRuns);

            caught = null;
            // With false, the handler is not called and the exception reaches the caller with its
            // original type and message, yet the finally action still runs, bringing the count to
            // 2.
            var thrown = Assert.Throws<Exception>(() =>
                Helpers.ConditionalCatch(() => Helpers.CrashNested(0, "again"), ex => caught = ex, () => finallyRuns++, false));
            Assert.Equal("again", thrown.Message);
            Assert.Null(caught);
            Assert.Equal(2, finallyRuns);
        }

        [Fact]
        public void LauncherAndPrefsFilesLiveInTheirOwnFoldersUnderAppData()
        {
            Assert.NotNull(TestEnvironment.DataHome);
            // Both getters create the file's folder and return the full file path.
            var communication = Helpers.GetAndEnsurePathToLauncherCommincationFile("x3ini");
            var prefs = Helpers.GetAndEnsurePathToPrefsFile("MindstormsEV3.ini");

            Assert.Equal(Path.Combine(Helpers.LocalAppDataDirectory, "internal", "x3ini"), communication);
            Assert.Equal(Path.Combine(Helpers.LocalAppDataDirectory, "prefs", "MindstormsEV3.ini"), prefs);
            Assert.True(Directory.Exists(Path.GetDirectoryName(communication)));
            Assert.True(Directory.Exists(Path.GetDirectoryName(prefs)));
            // LocalAppDataDirectory lies under TestEnvironment.DataHome in this run, so these
            // tests write only inside it.
            Assert.StartsWith(TestEnvironment.DataHome, communication);
        }
    }
}
