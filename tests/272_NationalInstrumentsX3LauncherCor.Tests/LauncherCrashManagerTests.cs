/*
 * Drives the launcher's crash manager through separate runs of the host process and reads the
 * name=value lines each run prints. Every run uses the same install and app data folder unless
 * DataHome changes it. One run leaves logs or a crash log behind, and the next run's start turns
 * them into an archive or a report path, so the order of Launch calls carries each scenario. Exit
 * code 3 is expected where the host's UI invoke ends the process; -1 skips the check for start
 * runs, whose ending is not fixed.
 */
using System.IO;
using Xunit;

namespace NationalInstruments.X3.LauncherCore.Tests
{
    /// <summary>
    /// Crash logs and reports across runs, the app's shutdown requests, load completion and the launch-problem text.
    /// </summary>
    public class LauncherCrashManagerTests : LauncherInstall
    {
        /// <summary>
        /// The fixed name under logs where a crash's text is written; tests read it right after the
        /// crashing run.
        /// </summary>
        private const string LastCrashLog = "ev3-last-crash-wpf-6F3DD012-9F27-4EDC-912A-5281BED36611.log";

        [Fact]
        public void ACrashIsLoggedAndTheNextStartReportsItToTheApp()
        {
            // The crash reaches the UI invoke, which prints ui=invoke and exits with 3.
            var crashed = Launch(3, "crash-other", "boom-other");

            Assert.Equal("True", crashed["shutdown"]);
            Assert.Equal("invoke", crashed["ui"]);
            Assert.Contains("boom-other", File.ReadAllText(AppData("logs", LastCrashLog)));

            // A start run takes the crash log left above and turns it into a report under
            // crashreports.
            var next = Launch(-1, "start");

            var report = next["crashReportPath"];
            Assert.Equal(AppData("crashreports"), Path.GetDirectoryName(report));
            var reportText = File.ReadAllText(report);
            Assert.Contains("ev3-crash-wpf-", reportText);
            Assert.Contains("boom-other", reportText);
            Assert.Contains("ev3-log-sl-", reportText);
            // After the start only one archived crash log is in logs.
            Assert.Single(Directory.GetFiles(AppData("logs"), "ev3-crash-wpf-*.log"));
            // The printed path is the same one written into the files the app reads.
            Assert.Equal(report, ReadLikeTheApp().CrashReportPath);
        }

        [Fact]
        public void PlainLogsAreArchivedWithoutAReportWhileTheBadRunMarkerAloneMakesAnEmptyOne()
        {
            // The first run leaves a plain log and the second archives it. With no crash log or
            // marker present, the second reports null.
            Launch(0, "none");
            var second = Launch(0, "none");

            Assert.Equal("null", second["crashReportPath"]);
            Assert.Single(Directory.GetFiles(AppData("logs"), "ev3-log-sl-*.log"));

            // Logs are emptied so the marker alone decides the third run.
            Directory.Delete(AppData("logs"), true);
            Directory.CreateDirectory(AppData("logs"));
            var marker = AppData("logs", "ev3-last-run-bad-6F3DD012-9F27-4EDC-912A-5281BED36611.log");
            File.WriteAllText(marker, "bad");

            var third = Launch(0, "none");

            // The marker yields a report file with empty text, and the marker itself is removed.
            Assert.Equal(string.Empty, File.ReadAllText(third["crashReportPath"]));
            Assert.False(File.Exists(marker));
        }

        [Fact]
        public void ShutdownRequestsCrashOrKillTheAppOnlyWhenTheyAskTo()
        {
            // Each case has its own data folder, so one run's crash log cannot leak into a later
            // assertion.
            DataHome = "none";
            var none = Launch(0, "none");
            Assert.Equal("False", none["shutdown"]);

            DataHome = "kill";
            var kill = Launch(3, "kill");
            Assert.Equal("invoke", kill["ui"]);
            // A kill goes through the UI invoke but leaves no crash log, unlike the crash cases.
            Assert.False(File.Exists(AppData("logs", LastCrashLog)));

            DataHome = "crash-ui";
            var crash = Launch(3, "crash-ui", "boom-ui");
            Assert.Equal("True", crash["shutdown"]);
            Assert.Contains("boom-ui", File.ReadAllText(AppData("logs", LastCrashLog)));
        }

        [Fact]
        public void ASuccessfulLoadRunsTheLoadCompleteActionOnce()
        {
            var read = Launch(0, "loaded");

            // LoadComplete(true) is called twice in the run; a count of 1 shows the action runs
            // only once.
            Assert.Equal("1", read["loadCompleteRuns"]);
            Assert.False(read.ContainsKey("kill"));
        }

        [Fact]
        public void LaunchProblemTextComesFromTheInstalledLocaleAndItsHelpPage()
        {
            // With no locale folder installed, the title and help page are the defaults.
            var english = Launch(0, "none");
            Assert.Equal("LEGO MINDSTORMS EV3 Launch Problem", english["launchFailure.Title"]);
            Assert.Equal("http://LEGO.com/en-us", english["launchFailure.Webpage"]);

            var locale = Path.Combine(Root, "Resources", "LauncherLocalization", "de");
            Directory.CreateDirectory(locale);
            File.WriteAllText(Path.Combine(locale, "strings.xml"),
                "<root><data name=\"LaunchProblemExplanation\"><value>Startproblem</value></data>"
                + "<data name=\"LaunchProblemDialogTitle\"><value>Problem beim Start</value></data></root>");
            // The URL's mapped-locale placeholder is replaced through the LocaleMapping, so "de"
            // becomes "de-de" in the expected webpage.
            File.WriteAllText(Path.Combine(Root, "Resources", "urls.xml"),
                "<UrlInfo><Urls><Url Key=\"launchproblem\" Value=\"http://help.test/{A5AB126C-0B07-4948-900B-F2316D01D34D-mappedLocale}/launch\" /></Urls>"
                + "<LocaleMappings><LocaleMapping Key=\"de\" Value=\"de-de\" /></LocaleMappings></UrlInfo>");
            DataHome = "german";

            var german = Launch(0, "none");

            Assert.Equal("Startproblem", german["launchFailure.Message"]);
            Assert.Equal("Problem beim Start", german["launchFailure.Title"]);
            // strings.xml gives no button text, so the button stays "OK".
            Assert.Equal("OK", german["launchFailure.Button"]);
            Assert.Equal("http://help.test/de-de/launch", german["launchFailure.Webpage"]);
        }
    }
}
