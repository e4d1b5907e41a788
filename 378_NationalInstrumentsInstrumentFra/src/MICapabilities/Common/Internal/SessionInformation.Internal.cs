using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Miscellaneous details about the session.
    /// </summary>
    internal class SessionInformation
    {
        /// <summary>The newest session information format that is supported.</summary>
        public const int CurrentFormatVersion = 2;

        /// <summary>Session information identifies the version of its format.</summary>
        public const string FormatVersionProperty = "formatVersion";

        /// <summary>Session information describes the types of sessions of the device.</summary>
        public const string SessionsProperty = "sessions";

        /// <summary>Session information lists the channels reserved by driver sessions, if applicable.</summary>
        public const string ChannelsProperty = "channels";

        /// <summary>
        /// Intended for use when allocating the buffer to receive an IviErrorMessage.
        /// </summary>
        public const int IviErrorMessageMaximumBufferSize = 256;

        /// <summary>
        /// Session information includes the oldest format supported, such that forward-compatibility can
        /// be determined.
        /// </summary>
        public const string OldestCompatibleFormatVersionProperty = "oldestCompatibleFormatVersion";

        /// <summary>Session information identifies whether the session applies to all channels.</summary>
        public const string UsesAllChannelsProperty = "usesAllChannels";

        /// <summary>
        /// The character used to separate channel names within a channel list.
        /// </summary>
        public const string ChannelSeparator = ",";

        // Status returned by the driver when the supplied buffer is too small for the session information.
        public const int InsufficientBufferSizeErrorCode = -1074134954;

        // -10001 in hexadecimal form is FFFFD8EF
        public const int SfpSessionPriority = -10001;

        /// <summary>
        /// Keys read from a single session object, not from the top-level session information.
        /// </summary>
        private const string AutoCloseBehaviorProperty = "autoCloseBehavior";
        private const string ProcessIDProperty = "processID";
        private const string SessionPriorityProperty = "priority";

        /// <summary>
        /// The formatVersion values understood by TokenForFormatVersion; any other value throws.
        /// </summary>
        private const uint DCPower17Dot6Format = 1;
        private const uint InstrumentStudio2018Format = 2;

        public SessionInformation(string sessionInformation, uint formatVersion)
        {
            IJsonParser parser = new JsonParser(sessionInformation);
            ChannelNumbers = parser.TryGetValueForKeyOrDefault(ChannelsProperty,
                new List<string>());
            UsesAllChannels = parser.TryGetValueForKeyOrDefault(UsesAllChannelsProperty, false);
            // Missing keys fall back to defaults, so an absent processID reads as 0 and an absent
            // priority as 0.
            ProcessId = parser.TryGetValueForKeyOrDefault(ProcessIDProperty, 0U);
            SessionPriority = parser.TryGetValueForKeyOrDefault(SessionPriorityProperty, 0);
            AutoCloseBehavior autoCloseBehavior;
            // Parsing ignores case; an unknown or missing value becomes None, which still counts
            // as monitorable.
            if (!Enum.TryParse(parser.TryGetValueForKeyOrDefault<string>(AutoCloseBehaviorProperty,
                Common.Internal.AutoCloseBehavior.None.ToString()), true, out autoCloseBehavior))
                autoCloseBehavior = Common.Internal.AutoCloseBehavior.None;
            AutoCloseBehavior = autoCloseBehavior;

            // Unlike the other fields, the token key is required; GetValueForKey is used, so a
            // missing token fails here rather than defaulting.
            UserDefinedToken = TokenForFormatVersion(parser, formatVersion);
        }

        public IEnumerable<string> ChannelNumbers { get; }
        public bool UsesAllChannels { get; }
        public AutoCloseBehavior AutoCloseBehavior { get; }
        public UserDefinedToken UserDefinedToken { get; }
        public uint ProcessId { get; }
        public int SessionPriority { get; }

        /// <summary>
        /// Version 1 stores one unsigned token under "userDefinedToken"; version 2 stores a list
        /// under "tokens" and only the first entry is used.
        /// </summary>
        private static UserDefinedToken TokenForFormatVersion(IJsonParser sessionInformationParser,
            uint formatVersion)
        {
            string key = string.Empty;
            Func<string, int> tokenValue = null;

            switch (formatVersion)
            {
                case DCPower17Dot6Format:
                    key = "userDefinedToken";
                    // The unsigned token is cast to int before decoding; only the low 11 bits are
                    // read by UserDefinedToken.
                    tokenValue = k => (int)sessionInformationParser.GetValueForKey<uint>(k);
                    break;

                case InstrumentStudio2018Format:
                    key = "tokens";
                    // An empty "tokens" list throws on index 0.
                    tokenValue = k => (int)sessionInformationParser.GetValueForKey<List<uint>>(k)[0];
                    break;

                default:
                    throw new ArgumentException(string.Format("Unsupported SessionInfo formatVersion: '{0}'",
                        formatVersion), FormatVersionProperty);
            }

            // The lambda defers the read until the key is chosen, so an unsupported version throws
            // before any parse.
            return new UserDefinedToken(tokenValue(key));
        }
    }
}
