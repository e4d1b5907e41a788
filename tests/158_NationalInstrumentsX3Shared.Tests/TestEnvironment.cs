using System;
using System.IO;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Shared.Tests
{
    /// <summary>
    /// Points the app data directory at a fresh temp folder (Mono reads XDG_DATA_HOME) and starts the
    /// product log once, before any test touches the shared code.
    /// </summary>
    internal static class TestEnvironment
    {
        private static readonly Lazy<string> _dataHome = new Lazy<string>(() =>
        {
            var dir = Path.Combine(Path.GetTempPath(), "x3shared-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            X3Log.Initialize();
            return dir;
        });

        public static string DataHome
        {
            get { return _dataHome.Value; }
        }

        public static string ReadLog()
        {
            using (var stream = new FileStream(CrashPaths.LastDebugLogPathSilverlight, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
