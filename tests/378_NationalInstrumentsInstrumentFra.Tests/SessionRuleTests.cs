/*
 * Checks the session rules of DriverOperations, MIDriverUtility and DriverSessionCollection
 * without the driver's native library installed. Because the library is missing, opening a session
 * throws DllNotFoundException. The tests check which device queries happen before that, and that
 * the task's calls do nothing while no session exists. SessionsJson builds a driver report of one
 * open session, which FakeSessionInformationFunction hands to MIDriverUtility in place of the
 * native function, so priority and monitoring rules can be checked for each combination of token
 * and driver priority.
 */
using System;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.InstrumentFramework.TelveRex.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.TelveRex.Tests
{
    /// <summary>The session a scope task keeps for its device, and what the driver reports of other programs' sessions.</summary>
    public class SessionRuleTests
    {
        /// <summary>
        /// This is the panel type given to MIDriverUtility. It is the same string the factory
        /// exports as its soft front panel type.
        /// </summary>
        private const string ScopePanel = "NationalInstruments.InstrumentFramework.Scope";

        /// <summary>One open session on channels 0 and 1, as the driver reports it.</summary>
        private static string SessionsJson(SessionPriority tokenPriority, int driverPriority)
        {
            // The session's token carries the given priority. The theory below shows that both
            // this token priority and the session's own priority field decide high priority.
            int token = new UserDefinedToken(1, tokenPriority, 7).EncodedValue;
            // The report holds one session: auto-closed by any process, with the given priority,
            // one token, and channels "0" and "1".
            return "{ \"formatVersion\": 2, \"oldestCompatibleFormatVersion\": 1, \"sessions\": [ { \"autoCloseBehavior\": \"anyProcess\", \"priority\": "
                + driverPriority + ", \"tokens\": [ " + token + " ], \"channels\": [ \"0\", \"1\" ] } ] }";
        }

        [Fact]
        public void AStandaloneSimulatedSessionIsOpenedForTheDevicesProductAndMemoryAndNeedsTheDriverLibrary()
        {
            // Device caches capabilities for product 2001 and returns the plug-in's view of them.
            // The manager hands that view back when the plug-in asks for capabilities.
            var deviceManager = new FakeDeviceManager { Capabilities = CapabilitiesJson.Device(2001) };
            var operations = (DriverOperations)new DriverFactory().CreateDriverOperations(deviceManager, new FakeNotifications());
            IFetchedWaveform[] waveforms;
            IFetchedWaveform[] thumbnails;
            bool autoTriggered;

            // Before the library load fails, the simulated path asks for the device's information
            // by name and product and then for its capabilities, and the expected Asked list fixes
            // that order.
            Assert.Throws<DllNotFoundException>(() => operations.CreateSessionForDevice(new DeviceIdentificationInformation("Dev1", 2001), SessionType.Simulated));
            Assert.Equal(new[] { "information Dev1 2001", "capabilities Dev1 2001" }, deviceManager.Asked);

            // Without a session the task's calls do nothing and a read fetches nothing.
            Assert.False(operations.ActiveSessionsExist);
            Assert.False(operations.IsSessionAvailable("Dev1/0"));
            operations.Start();
            operations.Stop();
            operations.Abort();
            operations.ValidateConfiguration();
            operations.Close();
            operations.Read("0,1", 1000, 100, out waveforms, out thumbnails, out autoTriggered);
            Assert.Null(waveforms);
            Assert.Null(thumbnails);
            Assert.False(autoTriggered);

            // A hardware session is opened by the device's name alone.
            deviceManager.Asked.Clear();
            // The hardware path makes no device-manager query before the load fails, so Asked
            // stays empty after Clear.
            Assert.Throws<DllNotFoundException>(() => operations.CreateSessionForDevice(new DeviceIdentificationInformation("Dev1", 2001), SessionType.Hardware));
            Assert.Empty(deviceManager.Asked);
        }

        [Fact]
        public void MonitoringFindsThePxiDeviceAndWaitsForASessionWhileTheDriversSessionsAreWatchedForChange()
        {
            // A token priority of HighPriority with a driver priority of 0 is the combination the
            // theory below treats as high priority.
            var driver = new FakeSessionInformationFunction { Json = SessionsJson(SessionPriority.HighPriority, 0) };
            var deviceManager = new FakeDeviceManager { ProductIdentifier = 2002, Capabilities = CapabilitiesJson.Device(2002) };
            // DriverOperations is built directly so that the fake function stands in for the
            // driver's session query.
            var operations = new DriverOperations(deviceManager, new MIDriverUtility(driver.GetOpenSessionsInformation, ScopePanel), new FakeNotifications());
            MonitorMode mode = MonitorMode.Idle;
            DebugStatus status;

            // The list names Dev1/0 and Dev2/0, yet the queries below show one PXI lookup followed
            // by information and capabilities for Dev1 only.
            operations.ConfigureMonitorMode(MonitorMode.MonitorMode, new[] { "Dev1/0", "Dev2/0" });
            operations.QueryMonitorMode(ref mode, out status);

            Assert.Equal(new[] { "first PXI", "information Dev1", "capabilities Dev1 2002" }, deviceManager.Asked);
            Assert.Equal(MonitorMode.MonitorMode, mode);
            // Another program's session is there, but without the driver library the panel cannot take one on it.
            Assert.Equal(DebugStatus.WaitingForSessions, status);
            Assert.False(operations.IsSessionAvailable("Dev1"));
            // This is checked once while the report lists a session, and again after the driver's
            // report is made empty.
            Assert.True(operations.DeviceStateChanged());
            driver.Json = string.Empty;
            Assert.False(operations.DeviceStateChanged());

            // Going back to Idle with an empty device list reports Oos status.
            operations.ConfigureMonitorMode(MonitorMode.Idle, new string[0]);
            operations.QueryMonitorMode(ref mode, out status);
            Assert.Equal(MonitorMode.Idle, mode);
            Assert.Equal(DebugStatus.Oos, status);
        }

        /// <summary>
        /// Token priority 0 with driver priority 0 gives high priority. Token priority 1, or driver
        /// priority -10001, is enough to lose it. In every row the device stays reserved.
        /// </summary>
        [Theory]
        [InlineData(0, 0, true)]
        [InlineData(1, 0, false)]
        [InlineData(0, -10001, false)]
        public void AnySessionReservesTheDeviceButOnlyAHighPriorityOneCanBeMonitored(int tokenPriority, int driverPriority, bool highPriority)
        {
            var driver = new FakeSessionInformationFunction { Json = SessionsJson((SessionPriority)tokenPriority, driverPriority) };
            var utility = new MIDriverUtility(driver.GetOpenSessionsInformation, ScopePanel);

            Assert.True(utility.IsSessionReservedForDevice("Dev1"));
            Assert.Equal(highPriority, utility.DoesHighPrioritySessionExistForDevice("Dev1"));
            Assert.Equal(highPriority, utility.IsSessionMonitorable("Dev1"));
            // A channel name counts when its channel is in the session's list: Dev1/1 matches
            // channel "1". Dev1/2 matches no channel and is false in every row.
            Assert.Equal(highPriority, utility.IsSessionMonitorable("Dev1/1"));
            Assert.False(utility.IsSessionMonitorable("Dev1/2"));
        }

        [Fact]
        public void TheTasksSessionIsItsHardwareOneElseItsSimulatedOne()
        {
            // Sessions are keyed by device name and session type.
            var sessions = new DriverSessionCollection<string>();

            sessions.AddSession("Dev1", SessionType.Simulated, "simulated");
            sessions.AddSession("Dev1", SessionType.Debug, "hardware");

            // While both sessions are stored, a Standalone lookup returns the one added as Debug
            // rather than the Simulated one.
            Assert.Equal("hardware", sessions["Dev1", SessionType.Standalone]);
            Assert.True(sessions.ContainsSession("Dev1", SessionType.Default));
            sessions.RemoveSession("Dev1", SessionType.Debug);
            // With the Debug session removed, Standalone falls back to the simulated session.
            Assert.Equal("simulated", sessions["Dev1", SessionType.Standalone]);
            Assert.False(sessions.ContainsSession("Dev1", SessionType.Debug));
            // Removing by Default drops the remaining simulated session, so no Acquisition session
            // is left.
            sessions.RemoveSession("Dev1", SessionType.Default);
            Assert.False(sessions.Any(SessionType.Acquisition));
        }
    }
}
