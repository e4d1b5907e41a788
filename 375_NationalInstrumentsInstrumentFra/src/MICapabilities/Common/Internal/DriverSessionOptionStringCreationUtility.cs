using System;
using System.Text.RegularExpressions;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class to create option string to be used with Initialize method from driver.
    /// </summary>
    internal sealed class DriverSessionOptionStringCreationUtility
    {
        /// <summary>
        /// Placeholders are {0} priority and {1} encoded token; the channel variant adds {2}
        /// channels, so argument order in string.Format must match.
        /// </summary>
        private const string StandaloneSessionOptionString = "DriverSetup=AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";
        private const string StandaloneSessionOptionStringWithChannel = "DriverSetup=Channels:{2};AutoCloseBehavior:AnyProcess;Priority:{0};Token0:{1}";
        private const string DebugOptionString = "DriverSetup=DebugSession:1";

        /// <summary>
        /// Simulated strings separate DriverSetup entries with "; " and differ in placeholder
        /// order: the channel variant puts channels at {1} and board type at {2}.
        /// </summary>
        private const string SimulatedSessionOptionString = "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}";        
        private const string SimulatedSessionOptionStringWithMemorySize = "Simulate=1, DriverSetup=Model:{0}; BoardType:{1}; MemorySize:{2}";        
        private const string SimulatedSessionOptionStringWithChannel = "Simulate=1, DriverSetup=Model:{0}; Channels:{1}; BoardType:{2}";

        // Notes
        // BoardType specifies the product type, connectivity supported and form factor. All BoardTypes accept [a-z] and [A-Z].
        // Shorthand code	    Product	                        Connectivity	    Form Factor
        // NI-PXI	            NI (All Models) Analog Input	PXI	                PXI/PXIe
        // PXI	                NI 4462, 4465 Analog Input	    PXI	                PXIe
        // PXIe	                NI 44XX	Analog Input	        PXIe	             PXIe
        // PCI	                NI 4472	Analog Input	        PC	                 PCI
        // XSeries	            NI 447X	Analog Input	        USB	                 External
        // LabVIEW	            NI 446X	Analog Input	        cRIO/LabVIEW RT	     PXI/PXIe
        // NI-cDAQ	            NI (All Models) Analog Input	USB/Ethernet/WLAN	 cDAQ
        // cDAQ	                NI 446X	Analog Input	        USB/Ethernet/WLAN    cDAQ
        //
        // SelbeDor recommends Model to be specified rather than BoardType. With ZalvaRen users can ignore BoardType however it is 
        // required for Simulation sessions. We will support specifying the entire VISA resource name for Simulation sessions and extract out the 
        // Model and BoardType from the VISA resource name at run time (e.g., NI-PXI-4131(1)-PXI0::1::ALRIREN).

        private const string RegexSearchPatternForBoardTypeAndModelName = "(?<BoardType>[a-zA-Z]*?)-(?<ModelNumber>[a-zA-Z0-9 ()-]*)";

        /// <summary>
        /// Gets the option string for standalone session.
        /// </summary>
        /// <param name="sessionIdentifier">The session identifier.</param>
        /// <returns>The option string which can be used with driver.</returns>
        public static string GetOptionStringForStandaloneSession(int sessionIdentifier)
        {
            // Standalone sessions are tagged low priority with token format 1 so that
            // DoesHighPrioritySessionExist does not count them.
            var userDefinedToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            // The token is placed in the string as its decimal encoded value, e.g. identifier 3
            // gives 1 | (1 << 3 for low priority only if LowPriority is 1) | (3 << 5).
            return string.Format(StandaloneSessionOptionString, SessionInformation.SfpSessionPriority, userDefinedToken.EncodedValue.ToString());
        }

        /// <summary>
        /// Gets the option string for standalone session with one or more channels .
        /// </summary>
        /// <param name="channels">The channels to be used in the specfic channel session</param>
        /// <param name="sessionIdentifier">The session identifier.</param>
        /// <returns>The option string which can be used with driver.</returns>
        public static string GetOptionStringForStandaloneSessionWithChannel(string channels, int sessionIdentifier)
        {
            var userDefinedToken = new UserDefinedToken(1, SessionPriority.LowPriority, sessionIdentifier);
            return string.Format(StandaloneSessionOptionStringWithChannel, SessionInformation.SfpSessionPriority, userDefinedToken.EncodedValue.ToString(), channels);
        }

        /// <summary>
        /// Gets the option string for debug session.
        /// </summary>
        /// <returns>The option string which can be used with driver.</returns>
        public static string GetOptionStringForDebugSession()
        {
            return DebugOptionString;
        }

        /// <summary>
        /// Gets the option string for simulated session.
        /// </summary>
        /// <param name="deviceModel">The device model number.</param>
        /// <returns>The option string which can be used with driver.</returns>
        public static string GetOptionStringForSimulatedSession(string deviceModel)
        {
            string deviceModelNumber;
            string boardType;
            // When the name does not match the pattern both parts are null, and string.Format
            // inserts empty text for them.
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(SimulatedSessionOptionString, deviceModelNumber, boardType);
        }

        /// <summary>
        /// Gets the option string for a simulated session with a given memory size.
        /// </summary>
        /// <param name="deviceModel">The device model number.</param>
        /// <param name="memorySize">The memory size in bytes.</param>
        /// <returns>The option string which can be used with driver.</returns>
        public static string GetOptionStringForSimulatedSessionWithMemorySize(string deviceModel, uint memorySize)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(SimulatedSessionOptionStringWithMemorySize, deviceModelNumber, boardType, memorySize);
        }

        /// <summary>
        /// Gets the option string for simulated session with channel.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        /// <param name="channel">The channel.</param>
        /// <returns>The option string which can be used with driver.</returns>
        public static string GetOptionStringForSimulatedSessionWithChannel(string deviceModel, string channel)
        {
            string deviceModelNumber;
            string boardType;
            GetDeviceModelAndBoardType(deviceModel, out deviceModelNumber, out boardType);
            return string.Format(SimulatedSessionOptionStringWithChannel, deviceModelNumber, channel, boardType);
        }

        /// <summary>
        /// Gets the device model and board type.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        /// <param name="deviceModelNumber">The device model number.</param>
        /// <param name="boardType">Type of the board.</param>
        private static void GetDeviceModelAndBoardType(string deviceModel, out string deviceModelNumber, out string boardType)
        {
            Regex regex = new Regex(RegexSearchPatternForBoardTypeAndModelName);
            Match match = regex.Match(deviceModel);
            if (match.Success)
            {
                GroupCollection groups = match.Groups;
                deviceModelNumber = groups["ModelNumber"].ToString().Trim();
                boardType = groups["BoardType"].ToString().Trim();
            }
            else
            {
                // Null outputs reach the option string as empty fields rather than raising an
                // error.
                deviceModelNumber = null;
                boardType = null;
            }
        }
    }
}
