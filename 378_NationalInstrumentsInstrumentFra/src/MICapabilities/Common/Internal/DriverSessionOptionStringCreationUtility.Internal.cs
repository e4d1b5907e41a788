using System;
using System.Text.RegularExpressions;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>Utility to create option strings passed to the driver to identify appropriate driver session.</summary>
    internal sealed class DriverSessionOptionStringCreationUtility
    {
        /// <summary>
        /// The driver closes a session carrying this setup when any process ends it; Token0 carries
        /// the encoded UserDefinedToken so the session can later be matched to its creator through
        /// the session information.
        /// </summary>
        private const string StandaloneSessionOptionString =
            "DriverSetup=AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";
        /// <summary>
        /// Positional index 2 is the channel list, so the format arguments stay in the same order
        /// as the channel-less form.
        /// </summary>
        private const string StandaloneSessionOptionStringWithChannel =
            "DriverSetup=Channels:{2};AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";
        private const string DebugOptionString = "DriverSetup=DebugSession:1";
        private const string SimulatedSessionOptionString = "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}";
        private const string SimulatedSessionOptionStringWithMemorySize =
            "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}; MemorySize:{2}";
        private const string SimulatedSessionOptionStringWithChannel =
            "Simulate=1, DriverSetup=Model:{0}; Channels:{1}; BoardType:{2}";
        private const string RegexSearchPatternForBoardTypeAndModelName =
            "(?<BoardType>[a-zA-Z]*?)-(?<ModelNumber>[a-zA-Z0-9 ()-]*)";

        /// <summary>Gets the Session option string to create the driver session.</summary>
        public static string GetOptionStringForStandaloneSession(int sessionIdentifier)
        {
            // Format 1 and low priority are encoded with the identifier; identifiers above 63 lose
            // their high bits in the 6-bit field.
            var uniqueSessionToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            return string.Format(StandaloneSessionOptionString, SessionInformation.SfpSessionPriority, uniqueSessionToken.EncodedValue);
        }

        /// <summary>Gets the Session option string to create the driver session for the given channel.</summary>
        public static string GetOptionStringForStandaloneSessionWithChannel(string channels, int sessionIdentifier)
        {
            var uniqueSessionToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            return string.Format(StandaloneSessionOptionStringWithChannel, SessionInformation.SfpSessionPriority, uniqueSessionToken.EncodedValue, channels);
        }

        /// <summary>Gets the Session option string to create the driver debug session with high priority.</summary>
        public static string GetOptionStringForDebugSession()
        {
            // Carries no token, so IsSessionReservedByCurrentTask cannot match a session opened
            // with this string.
            return DebugOptionString;
        }

        /// <summary>Gets the Session option string to create the driver simulation session.</summary>
        public static string GetOptionStringForSimulatedSession(string deviceModel)
        {
            // Both values are null when the model does not match the pattern, and string.Format
            // then writes empty text for them.
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(SimulatedSessionOptionString, deviceModelNumber, boardType);
        }

        /// <summary>Gets the Session option string to create the driver simulation session.</summary>
        public static string GetOptionStringForSimulatedSessionWithMemorySize(string deviceModel, uint memorySize)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(SimulatedSessionOptionStringWithMemorySize, deviceModelNumber, boardType, memorySize);
        }

        /// <summary>Gets the Session option string to create the driver simulation session for the given channel.</summary>
        public static string GetOptionStringForSimulatedSessionWithChannel(string deviceModel, string channel)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            // Argument order differs from the template order: channel is placeholder 1 and board
            // type placeholder 2.
            return string.Format(SimulatedSessionOptionStringWithChannel, deviceModelNumber, channel, boardType);
        }

        /// <summary>
        /// Splits "PXIe-1095" into board type "PXIe" and model number "1095"; the lazy board type
        /// group stops at the first hyphen.
        /// </summary>
        private static void GetDeviceModelAndBoardType(string deviceModel, out string deviceModelNumber, out string boardType)
        {
            // Get the board type and device model number.  
            // For a device model such as PXIe-1095, the board type is PXIe.
            var regularExp = new Regex(RegexSearchPatternForBoardTypeAndModelName);
            // Match is not anchored, so text before the board type is skipped; a null model throws
            // from Regex.Match.
            var regexMatch = regularExp.Match(deviceModel);
            if (regexMatch.Success)
            {
                var groups = regexMatch.Groups;
                deviceModelNumber = groups["ModelNumber"].ToString().Trim();
                boardType = groups["BoardType"].ToString().Trim();
            }
            else
            {
                // This situation should not occur. All we can do is specify
                // null model name and board type.
                deviceModelNumber = null;
                boardType = null;
            }
        }
    }
}
