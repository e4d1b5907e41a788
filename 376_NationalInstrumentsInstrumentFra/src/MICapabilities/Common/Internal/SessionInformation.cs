/*
 * Reads one session entry of the driver's session-information JSON into read-only properties.
 * Missing keys fall back to defaults: no channels, usesAllChannels false, process ID 0, priority 0
 * and AutoCloseBehavior.None. The user-defined token is read from a key that depends on the format
 * version passed in, and the int it yields is decoded by UserDefinedToken.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal class SessionInformation
    {
        public const int CurrentFormatVersion = 2;
        public const string FormatVersionProperty = "formatVersion";
        public const string SessionsProperty = "sessions";
        public const string ChannelsProperty = "channels";

        public const int IviErrorMessageMaximumBufferSize = 256;

        public const string OldestCompatibleFormatVersionProperty = "oldestCompatibleFormatVersion";
        public const string UsesAllChannelsProperty = "usesAllChannels";
        public const string ChannelSeparator = ",";

        public const int InsufficientBufferSizeErrorCode = -1074134954;

        /// <summary>
        /// This is also the priority written into the standalone option strings, and
        /// SessionInformationUtility treats only reported priorities above it as high priority.
        /// </summary>
        public const int SfpSessionPriority = -10001;

        private const string AutoCloseBehaviorProperty = "autoCloseBehavior";
        private const string ProcessIDProperty = "processID";
        private const string SessionPriorityProperty = "priority";

        // 17.6 format
        private const uint DCPower17Dot6Format = 1;

        // 18.0 format
        private const uint InstrumentStudio2018Format = 2;

        public SessionInformation(string sessionInformation, uint formatVersion)
        {
            var parser = new JsonParser(sessionInformation);

            ChannelNumbers = parser.TryGetValueForKeyOrDefault(ChannelsProperty, new List<string>());
            UsesAllChannels = parser.TryGetValueForKeyOrDefault(UsesAllChannelsProperty, false);
            ProcessId = parser.TryGetValueForKeyOrDefault(ProcessIDProperty, (uint)0);
            this.SessionPriority = parser.TryGetValueForKeyOrDefault(SessionPriorityProperty, 0);

            AutoCloseBehavior autoCloseBehavior;
            // Parsing ignores case, so "never" and "Never" both match; text that Enum.TryParse
            // rejects falls back to None instead of throwing.
            if (!Enum.TryParse(parser.TryGetValueForKeyOrDefault(AutoCloseBehaviorProperty, AutoCloseBehavior.None.ToString()), true, out autoCloseBehavior))
            {
                autoCloseBehavior = AutoCloseBehavior.None;
            }

            this.AutoCloseBehavior = autoCloseBehavior;

            this.UserDefinedToken = TokenForFormatVersion(parser, formatVersion);
        }

        public IEnumerable<string> ChannelNumbers { get; }

        public bool UsesAllChannels { get; }

        public AutoCloseBehavior AutoCloseBehavior { get; }

        public UserDefinedToken UserDefinedToken { get; }

        public uint ProcessId { get; }

        public int SessionPriority { get; }

        /// <summary>
        /// Format 1 stores the token as a single unsigned number under userDefinedToken, while
        /// format 2 stores an array under tokens and only its first element is used. The switch
        /// only picks the key and the reader, and both run once after it.
        /// </summary>
        private static UserDefinedToken TokenForFormatVersion(IJsonParser sessionInformationParser, uint formatVersion)
        {
            var key = string.Empty;
            Func<string, int> getValue = null;

            switch (formatVersion)
            {
                case DCPower17Dot6Format:
                    key = "userDefinedToken";
                    getValue = (string tokenKey) => (int)sessionInformationParser.GetValueForKey<uint>(tokenKey);
                    break;
                case CurrentFormatVersion:
                    key = "tokens";
                    getValue = (string tokenArrayKey) => (int)sessionInformationParser.GetValueForKey<List<uint>>(tokenArrayKey)[0];
                    break;
                default:
                    // Any other version, including 0, ends here with an ArgumentException naming
                    // formatVersion.
                    throw new ArgumentException(string.Format("Unsupported SessionInfo formatVersion: '{0}'", formatVersion), FormatVersionProperty);
            }

            return new UserDefinedToken(getValue(key));
        }
    }
}
