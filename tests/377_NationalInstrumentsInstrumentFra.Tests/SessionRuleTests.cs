/*
 * Covers two layers of session bookkeeping. DriverSessionCollection stores sessions per source and
 * session type, and answers for derived types such as Active. MIDriverUtility reads the driver's
 * open-session JSON through a delegate to decide reservation and monitoring. SessionsJson builds
 * that JSON with one session whose token encodes a task identifier, and Utility connects it to
 * FakeSessionInformationFunction. Each DriverOperations from a new factory carries its own
 * identifier in SessionParameters, which is what matches a JSON session to a task.
 */
using System;
using System.Linq;
using NationalInstruments.InstrumentFramework.DrateMex.Internal;
using NationalInstruments.InstrumentFramework.Fgen;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.DrateMex.Tests
{
    /// <summary>The sessions a task keeps per source, and how the driver's open sessions are read.</summary>
    public class SessionRuleTests
    {
        /// <summary>
        /// FakeDeviceDescriptor lists its sources only for this exact string.
        /// </summary>
        private const string FgenPanel = "NationalInstruments.InstrumentFramework.Fgen";

        private static string SessionsJson(int identifier, string channels, int priority = 0, string autoClose = "anyProcess")
        {
            // The identifier is packed into a high-priority user-defined token, so the session
            // belongs to a task only when that task's identifier equals this one.
            int token = new UserDefinedToken(1, SessionPriority.HighPriority, identifier).EncodedValue;
            // With the defaults, priority 0 and autoClose "anyProcess", the monitoring theory
            // treats the session as monitorable.
            return "{ \"formatVersion\": 2, \"oldestCompatibleFormatVersion\": 2, \"sessions\": [ { \"autoCloseBehavior\": \"" + autoClose
                + "\", \"priority\": " + priority + ", \"processID\": 12, \"tokens\": [ " + token + " ], \"channels\": [ " + channels + " ] } ] }";
        }

        private static MIDriverUtility Utility(string json)
        {
            // The method group becomes the delegate through which the utility reads Json.
            return new MIDriverUtility(new FakeSessionInformationFunction { Json = json }.GetOpenSessionsInformation, FgenPanel);
        }

        private static DriverOperations Operations(FakeDeviceManager deviceManager = null)
        {
            return (DriverOperations)new DriverFactory().CreateDriverOperations(deviceManager ?? new FakeDeviceManager(), null);
        }

        [Fact]
        public void AHardwareOrSimulatedSessionIsTheSourcesActiveOneHardwareFirst()
        {
            // Under one source, Active resolves to the hardware session when there is one, and to
            // the simulated session otherwise.
            var sessions = new DriverSessionCollection<string>();

            sessions.AddSession("Dev1/0", SessionType.Simulated, "simulated");
            Assert.Equal("simulated", sessions["Dev1/0", SessionType.Active]);
            sessions.AddSession("Dev1/0", SessionType.Hardware, "hardware");
            // A second hardware session for the same source does not displace the first, so Active
            // still returns "hardware".
            sessions.AddSession("Dev1/0", SessionType.Hardware, "another");
            Assert.Equal("hardware", sessions["Dev1/0", SessionType.Active]);
            // Two session types are stored, yet the Active view holds a single key for the source.
            Assert.Equal(new[] { "Dev1/0" }, sessions.GetDictionaryForSessionType(SessionType.Active).Keys);
            Assert.False(sessions.ContainsSession("Dev1/0", SessionType.Monitorable));

            // Each removal drops that source's session of that type. Once both are gone, nothing
            // is Active and the indexer returns null instead of throwing.
            sessions.RemoveSession("Dev1/0", SessionType.Hardware);
            sessions.RemoveSession("Dev1/0", SessionType.Simulated);
            Assert.False(sessions.Any(SessionType.Active));
            Assert.Null(sessions["Dev1/0", SessionType.Active]);
        }

        [Fact]
        public void AMonitorableSessionIsAnExclusiveOrElseAHighPriorityOne()
        {
            var sessions = new DriverSessionCollection<string>();

            sessions.AddSession("Dev1/0", SessionType.HighPriority, "high");
            // The one-argument indexer returns the high-priority session until an exclusive one is
            // added, which then takes its place. Neither type counts as Active.
            Assert.Equal("high", sessions["Dev1/0"]);
            sessions.AddSession("Dev1/0", SessionType.Exclusive, "exclusive");
            Assert.Equal("exclusive", sessions["Dev1/0"]);
            Assert.False(sessions.ContainsSession("Dev1/0", SessionType.Active));
        }

        [Fact]
        public void AChannelWithoutASessionReadsAsADisabledDcOutputAndTheTasksCallsDoNothing()
        {
            DriverOperations operations = Operations();
            Parameters parameters;
            bool enabled;
            Function function;

            // No session was opened for "Dev1/0", so the query returns defaults: disabled, DC
            // voltage, 0 Hz and single-ended.
            operations.QueryFGenChannel("Dev1/0", new ParameterCapabilities { SupportsLoadImpedance = true, SupportsTerminalConfiguration = true }, out parameters);
            operations.QueryFunctionType("Dev1/0", out enabled, out function);
            // These task calls are expected to complete without throwing when no session exists.
            operations.ValidateConfiguration();
            operations.Start();
            operations.Stop();
            operations.Status();
            operations.Close();

            Assert.Equal("Dev1/0", parameters.Source);
            Assert.False(parameters.Enabled);
            Assert.Equal(Function.DCVoltage, parameters.Function);
            Assert.Equal(0.0, parameters.Frequency);
            Assert.Equal(TerminalConfiguration.SingleEnded, parameters.TerminalConfiguration);
            Assert.False(enabled);
            Assert.Equal(Function.DCVoltage, function);
            // A null source is rejected with ArgumentNullException rather than read as a channel
            // without a session.
            Assert.Throws<ArgumentNullException>(() => operations.QueryFunctionType(null, out enabled, out function));
        }

        [Fact]
        public void ASimulatedChannelIsOpenedForTheDevicesProductAndAHardwareOneForItsNameBothNeedingTheDriverLibrary()
        {
            var deviceManager = new FakeDeviceManager();
            // Product 2201 is put in the cache, and the manager is given the resulting
            // capabilities to return, so the operations see a two-channel device.
            deviceManager.Capabilities = CapabilitiesJson.Device(2201, deviceManager: deviceManager);
            DriverOperations operations = Operations(deviceManager);
            var source = new SourceIdentificationInformation("Dev1/1", 2201);
            bool enabled;
            Function function;

            // A hardware session fails on the missing native library before the device manager is
            // consulted, so Asked stays empty.
            Assert.Throws<DllNotFoundException>(() => operations.ConfigureFGenChannel(source, SessionType.Hardware, new Parameters()));
            Assert.Empty(deviceManager.Asked);
            // A simulated session first asks the manager about device "Dev1", taken from "Dev1/1",
            // with product 2201, and only then fails on the library.
            Assert.Throws<DllNotFoundException>(() => operations.ConfigureFGenChannel(source, SessionType.Simulated, new Parameters()));
            Assert.Equal("Dev1", deviceManager.Asked.Single().DeviceName);
            Assert.Equal(2201UL, deviceManager.Asked.Single().ProductIdentifier);

            // After both failures the channel still has no session and reads as disabled.
            operations.QueryFunctionType("Dev1/1", out enabled, out function);
            Assert.False(enabled);
        }

        [Fact]
        public void ASourceIsTheTasksOwnWhenItsSessionCarriesTheTasksIdentifier()
        {
            DriverOperations task = Operations();
            DriverOperations other = Operations();
            // Each DriverOperations gets its own identifier, as the next assertion checks against
            // the second task.
            int identifier = task.SessionParameters.GetSessionIdentifier<int>();
            MIDriverUtility utility = Utility(SessionsJson(identifier, "\"0\""));

            Assert.NotEqual(identifier, other.SessionParameters.GetSessionIdentifier<int>());
            // Channel "0" together with the task's identifier makes "Dev1/0" reserved by that task
            // only. "Dev1/1" has no session in the JSON.
            Assert.True(utility.IsSessionReservedByCurrentTask("Dev1/0", task.SessionParameters));
            Assert.False(utility.IsSessionReservedByCurrentTask("Dev1/0", other.SessionParameters));
            Assert.False(utility.IsSessionReservedByCurrentTask("Dev1/1", task.SessionParameters));
        }

        [Theory]
        [InlineData("\"1\"", 0, "anyProcess", true)]
        [InlineData("\"1\"", -10001, "anyProcess", false)]
        [InlineData("\"1\"", 0, "never", false)]
        [InlineData("\"2\"", 0, "anyProcess", false)]
        public void ADeviceCanBeMonitoredWhenOneOfThePanelsSourcesHasAHighPrioritySessionThatMayClose(string channels, int priority, string autoClose, bool monitorable)
        {
            // Each row changes one field from the monitorable case. Channel "1" is the listed
            // source Dev1/1. Priority -10001 or autoClose "never" blocks monitoring, and channel
            // "2" is not among the descriptor's sources.
            MIDriverUtility utility = Utility(SessionsJson(5, channels, priority, autoClose));

            Assert.Equal(monitorable, utility.CanMonitorDevice(new FakeDeviceDescriptor()));
            // Persistence is reported in every row, whatever the priority, close behaviour or
            // channel.
            Assert.True(utility.IsDevicePersistent(new FakeDeviceDescriptor()));
        }

        [Fact]
        public void ADeviceWithoutAnExpertHasNoDebugModeAndWithoutTheDriverLibraryNoSessions()
        {
            var device = new FakeDeviceDescriptor { FirstDeviceCapabilities = CapabilitiesJson.Device(2202) };
            var utility = (MIDriverUtility)new DriverFactory().DriverUtility;

            Assert.False(utility.DoesDriverSupportDebugMode(new[] { device }));
            Assert.False(utility.DoesDeviceHaveDebugModeEnabled(device));
            Assert.False(utility.IsDevicePersistent(device));
            // Without open-session data from the driver, no source counts as reserved.
            Assert.False(utility.IsSessionReservedForSource("Dev1/0"));
        }
    }
}
