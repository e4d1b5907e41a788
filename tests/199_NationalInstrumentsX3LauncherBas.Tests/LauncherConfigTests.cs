/*
 * Runs the launcher host as a separate process against a throwaway install and checks the
 * name=value lines it prints. The constructor builds the install by copying every top-level .dll
 * and .exe from the test assembly's output folder, plus Resources/urls.xml, into a fresh temp
 * root. It also points the prefs location at a fresh temp data folder. Each test then changes that
 * layout (ini files, urls.xml, an edition marker, default-config files) before calling Launch.
 * Launch parses the child's standard output into a dictionary and requires exit code 0. Dispose
 * deletes the whole temp tree, so no test sees another's files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.X3.LauncherBase.Tests
{
    /// <summary>
    /// Each test lays out an install in a temp folder (the build output: the assemblies and Resources/urls.xml), writes
    /// the ini the way 272's LauncherStarter does, starts <see cref="LauncherHost"/> from there and reads back what 199's
    /// ConfigTokens, ConfigUrls and ConfigItems make of it. App data is a temp folder too (Mono reads XDG_DATA_HOME).
    /// </summary>
    public class LauncherConfigTests : IDisposable
    {
        private const string LocalePlaceholder = "{A5AB126C-0B07-4948-900B-F2316D01D34D-mappedLocale}";

        /// <summary>
        /// Unique for each test-class instance, so runs never share files; the install root and the
        /// data home both live under it, so a single recursive delete clears both.
        /// </summary>
        private readonly string _temp = Path.Combine(Path.GetTempPath(), "x3launcherbase-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _root;
        private readonly string _host;

        public LauncherConfigTests()
        {
            _root = Path.Combine(_temp, "install");
            var dataHome = Path.Combine(_temp, "data");
            Directory.CreateDirectory(Path.Combine(_root, "Resources"));
            Directory.CreateDirectory(dataHome);
            // This sets a process-wide variable, which the child inherits.
            // Helpers.GetAndEnsurePathToPrefsFile in this process and the launched host therefore
            // resolve the same prefs folder, which is why the second test can compare its path
            // with the child's IniFilePath.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);

            // CodeBase is a file URI; LocalPath turns it into the plain path of the host
            // executable, whose folder is the build output that gets copied.
            _host = new Uri(typeof(LauncherHost).Assembly.CodeBase).LocalPath;
            var output = Path.GetDirectoryName(_host);
            foreach (var file in Directory.GetFiles(output))
            {
                if (file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(file, Path.Combine(_root, Path.GetFileName(file)));
                }
            }
            // The loop above copies only .dll and .exe files from the top folder, so the shipped
            // urls.xml under Resources is copied on its own.
            File.Copy(Path.Combine(output, "Resources", "urls.xml"), Path.Combine(_root, "Resources", "urls.xml"));
        }

        public void Dispose()
        {
            Directory.Delete(_temp, true);
        }

        [Fact]
        public void FirstLaunchKeepsTheDefaultTokensAndTakesTheLaunchProblemPageFromTheShippedUrls()
        {
            // No ini exists in prefs or beside the exe, so IniFilePath is null and every token
            // keeps its default.
            var read = Launch();

            Assert.Equal("null", read["IniFilePath"]);
            Assert.Equal("en-US", read["tokens.DefaultLanguageString"]);
            Assert.Equal("-1", read["tokens.SecondsToGiveSilverlightToLaunch"]);
            Assert.Equal("null", read["tokens.SocketServerPortOverride"]);
            Assert.Equal("False", read["tokens.DisableGetDeviceInfo"]);
            Assert.Equal("False", read["IsEducation"]);

            // The shipped urls.xml maps the default language en-US to en-us, and LaunchProblemURL
            // is built from that locale.
            Assert.Equal("en-us", read["urls.MappedLocale"]);
            Assert.Equal("http://LEGO.com/en-us", read["urls.LaunchProblemURL"]);
            // The host calls SetLanguageString("fr") after the URLs have already been read; that
            // late change is expected to fail with InvalidOperationException.
            Assert.Equal("!InvalidOperationException", read["urls.LateLanguage"]);
        }

        [Fact]
        public void TokensFromThePrefsIniPickTheLanguageOfTheUrlsAndOfTheEditionsDefaultConfig()
        {
            var prefsIni = Helpers.GetAndEnsurePathToPrefsFile(LauncherHelpers.IniFileName);
            // Tokens are XML attributes of a single Tokens element, with quoted values, even
            // though the file is named as an ini.
            WriteIni(prefsIni, "SocketServerPortOverride=\"5123\"\r\nWebServerPortOverride=\"5124\"\r\nSecondsToGiveSilverlightToLaunch=\"30\"\r\nDisableGetDeviceInfo=\"True\"\r\nDefaultLanguageString=\"de\"\r\n");
            File.WriteAllText(Path.Combine(_root, "Resources", "urls.xml"),
                "<UrlInfo><Urls><Url Key=\"launchproblem\" Value=\"http://help.test/" + LocalePlaceholder + "/launch\" /></Urls>"
                + "<LocaleMappings><LocaleMapping Key=\"de\" Value=\"de-de\" /></LocaleMappings></UrlInfo>");
            // An education.rsc file under Resources/Engine, even an empty one, makes IsEducation
            // True. ConfigItems then reads Education.de.xml rather than Retail.de.xml, as the item
            // URL asserted below shows.
            Directory.CreateDirectory(Path.Combine(_root, "Resources", "Engine"));
            File.WriteAllText(Path.Combine(_root, "Resources", "Engine", "education.rsc"), string.Empty);
            WriteDefaultConfig("Education.de.xml", "http://help.test/education");
            WriteDefaultConfig("Retail.de.xml", "http://help.test/retail");

            var read = Launch();

            Assert.Equal(prefsIni, read["IniFilePath"]);
            Assert.Equal("5123", read["tokens.SocketServerPortOverride"]);
            Assert.Equal("5124", read["tokens.WebServerPortOverride"]);
            Assert.Equal("30", read["tokens.SecondsToGiveSilverlightToLaunch"]);
            Assert.Equal("True", read["tokens.DisableGetDeviceInfo"]);
            // A token the file does not set stays null rather than taking a value.
            Assert.Equal("null", read["tokens.BrickServerServicePortOverride"]);

            Assert.Equal("de-de", read["urls.MappedLocale"]);
            Assert.Equal("http://help.test/de-de/launch", read["urls.LaunchProblemURL"]);

            Assert.Equal("True", read["IsEducation"]);
            Assert.Equal("http://help.test/education", read["items.LaunchProblemURL"]);
        }

        [Fact]
        public void AnIniBesideTheExeWinsOverTheOneTheLauncherWritesToPrefs()
        {
            // Both locations hold an ini with different languages, so the reported path and the
            // fr-fr mapping show which file was read.
            WriteIni(Helpers.GetAndEnsurePathToPrefsFile(LauncherHelpers.IniFileName), "DefaultLanguageString=\"de\"\r\n");
            var rootIni = Path.Combine(_root, LauncherHelpers.IniFileName);
            WriteIni(rootIni, "DefaultLanguageString=\"fr\"\r\n");

            var read = Launch();

            Assert.Equal(rootIni, read["IniFilePath"]);
            Assert.Equal("fr", read["tokens.DefaultLanguageString"]);
            Assert.Equal("fr-fr", read["urls.MappedLocale"]);
        }

        [Fact]
        public void MissingFilesThrowOnceAndThenLeaveThePagesUnset()
        {
            // Without urls.xml, and with no DefaultConfig folder ever created in this test, both
            // readers fail. The first read raises the exception; the second read returns null
            // instead of throwing again.
            File.Delete(Path.Combine(_root, "Resources", "urls.xml"));

            var read = Launch();

            Assert.Equal("!FileNotFoundException", read["urls.LaunchProblemURL"]);
            Assert.Equal("null", read["urls.LaunchProblemURL.again"]);
            Assert.Equal("!DirectoryNotFoundException", read["items.LaunchProblemURL"]);
            Assert.Equal("null", read["items.LaunchProblemURL.again"]);
        }

        /// <summary>The Tokens document in the form LauncherStarter writes it.</summary>
        private static void WriteIni(string path, string attributes)
        {
            // The attributes text is placed between "<Tokens\r\n" and "/>", forming one
            // self-closing element.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\n" + attributes + "/>");
        }

        private void WriteDefaultConfig(string fileName, string launchProblem)
        {
            var directory = Path.Combine(_root, "Resources", "DefaultConfig");
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, fileName),
                "<config><app-specifics><launchProblem>" + launchProblem + "</launchProblem></app-specifics></config>");
        }

        private Dictionary<string, string> Launch()
        {
            // The copied host has the same file name as the built one but sits in the install
            // root, so it resolves its resources from there.
            var exe = Path.Combine(_root, Path.GetFileName(_host));
            // Mono cannot start a managed exe directly. On Mono the current runtime executable is
            // started with the quoted exe path as its argument; elsewhere the exe is started
            // directly with no arguments.
            var onMono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(onMono ? Process.GetCurrentProcess().MainModule.FileName : exe, onMono ? "\"" + exe + "\"" : string.Empty)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            var read = new Dictionary<string, string>();
            using (var process = Process.Start(start))
            {
                string line;
                // Output is read to the end before WaitForExit, so the child can never block on a
                // full output pipe while this process waits.
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    // Only the first '=' splits the line, so a value may itself contain '='. A
                    // repeated name keeps its last value.
                    var equals = line.IndexOf('=');
                    read[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            return read;
        }
    }
}
