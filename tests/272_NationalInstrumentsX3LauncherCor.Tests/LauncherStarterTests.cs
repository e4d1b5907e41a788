/*
 * Checks the config files a start run writes, reading them back with ReadLikeTheApp and as raw
 * text. Every Launch here passes -1, so only the files decide the outcome, not the exit code. The
 * cases are a first start, a crash report path under a data folder whose name has an ampersand,
 * and port and language overrides from a read-only ini beside the executable.
 */
using System;
using System.IO;
using Xunit;

namespace NationalInstruments.X3.LauncherCore.Tests
{
    /// <summary>
    /// The config files LauncherStarter writes for the app, read back as the app reads them. On Unix its constructor
    /// ends at the brick service, after these files are written, and the brick service's half-built power notifier
    /// then crashes the run: the exit code is not checked.
    /// </summary>
    public class LauncherStarterTests : LauncherInstall
    {
        /// <summary>
        /// The exact text expected for a tokens file with no tokens, compared character for
        /// character.
        /// </summary>
        private const string EmptyTokens = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\n/>";

        [Fact]
        public void FirstStartTellsTheAppFreshPortsItsSecretAndTheInstallAndLeavesAnEmptyPrefsIni()
        {
            Launch(-1, "start");

            var tokens = ReadLikeTheApp();
            // Both ports are at or above 58400 and must differ.
            Assert.True(int.Parse(tokens.SocketServerPort) >= 58400);
            Assert.True(int.Parse(tokens.WebServerPort) >= 58400);
            Assert.NotEqual(tokens.SocketServerPort, tokens.WebServerPort);
            Assert.NotEqual(Guid.Empty, tokens.SocketServerSharedSecret);
            Assert.Equal(Root, tokens.RootDirectoryAbsolutePath);
            // Case sensitivity should match whether the upper-cased root is absent, that is,
            // whether the file system tells case apart.
            Assert.Equal(!Directory.Exists(Root.ToUpperInvariant()), tokens.InstallationLocationIsCaseSensitive);
            // With no earlier run there is no report, so the path is empty rather than missing.
            Assert.Equal(string.Empty, tokens.CrashReportPath);
            Assert.Equal(Root, File.ReadAllText(AppData("internal", LauncherFile("x3rootDirectory"))));

            Assert.Equal(EmptyTokens, File.ReadAllText(AppData("prefs", "MindstormsEV3.ini")));
            Assert.Equal(EmptyTokens, File.ReadAllText(AppData("internal", LauncherFile("x3ini"))));
        }

        [Fact]
        public void ACrashReportPathWithAnAmpersandReachesTheAppAsItIs()
        {
            DataHome = "R&D";
            Directory.CreateDirectory(AppData("logs"));
            // The bad-run marker makes the start create a report in the data folder, whose path
            // then contains the ampersand.
            File.WriteAllText(AppData("logs", "ev3-last-run-bad-6F3DD012-9F27-4EDC-912A-5281BED36611.log"), "bad");

            var read = Launch(-1, "start");

            Assert.Contains("R&D", read["crashReportPath"]);
            // The app's reader must return the same string the run printed, ampersand included.
            Assert.Equal(read["crashReportPath"], ReadLikeTheApp().CrashReportPath);
        }

        [Fact]
        public void PortOverridesOfTheIniBesideTheExeGoToTheAppAsGivenThroughAWritableCopy()
        {
            var rootIni = Path.Combine(Root, "MindstormsEV3.ini");
            File.WriteAllText(rootIni, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\nSocketServerPortOverride=\"5123\"\r\nWebServerPortOverride=\"5124\"\r\nDefaultLanguageString=\"de\"\r\n/>");
            // The read-only flag shows that the launcher's own copy is still writable.
            File.SetAttributes(rootIni, FileAttributes.ReadOnly);
            Directory.CreateDirectory(AppData("prefs"));
            var prefsIni = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\nDeveloperMode=\"True\"\r\n/>";
            File.WriteAllText(AppData("prefs", "MindstormsEV3.ini"), prefsIni);

            Launch(-1, "start");

            var tokens = ReadLikeTheApp();
            Assert.Equal("5123", tokens.SocketServerPort);
            Assert.Equal("5124", tokens.WebServerPort);
            Assert.Equal("de", tokens.DefaultLanguageString);
            Assert.False(File.GetAttributes(AppData("internal", LauncherFile("x3ini"))).HasFlag(FileAttributes.ReadOnly));
            // The user's prefs ini is left as it was.
            Assert.Equal(prefsIni, File.ReadAllText(AppData("prefs", "MindstormsEV3.ini")));
            // The flag is cleared so Dispose can delete the install folder.
            File.SetAttributes(rootIni, FileAttributes.Normal);
        }
    }
}
