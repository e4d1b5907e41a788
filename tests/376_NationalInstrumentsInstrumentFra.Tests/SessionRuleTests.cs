/*
 * Checks the session side of a DMM task. It covers the per-source collection that keeps hardware
 * and simulated sessions under several modes, and what DriverOperations does when the driver
 * library cannot load. It also covers the option strings used to open sessions and the
 * monitor-mode states. The driver's open-session reports are built by SessionsJson and read back
 * through an MIDriverUtility wired to FakeSessionInformationFunction. Changing that function's
 * Json between calls changes what the driver reports.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.SelbeDor.Internal;
using Xunit;
using DmmSession = NationalInstruments.ModularInstruments.SelbeDor.SelbeDor;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Tests
{
    /// <summary>The sessions a DMM task keeps per source, the debug modes, and how the driver's open sessions are read.</summary>
    public class SessionRuleTests
    {
        /// <summary>
        /// This is the same string the factory exports as its SoftFrontPanelType metadata.
        /// </summary>
        private const string DmmPanel = "NationalInstruments.InstrumentFramework.Dmm";

        /// <summary>
        /// Builds a report with one session on channel "0", whose single token encodes the
        /// identifier at high priority. The oldest compatible version stays 2. For example,
        /// SessionsJson(5) has priority 0, "anyProcess" and format version 2.
        /// </summary>
        private static string SessionsJson(int identifier, int priority = 0, string autoClose = "anyProcess", int formatVersion = 2)
        {
            int token = new UserDefinedToken(1, SessionPriority.HighPriority, identifier).EncodedValue;
            return "{ \"formatVersion\": " + formatVersion + ", \"oldestCompatibleFormatVersion\": 2, \"sessions\": [ { \"autoCloseBehavior\": \"" + autoClose
                + "\", \"priority\": " + priority + ", \"tokens\": [ " + token + " ], \"channels\": [ \"0\" ] } ] }";
        }

        private static MIDriverUtility Utility(FakeSessionInformationFunction driver)
        {
            // The method group becomes the delegate the utility calls, first for the size query
            // and then for the fetch.
            return new MIDriverUtility(driver.GetOpenSessionsInformation, DmmPanel);
        }

        [Fact]
        public void TheHardwareSessionIsASourcesSessionBeforeTheSimulatedOneAndEachModeSeesItsOwnKind()
        {
            var sessions = new DriverSessionCollection<string>();

            // A lone simulated session answers the plain indexer and counts as a standalone
            // session, but not as a debug controller's.
            sessions.AddSession("Dev1/0", SessionType.SimulatedSession, "simulated");
            Assert.Equal("simulated", sessions["Dev1/0"]);
            Assert.True(sessions.ContainsSession("Dev1/0", SessionType.Standalone));
            Assert.False(sessions.Any(SessionType.DebugController));
            sessions.AddSession("Dev1/0", SessionType.DebugSession, "hardware");
            // Once a debug (hardware) session exists for the same source, the standalone lookup
            // returns it ahead of the simulated one.
            Assert.Equal("hardware", sessions["Dev1/0", SessionType.Standalone]);
            // The debug-controller and controller views each hold one entry: hardware in the
            // first, simulated in the second.
            Assert.Equal("hardware", sessions.GetDictionaryForSessionType(SessionType.DebugController).Single().Value);
            Assert.Equal("simulated", sessions.GetDictionaryForSessionType(SessionType.Controller).Single().Value);

            // Each removal names the view the session sits under. After both, no view holds
            // anything, and the indexer returns null rather than throwing.
            sessions.RemoveSession("Dev1/0", SessionType.DebugController);
            sessions.RemoveSession("Dev1/0", SessionType.Controller);
            Assert.False(sessions.Any(SessionType.AnySession));
            Assert.Null(sessions["Dev1/0"]);
        }

        [Fact]
        public void AStandaloneSessionIsOpenedByTheDriverSimulatedForTheHostsProductAndWithoutOneTheTasksCallsDoNothing()
        {
            var deviceManager = new FakeDeviceManager();
            var operations = (DriverOperations)new DriverFactory().CreateDriverOperations(deviceManager, null);

            // The driver's native library is not installed: its own error.
            Assert.Throws<DllNotFoundException>(() => operations.CreateSessionForDevice(new SourceIdentificationInformation("Dev1/0", 30424), SessionType.Hardware));
            // The hardware path reaches the driver without asking the device manager anything.
            Assert.Empty(deviceManager.Asked);
            // The simulated path first asks the device manager for the device before the driver
            // call fails. It takes the name "Dev1" from "Dev1/0" and the product id 30424 from the
            // source.
            Assert.Throws<DllNotFoundException>(() => operations.CreateSessionForDevice(new SourceIdentificationInformation("Dev1/0", 30424), SessionType.Simulated));
            Assert.Equal("Dev1", deviceManager.Asked.Single().DeviceName);
            Assert.Equal(30424UL, deviceManager.Asked.Single().ProductIdentifier);

            // With no session open, each task call returns without error and the mode stays Idle.
            Assert.False(operations.QueryChannelEnabled("Dev1/0"));
            operations.ValidateConfiguration();
            operations.Start();
            operations.Stop();
            operations.ExportConfigurationFile(System.IO.Path.GetTempPath(), "none_");
            operations.Close();
            operations.CloseSession("Dev1/0");
            Assert.Equal(MonitorMode.Idle, operations.MonitorMode);
        }

        [Fact]
        public void SessionsAreOpenedWithTheTasksTokenOrAsTheHostsProductSimulated()
        {
            // The same identifier goes into the expected token and into the builder, so the check
            // is on the format, not on a particular number.
            int identifier = SessionIdentifierGenerator.Instance.GetUniqueIdentifier();

            // A standalone session uses a low-priority token, priority -10001, and auto-close for
            // any process.
            Assert.Equal(
                "DriverSetup=AutoCloseBehavior:AnyProcess;Priority:-10001;Token0:" + new UserDefinedToken(1, SessionPriority.LowPriority, identifier).EncodedValue,
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSession(identifier));
            // The product name "PXIe-4081" is split into board type "PXIe" and model "4081".
            Assert.Equal("Simulate=1, DriverSetup=Model:4081; BoardType:PXIe", DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSession("PXIe-4081"));
            Assert.Equal("DriverSetup=DebugSession:1", DriverSessionOptionStringCreationUtility.GetOptionStringForDebugSession());
        }

        [Fact]
        public void MonitoringWaitsForADebugSessionFetchesNothingUntilThenAndReportsWhenTheOtherProgramsSessionComesOrGoes()
        {
            // At first the driver reports another program's session on Dev1/0, whose token holds
            // identifier 5.
            var driver = new FakeSessionInformationFunction { Json = SessionsJson(5) };
            var operations = new DriverOperations(new FakeDeviceManager(), Utility(driver), null);
            var sources = new[] { "Dev1/0" };
            double value;
            PrecisionDateTime timestamp;

            // The debug session cannot be opened without the driver library; monitoring waits for it.
            operations.ConfigureMonitorMode(MonitorMode.On, sources);
            MonitorMode mode = MonitorMode.Idle;
            DebugStatus status;
            // The mode comes back through the ref parameter; turning monitoring on yields
            // MonitorMode while the status waits.
            operations.QueryMonitorMode(ref mode, out status);
            Assert.Equal(MonitorMode.MonitorMode, mode);
            Assert.Equal(DebugStatus.WaitingForSessions, status);
            // A failed fetch sets the value to NaN rather than leaving it unassigned.
            Assert.False(operations.TryFetch(new SourceIdentificationInformation("Dev1/0", 30424), out value, out timestamp));
            Assert.True(double.IsNaN(value));
            // The first query after the mode change reports a change.
            Assert.True(operations.DeviceStateChanged());

            // A debug session whose program has gone is dropped, and that is reported once.
            operations.ActiveSessionManager.SessionCollection.AddSession("Dev1/0", SessionType.DebugSession, (DmmSession)FormatterServices.GetUninitializedObject(typeof(DmmSession)));
            // The inserted session is made without running its constructor and is never used
            // against a device. Adding it is not reported as a change.
            Assert.False(operations.DeviceStateChanged());
            Assert.True(operations.QueryChannelEnabledInDebugMode("Dev1/0"));
            // Emptying Json makes the driver report no sessions, so the debug session's program
            // counts as gone.
            driver.Json = string.Empty;
            Assert.False(operations.QueryChannelEnabledInDebugMode("Dev1/0"));
            // The drop is reported by the next query only; the query after it returns false.
            Assert.True(operations.DeviceStateChanged());
            Assert.False(operations.DeviceStateChanged());

            // Taking control also waits for a session; back to standalone clears the debug state.
            operations.ConfigureMonitorMode(MonitorMode.Off, sources);
            // Off means taking control: the mode becomes ControlMode and the status again waits
            // for a session.
            Assert.Equal(MonitorMode.ControlMode, operations.MonitorMode);
            Assert.Equal(DebugStatus.WaitingForSessions, operations.DebugStatus);
            operations.ConfigureMonitorMode(MonitorMode.Idle, sources);
            // Going back to Idle leaves the status at Oos.
            Assert.Equal(DebugStatus.Oos, operations.DebugStatus);
        }

        [Theory]
        [InlineData(0, "anyProcess", true)]
        [InlineData(-10001, "anyProcess", false)]
        [InlineData(0, "never", false)]
        public void AnotherProgramsSessionIsMonitorableWhenItHasHighPriorityAndMayClose(int priority, string autoClose, bool monitorable)
        {
            // Each row gives the other program's session a priority and an auto-close behaviour,
            // while its token keeps high priority.
            MIDriverUtility utility = Utility(new FakeSessionInformationFunction { Json = SessionsJson(5, priority, autoClose) });

            // Only priority 0 with "anyProcess" is monitorable. Dev1/1 is never monitorable
            // because the report lists only channel "0".
            Assert.Equal(monitorable, utility.IsSessionMonitorable("Dev1/0"));
            Assert.False(utility.IsSessionMonitorable("Dev1/1"));
            // Reservation ignores priority and auto-close, so every row reserves Dev1/0.
            Assert.True(utility.IsSessionReservedForSource("Dev1/0"));
        }

        [Fact]
        public void ASessionIsTheTasksOwnByItsTokenAlsoInANewerCompatibleReportFormat()
        {
            var task = new DriverOperations(new FakeDeviceManager(), null, null);
            // The task's own identifier, read back as an int, is the one placed in the report's
            // token.
            int identifier = task.SessionParameters.GetSessionIdentifier<int>();

            Assert.True(Utility(new FakeSessionInformationFunction { Json = SessionsJson(identifier) }).IsSessionReservedByCurrentTask("Dev1/0", task.SessionParameters));
            // A token one higher than the task's identifier counts as another task's session.
            Assert.False(Utility(new FakeSessionInformationFunction { Json = SessionsJson(identifier + 1) }).IsSessionReservedByCurrentTask("Dev1/0", task.SessionParameters));
            // A report at format version 3 is still read, because its oldest compatible version is
            // 2.
            Assert.True(Utility(new FakeSessionInformationFunction { Json = SessionsJson(identifier, formatVersion: 3) }).IsSessionReservedByCurrentTask("Dev1/0", task.SessionParameters));
            // Without the driver library the factory's utility sees no sessions.
            Assert.False(((MIDriverUtility)new DriverFactory().DriverUtility).IsSessionReservedForSource("Dev1/0"));
        }
    }
}
