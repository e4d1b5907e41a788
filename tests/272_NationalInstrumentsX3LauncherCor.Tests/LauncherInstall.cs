using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.X3.LauncherCore.Tests
{
    /// <summary>
    /// Test helper: an install in a temp folder (the build output: the assemblies and Resources/urls.xml) and a temp
    /// app data folder (Mono reads XDG_DATA_HOME); <see cref="Launch"/> starts <see cref="LauncherCoreHost"/> there.
    /// </summary>
    public abstract class LauncherInstall : IDisposable
    {
        private readonly string _temp = Path.Combine(Path.GetTempPath(), "x3launchercore-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _host;

        protected LauncherInstall()
        {
            Root = Path.Combine(_temp, "install");
            Directory.CreateDirectory(Path.Combine(Root, "Resources"));
            _host = new Uri(typeof(LauncherCoreHost).Assembly.CodeBase).LocalPath;
            var output = Path.GetDirectoryName(_host);
            foreach (var file in Directory.GetFiles(output))
            {
                if (file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(file, Path.Combine(Root, Path.GetFileName(file)));
                }
            }
            File.Copy(Path.Combine(output, "Resources", "urls.xml"), Path.Combine(Root, "Resources", "urls.xml"));
            DataHome = "data";
        }

        protected string Root { get; }

        /// <summary>The app data folder of the next runs, by name under the temp folder.</summary>
        protected string DataHome { get; set; }

        public void Dispose()
        {
            Directory.Delete(_temp, true);
        }

        /// <summary>A path under the app data folder's LEGO/MINDSTORMS EV3 (Helpers.LocalAppDataDirectory).</summary>
        protected string AppData(params string[] parts)
        {
            var path = Path.Combine(_temp, DataHome, "LEGO", "MINDSTORMS EV3");
            foreach (var part in parts)
            {
                path = Path.Combine(path, part);
            }
            return path;
        }

        protected static string LauncherFile(string name)
        {
            return name + "_40566762-4CB3-4726-AC48-40723862C499";
        }

        protected Dictionary<string, string> Launch(int expectedExitCode, params string[] args)
        {
            var exe = Path.Combine(Root, Path.GetFileName(_host));
            var onMono = Type.GetType("Mono.Runtime") != null;
            var arguments = "\"" + string.Join("\" \"", args) + "\"";
            var start = new ProcessStartInfo(onMono ? Process.GetCurrentProcess().MainModule.FileName : exe, onMono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            Directory.CreateDirectory(Path.Combine(_temp, DataHome));
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(_temp, DataHome);
            var read = new Dictionary<string, string>();
            using (var process = Process.Start(start))
            {
                string line;
                string name = null;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    var equals = line.IndexOf('=');
                    if (equals < 0)
                    {
                        read[name] += "\n" + line;
                        continue;
                    }
                    name = line.Substring(0, equals);
                    read[name] = line.Substring(equals + 1);
                }
                process.WaitForExit();
                if (expectedExitCode >= 0)
                {
                    Assert.Equal(expectedExitCode, process.ExitCode);
                }
            }
            return read;
        }

        /// <summary>
        /// Reads the launcher's ini copy and then its config, in that order, with the reader the app uses (158's
        /// ConfigTokensUtility), as the app's ConfigTokens (088) does.
        /// </summary>
        protected AppTokens ReadLikeTheApp()
        {
            var tokens = new AppTokens();
            foreach (var name in new[] { "x3ini", "x3config" })
            {
                using (var stream = File.OpenRead(AppData("internal", LauncherFile(name))))
                {
                    ConfigTokensUtility.GetPropertiesFromStream(tokens, stream);
                }
            }
            return tokens;
        }

        /// <summary>The tokens the app takes from the launcher's files, named and typed as in its ConfigTokens.</summary>
        public class AppTokens
        {
            public string SocketServerPort { get; set; }
            public Guid SocketServerSharedSecret { get; set; }
            public string WebServerPort { get; set; }
            public string RootDirectoryAbsolutePath { get; set; }
            public bool InstallationLocationIsCaseSensitive { get; set; }
            public string CrashReportPath { get; set; }
            public string DefaultLanguageString { get; set; }
        }
    }
}
