/*
 * Checks the option strings the plug-in passes when it opens NI-DCPower sessions, the tokens that
 * mark those sessions, and MIDriverUtility's reading of the driver's open-sessions JSON. Tokens
 * are built with UserDefinedToken, and SessionsJson writes one session in the format-2 layout.
 * Utility connects MIDriverUtility to a FakeSessionInformationFunction that serves that JSON. The
 * tests cover channel reservation, which sessions can be monitored, format compatibility, retries
 * after resize warnings, and the empty answer when the driver library is missing.
 */
using System;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Tests
{
    /// <summary>The sessions the plug-in opens (option strings and tokens) and how it reads the driver's open sessions.</summary>
    public class SessionRuleTests
    {
        /// <summary>
        /// The soft front panel type that MIDriverUtility is built with, the same as the factory's
        /// SoftFrontPanelType metadata.
        /// </summary>
        private const string Vps = "NationalInstruments.InstrumentFramework.Vps";

        internal static int Token(int format, SessionPriority priority, int identifier)
        {
            return new UserDefinedToken(format, priority, identifier).EncodedValue;
        }

        /// <summary>
        /// Writes exactly one session with processID 12 and one token. Channels must already be
        /// quoted and comma separated, as in "\"0\", \"2\"". By default the driver priority is 0,
        /// auto-close is anyProcess, and the format is 2 with oldest compatible 2.
        /// </summary>
        internal static string SessionsJson(int token, string channels, int priority = 0, string autoClose = "anyProcess", int formatVersion = 2, int oldest = 2)
        {
            return "{ \"formatVersion\": " + formatVersion + ", \"oldestCompatibleFormatVersion\": " + oldest + ", \"sessions\": [ { \"autoCloseBehavior\": \"" + autoClose
                + "\", \"priority\": " + priority + ", \"processID\": 12, \"tokens\": [ " + token + " ], \"channels\": [ " + channels + " ] } ] }";
        }

        /// <summary>
        /// The fake function's method is handed over as a delegate, so every driver query made by
        /// the utility goes to that fake.
        /// </summary>
        private static MIDriverUtility Utility(string json, int resizeWarnings = 0)
        {
            var driver = new FakeSessionInformationFunction { Json = json, ResizeWarnings = resizeWarnings };
            return new MIDriverUtility(driver.GetOpenSessionsInformation, Vps);
        }

        [Fact]
        public void AStandaloneSessionIsLowPrioritySfpPriorityWithTheTasksIdentifierInItsToken()
        {
            // Format 1, low priority (1 << 3), identifier 3 (3 << 5).
            Assert.Equal("DriverSetup=AutoCloseBehavior:AnyProcess;Priority:-10001;Token0:105",
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSession(3));
            // Adding a channel list only puts Channels first inside DriverSetup; the rest matches
            // the plain standalone string. Its Priority of -10001 is the driver priority that the
            // monitorable theory rejects.
            Assert.Equal("DriverSetup=Channels:0,1;AutoCloseBehavior:AnyProcess;Priority:-10001;Token0:105",
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSessionWithChannel("0,1", 3));
            // A debug session sets only DebugSession:1 and carries no token or priority.
            Assert.Equal("DriverSetup=DebugSession:1", DriverSessionOptionStringCreationUtility.GetOptionStringForDebugSession());
        }

        /// <summary>
        /// The product name is split at its first hyphen, with board type before it and model after
        /// it: "NI-PXI-4131(1)" gives board NI and model PXI-4131(1), and "4139", which has no
        /// hyphen, leaves both empty.
        /// </summary>
        [Theory]
        [InlineData("PXIe-4139", "Simulate=1, DriverSetup=Model:4139; BoardType:PXIe")]
        [InlineData("NI-PXI-4131(1)", "Simulate=1, DriverSetup=Model:PXI-4131(1); BoardType:NI")]
        [InlineData("4139", "Simulate=1, DriverSetup=Model:; BoardType:")]
        public void ASimulatedSessionTakesModelAndBoardTypeFromTheProductName(string productName, string optionString)
        {
            Assert.Equal(optionString, DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSession(productName));
        }

        [Fact]
        public void SimulatedOptionStringsWithChannelsOrMemoryPlaceThemAfterTheModel()
        {
            // A channel list goes right after the model, while a memory size goes after the board
            // type.
            Assert.Equal("Simulate=1, DriverSetup=Model:4139; Channels:0; BoardType:PXIe",
                DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSessionWithChannel("PXIe-4139", "0"));
            Assert.Equal("Simulate=1, DriverSetup=Model:4139; BoardType:PXIe; MemorySize:1024",
                DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSessionWithMemorySize("PXIe-4139", 1024));
        }

        [Fact]
        public void ATokenDecodesToTheFieldsItWasEncodedFrom()
        {
            var decoded = new UserDefinedToken(Token(1, SessionPriority.LowPriority, 3));

            // 1 for the format, plus 8 for LowPriority at bit 3, plus 96 for identifier 3 shifted
            // by 5, gives 105.
            Assert.Equal(105, Token(1, SessionPriority.LowPriority, 3));
            Assert.Equal(1, decoded.Format);
            Assert.Equal(SessionPriority.LowPriority, decoded.SessionPriority);
            Assert.Equal(3, decoded.SessionIdentifier);
        }

        [Fact]
        public void EachOpenSessionReservesItsChannelsAndASourceOutsideThemIsFree()
        {
            MIDriverUtility utility = Utility(SessionsJson(Token(1, SessionPriority.HighPriority, 4), "\"0\", \"2\""));

            // One string per session, made by joining that session's channels with commas.
            Assert.Equal(new[] { "0,2" }, utility.GetReservedChannelsForDevice("Dev1"));
            Assert.True(utility.IsSessionReservedForSource("Dev1/2"));
            Assert.False(utility.IsSessionReservedForSource("Dev1/1"));
        }

        [Theory]
        [InlineData(0, 0, "anyProcess", true)]
        [InlineData(0, -10001, "anyProcess", false)]
        [InlineData(1, 0, "anyProcess", false)]
        [InlineData(0, 0, "never", false)]
        [InlineData(0, 0, "NEVER", false)]
        public void OnlyAHighPrioritySessionThatMayCloseIsMonitorable(int tokenPriority, int driverPriority, string autoClose, bool monitorable)
        {
            // Only the first row is monitorable: a token priority of 1, a driver priority of
            // -10001 or a never auto-close each rules it out, and both spellings of never are
            // rejected.
            string json = SessionsJson(Token(1, (SessionPriority)tokenPriority, 4), "\"0\"", driverPriority, autoClose);

            Assert.Equal(monitorable, Utility(json).IsSessionMonitorable("Dev1/0"));
        }

        [Fact]
        public void AFormatOneSessionCarriesItsTokenAsASingleNumber()
        {
            // Format 1 stores the token as a single userDefinedToken number and marks the session
            // with usesAllChannels, which is why channel 3 counts here even though no channel list
            // is given.
            string json = "{ \"formatVersion\": 1, \"oldestCompatibleFormatVersion\": 1, \"sessions\": [ { \"userDefinedToken\": "
                + Token(1, SessionPriority.HighPriority, 9) + ", \"usesAllChannels\": true } ] }";

            Assert.True(Utility(json).IsSessionMonitorable("Dev1/3"));
            // The task identifier must equal the one encoded in the token: 9 matches, 8 does not.
            Assert.True(SessionInformationUtility.IsSessionReservedByCurrentTask(json, "Dev1/3", 9));
            Assert.False(SessionInformationUtility.IsSessionReservedByCurrentTask(json, "Dev1/3", 8));
        }

        [Fact]
        public void SessionInformationInANewerFormatIsRefusedUnlessThisFormatCanStillReadIt()
        {
            // A reader of format 2 refuses JSON whose oldest compatible version is 3. It still
            // reads format 3 when the oldest compatible version is 2.
            Assert.Throws<NotSupportedException>(() => Utility(SessionsJson(Token(1, SessionPriority.HighPriority, 4), "\"0\"", formatVersion: 2, oldest: 3)).GetReservedChannelsForDevice("Dev1"));
            Assert.Equal(new[] { "0" }, Utility(SessionsJson(Token(1, SessionPriority.HighPriority, 4), "\"0\"", formatVersion: 3, oldest: 2)).GetReservedChannelsForDevice("Dev1"));
        }

        [Fact]
        public void ResizeWarningsAreRetriedAndADriverThatKeepsResizingShowsNoSessions()
        {
            string json = SessionsJson(Token(1, SessionPriority.HighPriority, 4), "\"0\"");

            // With 9 warnings the reservation is still found; with 10 the utility gives up and
            // reports no session rather than throwing.
            Assert.True(Utility(json, resizeWarnings: 9).IsSessionReservedForSource("Dev1/0"));
            Assert.False(Utility(json, resizeWarnings: 10).IsSessionReservedForSource("Dev1/0"));
        }

        [Fact]
        public void WithoutTheDriverLibraryNoDeviceHasSessions()
        {
            // The factory's own utility calls the real driver. With the library missing, it
            // answers with no reservations and nothing monitorable instead of throwing.
            var utility = (MIDriverUtility)new DriverFactory().DriverUtility;

            Assert.Empty(utility.GetReservedChannelsForDevice("Dev1"));
            Assert.False(utility.IsSessionMonitorable("Dev1/0"));
        }
    }
}
