/*
 * Each public method fills a message with a fixed key, unique id, frequency and size, then passes
 * it with its values to Log, which writes one trace line built from them. Nothing is kept between
 * calls, so the methods can be called in any order and from any caller.
 */
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Ceip
{
    /// <summary>
    /// The dialogs' usage messages. The usage-statistics service they went to is not in the tree: each message is
    /// written to the trace listeners, as "CEIP &lt;key&gt;/&lt;uid&gt; [frequency, size]: values".
    /// </summary>
    internal static class CeipLogging
    {
        public static void LogManageFeedsDialogOpened()
        {
            // Carries no values, so the text after the colon is empty.
            Log(new CeipMessage("RemoteConfiguration.Feeds", "ManageFeedsDialogOpened", LogMessageFrequency.LowFrequency, LogMessageSize.Small));
        }

        public static void LogFeedAccessibilityCheck(string targetAccessibility, string hostRepositoryAccessibility, string hostProxyAccessibility, string possibleSources)
        {
            // The four accessibility strings are written in the order given, separated by "; ".
            Log(new CeipMessage("RemoteConfiguration.Install", "FeedAccessibilityCheck", LogMessageFrequency.MediumFrequency, LogMessageSize.Small),
                targetAccessibility, hostRepositoryAccessibility, hostProxyAccessibility, possibleSources);
        }

        public static void LogFailedInstallOperation(string systemImageTitle, string systemImageVersion, int errorCode, string details)
        {
            // The error code is written with the invariant culture, so the trace text does not
            // change with the user's locale.
            Log(new CeipMessage("RemoteConfiguration.Install", "InstallFailed", LogMessageFrequency.LowFrequency, LogMessageSize.Medium),
                systemImageTitle, systemImageVersion, errorCode.ToString(CultureInfo.InvariantCulture), details);
        }

        public static void LogFormatOperation(string systemImageTitle, string systemImageVersion, string productName, NetworkInterfaceSettings networkSettings, int statusCode, string errorMessage)
        {
            // networkSettings is read with ToString before Log runs, so a null value throws and
            // nothing is written.
            Log(new CeipMessage("RemoteConfiguration.Format", "Format", LogMessageFrequency.LowFrequency, LogMessageSize.Medium),
                systemImageTitle, systemImageVersion, productName, networkSettings.ToString(), statusCode.ToString(CultureInfo.InvariantCulture), errorMessage);
        }

        private static void Log(ICeipMessage message, params string[] values)
        {
            // For example, LogFailedInstallOperation("Image", "2.0", 5, "x") writes "CEIP
            // RemoteConfiguration.Install/InstallFailed [LowFrequency, Medium]: Image; 2.0; 5; x";
            // the enums are written by name, and a null value becomes an empty item between the
            // separators.
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "CEIP {0}/{1} [{2}, {3}]: {4}",
                message.Key, message.KeyUid, message.MessageFrequency, message.MessageSize, string.Join("; ", values)));
        }

        /// <summary>
        /// An immutable holder of the four values that Log reads; it is created fresh for every
        /// message.
        /// </summary>
        private sealed class CeipMessage : ICeipMessage
        {
            public CeipMessage(string key, string keyUid, LogMessageFrequency frequency, LogMessageSize size)
            {
                Key = key;
                KeyUid = keyUid;
                MessageFrequency = frequency;
                MessageSize = size;
            }

            public string Key { get; }

            public string KeyUid { get; }

            public LogMessageFrequency MessageFrequency { get; }

            public LogMessageSize MessageSize { get; }
        }
    }
}
