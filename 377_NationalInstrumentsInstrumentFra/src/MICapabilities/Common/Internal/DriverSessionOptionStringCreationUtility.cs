using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Utility class to create option-strings to be used when creating a driver session.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "This class does not hold static types.")]
    internal sealed class DriverSessionOptionStringCreationUtility
    {
        /// <summary>
        /// Placeholder {0} takes the session priority and {1} the encoded user-defined token, which
        /// the session-information readers later decode to recognise this plug-in's own
        /// reservations.
        /// </summary>
        private const string StandaloneSessionOptionString = "DriverSetup=AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";
        /// <summary>
        /// Same as the standalone string but adds Channels from placeholder {2}, so the argument
        /// order passed to Format is priority, token, then channels.
        /// </summary>
        private const string StandaloneSessionOptionStringWithChannel = "DriverSetup=Channels:{2};AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";
        private const string DebugOptionString = "DriverSetup=DebugSession:1";
        /// <summary>
        /// Placeholder {0} is the model number and {1} the board type, both split out of the
        /// product name by the regex below.
        /// </summary>
        private const string SimulatedSessionOptionString = "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}";
        private const string SimulatedSessionOptionStringWithMemorySize = "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}; MemorySize:{2}";
        /// <summary>
        /// Unlike the other simulated strings, the channel is placeholder {1} and board type {2},
        /// so callers must pass model, channel, board type in that order.
        /// </summary>
        private const string SimulatedSessionOptionStringWithChannel = "Simulate=1, DriverSetup=Model:{0}; Channels:{1}; BoardType:{2}";
        /// <summary>
        /// BoardType lazily takes the letters before the first hyphen and ModelNumber takes the
        /// rest, which may itself contain hyphens, spaces and parentheses.
        /// </summary>
        private const string RegexSearchPatternForBoardTypeAndModelName = "(?<BoardType>[a-zA-Z]*?)-(?<ModelNumber>[a-zA-Z0-9 ()-]*)";

        /// <summary>
        /// Gets option-string to be used for standalone sessions.
        /// </summary>
        public static string GetOptionStringForStandaloneSession(int sessionIdentifier)
        {
            // Format 1 and low priority are fixed here; only the session identifier varies between
            // sessions.
            var userDefinedToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            // The token is written as its packed integer, not as the readable ToString form.
            var optionString = string.Format(StandaloneSessionOptionString, SessionInformation.SfpSessionPriority, userDefinedToken.EncodedValue.ToString());
            return optionString;
        }

        /// <summary>
        /// Gets option-string to be used for standalone session with channel information.
        /// </summary>
        public static string GetOptionStringForStandaloneSessionWithChannel(string channels, int sessionIdentifier)
        {
            var userDefinedToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            var optionString = string.Format(StandaloneSessionOptionStringWithChannel, SessionInformation.SfpSessionPriority, userDefinedToken.EncodedValue.ToString(), channels);
            return optionString;
        }

        /// <summary>
        /// Gets option-string to be used for debug sessions
        /// </summary>
        public static string GetOptionStringForDebugSession()
        {
            var optionString = DebugOptionString;
            return optionString;
        }

        /// <summary>
        /// Gets option-string to be used for simulated sessions.
        /// </summary>
        public static string GetOptionStringForSimulatedSession(string deviceModel)
        {
            string deviceModelNumber;
            string boardType;
            // When the product name does not match the pattern both parts are null, and Format
            // then leaves their placeholders empty.
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            var optionString = string.Format(SimulatedSessionOptionString, deviceModelNumber, boardType);
            return optionString;
        }

        /// <summary>
        /// Gets the option-string to be used for simulated sessions with memory size.
        /// </summary>
        /// <param name="deviceModel">Device model of the session.</param>
        /// <param name="memorySize">The memory size of the session, in bytes.</param>
        /// <returns>The option-string with the expected memory size.</returns>
        public static string GetOptionStringForSimulatedSessionWithMemorySize(string deviceModel, uint memorySize)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);

            // The memory size is written as a plain decimal byte count.
            return string.Format(SimulatedSessionOptionStringWithMemorySize, deviceModelNumber, boardType, memorySize);
        }

        /// <summary>
        /// Gets the option-string to be used for simulated sessions along with channel.
        /// </summary>
        public static string GetOptionStringForSimulatedSessionWithChannel(string deviceModel, string channel)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            var optionString = string.Format(SimulatedSessionOptionStringWithChannel, deviceModelNumber, channel, boardType);
            return optionString;
        }

        /// <summary>
        /// Gets model number from the device model and board type.
        /// </summary>
        /// <param name="deviceModel">Device model of the board.</param>
        /// <param name="deviceModelNumber">Out parameter signifying the model number of the board.</param>
        /// <param name="boardType">Out parameter signifying the board type.</param>
        private static void GetDeviceModelAndBoardType(string deviceModel, out string deviceModelNumber, out string boardType)
        {
            // Match finds the first hyphen anywhere in the name, so leading text without a hyphen
            // is skipped and a name with no hyphen fails to match.
            var regex = new Regex(RegexSearchPatternForBoardTypeAndModelName);
            var match = regex.Match(deviceModel);
            if (match.Success)
            {
                var groups = match.Groups;
                // Trim drops spaces around the hyphen, so "Foo - 1234" gives board type "Foo" and
                // model "1234".
                deviceModelNumber = groups["ModelNumber"].ToString().Trim();
                boardType = groups["BoardType"].ToString().Trim();
            }
            else
            {
                // Nulls here flow into string.Format, which writes them as empty text rather than
                // throwing.
                deviceModelNumber = null;
                boardType = null;
            }
        }
    }
}
