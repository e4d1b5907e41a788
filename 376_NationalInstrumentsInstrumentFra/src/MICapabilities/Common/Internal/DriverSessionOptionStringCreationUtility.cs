/*
 * Builds the DriverSetup option strings passed when opening standalone, debug and simulated driver
 * sessions. Standalone strings embed SfpSessionPriority and a UserDefinedToken encoded from format
 * 1, LowPriority and the caller's session identifier. Simulated strings split a device model into
 * board type and model number with one regex and fill them into fixed templates. All formatting
 * uses the current culture.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal sealed class DriverSessionOptionStringCreationUtility
    {
        /// <summary>
        /// Placeholders are {0} priority, {1} encoded token and, in the channel variant, {2}
        /// channels; the arguments are passed in index order, not in the order the fields appear in
        /// the text.
        /// </summary>
        private const string StandaloneSessionOptionString = "DriverSetup=AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";

        private const string StandaloneSessionOptionStringWithChannel = "DriverSetup=Channels:{2};AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";

        private const string DebugOptionString = "DriverSetup=DebugSession:1";

        private const string SimulatedSessionOptionString = "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}";

        private const string SimulatedSessionOptionStringWithMemorySize = "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}; MemorySize:{2}";

        /// <summary>
        /// Here {1} is the channel list and {2} the board type, which is why the caller passes
        /// model, channel and board in that order.
        /// </summary>
        private const string SimulatedSessionOptionStringWithChannel = "Simulate=1, DriverSetup=Model:{0}; Channels:{1}; BoardType:{2}";

        /// <summary>
        /// The first match wins. BoardType is the run of letters directly before a hyphen, which
        /// may be empty, and ModelNumber takes the letters, digits, spaces, parentheses and hyphens
        /// that follow. For example, "ABC-123" gives ABC and 123.
        /// </summary>
        private const string RegexSearchPatternForBoardTypeAndModelName = "(?<BoardType>[a-zA-Z]*?)-(?<ModelNumber>[a-zA-Z0-9 ()-]*)";

        public static string GetOptionStringForStandaloneSession(int sessionIdentifier)
        {
            var userDefinedUserToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            return string.Format(CultureInfo.CurrentCulture, StandaloneSessionOptionString, (int)SessionInformation.SfpSessionPriority, userDefinedUserToken.EncodedValue.ToString());
        }

        public static string GetOptionStringForStandaloneSessionWithChannel(string channels, int sessionIdentifier)
        {
            var userDefinedUserToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            return string.Format(CultureInfo.CurrentCulture, StandaloneSessionOptionStringWithChannel, (int)SessionInformation.SfpSessionPriority, userDefinedUserToken.EncodedValue.ToString(), channels);
        }

        public static string GetOptionStringForDebugSession()
        {
            return DebugOptionString;
        }

        public static string GetOptionStringForSimulatedSession(string deviceModel)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(CultureInfo.CurrentCulture, SimulatedSessionOptionString, deviceModelNumber, boardType);
        }

        public static string GetOptionStringForSimulatedSessionWithMemorySize(string deviceModel, uint memorySize)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(CultureInfo.CurrentCulture, SimulatedSessionOptionStringWithMemorySize, deviceModelNumber, boardType, memorySize);
        }

        public static string GetOptionStringForSimulatedSessionWithChannel(string deviceModel, string channel)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(CultureInfo.CurrentCulture, SimulatedSessionOptionStringWithChannel, deviceModelNumber, channel, boardType);
        }

        private static void GetDeviceModelAndBoardType(string deviceModel, out string deviceModelNumber, out string boardType)
        {
            // A null deviceModel makes Regex.Match throw ArgumentNullException, and the pattern is
            // built again on every call.
            var regex = new Regex(RegexSearchPatternForBoardTypeAndModelName);
            Match match = regex.Match(deviceModel);

            if(match.Success)
            {
                GroupCollection collection = match.Groups;
                deviceModelNumber = collection["ModelNumber"].ToString().Trim();
                boardType = collection["BoardType"].ToString().Trim();
            }
            else
            {
                // With no hyphenated part both values are null, and string.Format writes null
                // arguments as empty text, so the option string keeps Model: and BoardType: with
                // nothing after them.
                deviceModelNumber = null;
                boardType = null;
            }
        }
    }
}
