using System;
using System.IO;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Helper class to assist working with log & crash data paths.
    /// </summary>
    public class CrashPaths
    {
        /// <summary>
        /// Log directory. WPF only.
        /// </summary>
        public static string LogDirectory { get; private set; }

        /// <summary>
        /// Crash report directory. WPF only - Silverlight sends logs to website
        /// </summary>
        public static string CrashReportDirectory { get; private set; }

        /// <summary>
        /// Persistent path of last crash log name for WPF.
        /// </summary>
        public const string LastCrashLogNameWPF = "ev3-last-crash-wpf-6F3DD012-9F27-4EDC-912A-5281BED36611.log";

        /// <summary>
        /// Persistent path of wpf debug log's name.
        /// </summary>
        public const string LastDebugLogNameWPF = "ev3-last-log-wpf-6F3DD012-9F27-4EDC-912A-5281BED36611.log";

        /// <summary>
        /// Persistent path of last crash log name for Silverlight.
        /// </summary>
        public const string LastCrashLogNameSilverlight = "ev3-last-crash-sl-6F3DD012-9F27-4EDC-912A-5281BED36611.log";

        /// <summary>
        /// Persistent path of debug log's name for Silverlight.
        /// </summary>
        public const string LastDebugLogNameSilverlight = "ev3-last-log-sl-6F3DD012-9F27-4EDC-912A-5281BED36611.log";

        /// <summary>
        /// Persistent path of file that indicates previous run was bad - was not terminated properly
        /// </summary>
        public const string LastRunWasBadName = "ev3-last-run-bad-6F3DD012-9F27-4EDC-912A-5281BED36611.log";

        /// <summary>
        /// Date format string for creating logs
        /// </summary>
        public const string DateFormatString = "{0:yyyy-MM-dd_hh-mm-ss-tt}";

        /// <summary>
        /// Last full-run log for WPF
        /// </summary>
        public const string CrashLogNameWPF = "ev3-crash-wpf-" + DateFormatString + ".log";

        /// <summary>
        /// Last full-run log for WPF
        /// </summary>
        public const string DebugLogNameWPF = "ev3-log-wpf-" + DateFormatString + ".log";

        /// <summary>
        /// Last full-run log for Silverlight.
        /// </summary>
        public const string CrashLogNameSilverlight = "ev3-crash-sl-" + DateFormatString + ".log";

        /// <summary>
        /// Last full-run log for Silverlight.
        /// </summary>
        public const string DebugLogNameSilverlight = "ev3-log-sl-" + DateFormatString + ".log";

        /// <summary>
        /// Crash report name
        /// </summary>
        public const string CrashReportName = "ev3-crashreport-" + DateFormatString + ".log";

        /// <summary>
        /// Persistent path to show if we crashed on our last run for WPF
        /// </summary>
        public static string LastCrashLogPathWPF { get; private set; }

        /// <summary>
        /// For WPF.
        /// </summary>
        public static string LastDebugLogPathWPF { get; private set; }

        /// <summary>
        /// Persistent path to show if we crashed on our last run for Silverlight.
        /// </summary>
        public static string LastCrashLogPathSilverlight { get; private set; }

        /// <summary>
        /// Persistent path to show last Silverlight log.
        /// </summary>
        public static string LastDebugLogPathSilverlight { get; private set; }

        /// <summary>
        /// Persistent path of file that indicates previous run was bad - was not terminated properly
        /// </summary>
        public static string LastRunWasBadPath { get; private set; }

        public static String CurrentTimeString
        {
            get
            {
                return string.Format(DateFormatString, DateTime.Now);
            }
        }

        /// <summary>
        /// Static CrashPaths constructor
        /// </summary>
        static CrashPaths()
        {
            LogDirectory = Path.Combine(Helpers.LocalAppDataDirectory, "logs");
            CrashReportDirectory = Path.Combine(Helpers.LocalAppDataDirectory, "crashreports");
            LastCrashLogPathWPF = Path.Combine(LogDirectory, LastCrashLogNameWPF);
            LastDebugLogPathWPF = Path.Combine(LogDirectory, LastDebugLogNameWPF);
            LastCrashLogPathSilverlight = Path.Combine(LogDirectory, LastCrashLogNameSilverlight);
            LastDebugLogPathSilverlight = Path.Combine(LogDirectory, LastDebugLogNameSilverlight);
            LastRunWasBadPath = Path.Combine(LogDirectory, LastRunWasBadName);
        }
    }
}
