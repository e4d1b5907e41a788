using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Error reporting: an error reported to the user leaves a mini dump of the process beside the error logs,
    /// in <see cref="PreferencesHelper.ApplicationSettingsDirectory"/>.
    /// </summary>
    public static class NIErrorReporting
    {
        /// <summary>The application whose errors are reported, as the conversion wizard's start names it.</summary>
        public static string ApplicationTitle { get; private set; }

        /// <summary>The readiness the reporting application runs at.</summary>
        public static string CodeReadiness { get; private set; }

        /// <summary>Names the application whose errors are reported (the conversion wizard's standalone start).</summary>
        public static void Initialize(string applicationTitle, string codeReadiness)
        {
            ApplicationTitle = applicationTitle;
            CodeReadiness = codeReadiness;
        }

        /// <summary>
        /// Writes a mini dump for the error <paramref name="errorId"/>. Nothing is written in tests or off Windows,
        /// and a failure to write is ignored.
        /// </summary>
        public static void GenerateDump(uint errorId, ReportedErrorType errorType, Exception exception, string message, StackTrace userStackTrace)
        {
            if (GlobalTestingState.IsInTestCode || !OSPlatformHelper.IsPlatformWindows())
            {
                return;
            }
            try
            {
                string directory = PreferencesHelper.ApplicationSettingsDirectory;
                LongPathDirectory.CreateDirectory(directory);
                string fileName = "ErrorDump_" + errorId.ToString("X8", CultureInfo.InvariantCulture) + "_" +
                    DateTime.Now.ToString("yyyy-MM-dd__HH-mm-ss", CultureInfo.InvariantCulture) + ".dmp";
                NativeMethods.MiniDumpToFile(LongPath.Combine(directory, fileName), NierHelper.GetMiniDumpType());
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
            }
        }
    }
}
