/*
 * Parses one session entry's JSON into its channels, all-channels flag, process ID, priority,
 * auto-close behaviour and decoded user-defined token. SessionInformationUtility creates one of
 * these for each element of the sessions array. It passes a format version that it has already
 * capped at CurrentFormatVersion. That utility also uses the public constants here for key names,
 * the channel separator, the buffer-size retry and priority checks. Missing optional keys fall
 * back to defaults, and only the token lookup depends on the format version.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Helper class that parses the session information to get all the required properties.
    /// </summary>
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
        /// Written as the Priority value in standalone option strings. DoesHighPrioritySessionExist
        /// counts a session as high priority only when its priority is greater than this value.
        /// </summary>
        public const int SfpSessionPriority = -10001;

        private const string AutoCloseBehaviorProperty = "autoCloseBehavior";
        private const string ProcessIDProperty = "processID";
        private const string SessionPriorityProperty = "priority";
        private const uint DCPower17Dot6Format = 1;
        private const uint InstrumentStudio2018Format = 2;

        public SessionInformation(string sessionInformation, uint formatVersion)
        {
            var parser = new JsonParser(sessionInformation);
            // Absent keys yield an empty channel list, false, 0 and 0 instead of failing.
            ChannelNumbers = parser.TryGetValueForKeyOrDefault(ChannelsProperty, new List<string>());
            UsesAllChannels = parser.TryGetValueForKeyOrDefault(UsesAllChannelsProperty, false);
            ProcessId = parser.TryGetValueForKeyOrDefault(ProcessIDProperty, default(uint));
            SessionPriority = parser.TryGetValueForKeyOrDefault(SessionPriorityProperty, default(int));

            AutoCloseBehavior autoCloseBehavior;
            // Matched case-insensitively, so "never" gives Never, and an unrecognised value falls
            // back to None.
            var autoCloseBehaviourString = parser.TryGetValueForKeyOrDefault(AutoCloseBehaviorProperty, AutoCloseBehavior.None.ToString());
            if (!Enum.TryParse(autoCloseBehaviourString, /*ignoreCase*/ true, out autoCloseBehavior))
            {
                autoCloseBehavior = AutoCloseBehavior.None;
            }

            AutoCloseBehavior = autoCloseBehavior;
            UserDefinedToken = TokenForFormatVersion(parser, formatVersion);
        }

        public IEnumerable<string> ChannelNumbers { get; }

        public bool UsesAllChannels { get; }

        public AutoCloseBehavior AutoCloseBehavior { get; }

        public UserDefinedToken UserDefinedToken { get; }

        public uint ProcessId { get; }

        public int SessionPriority { get; }

        /// <summary>
        /// Format 1 reads a single uint under userDefinedToken, and format 2 reads the first entry
        /// of the tokens array. Any other version throws. The value is decoded into 3 format bits,
        /// 2 priority bits and 6 identifier bits. For example, 41 (binary 101001) gives format 1,
        /// priority 1 and identifier 1.
        /// </summary>
        private static UserDefinedToken TokenForFormatVersion(IJsonParser sessionInformationParser, uint formatVersion)
        {
            var tokenKey = string.Empty;
            var valueSelector = default(Func<string, int>);

            switch (formatVersion)
            {
                case DCPower17Dot6Format:
                    tokenKey = "userDefinedToken";
                    valueSelector = key => (int)sessionInformationParser.GetValueForKey<uint>(key);
                    break;
                case InstrumentStudio2018Format:
                    tokenKey = "tokens";
                    valueSelector = key => (int)sessionInformationParser.GetValueForKey<List<uint>>(key)[0];
                    break;
                default:
                    throw new ArgumentException(string.Format("Unsupported SessionInfo formatVersion: '{0}'", formatVersion), FormatVersionProperty);
            }

            return new UserDefinedToken(valueSelector(tokenKey));
        }
    }
}
