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
