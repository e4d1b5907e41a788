/*
 * Runs the driver operations that DriverFactory hands the host, with fake device and notification
 * collections and no native driver. The tests cover monitor-mode setup while no session exists to
 * take over. They also cover a simulated channel that fails for lack of the driver library after
 * the device lookup, and the distinct session identifier each task gets.
 */
using System;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.ZalvaRen.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Tests
{
    /// <summary>A task's driver operations as the host gets them from the plug-in's factory, without the native driver.</summary>
    public class OperationTests
    {
        /// <summary>
        /// Each call builds a new factory and a new notification list, so operations never share
        /// state between calls.
        /// </summary>
        private static DriverOperations Create(FakeDeviceManager deviceManager)
        {
            return (DriverOperations)new DriverFactory().CreateDriverOperations(deviceManager, new FakeNotifications());
        }

        [Theory]
        [InlineData(MonitorMode.MonitorMode)]
        [InlineData(MonitorMode.ControlMode)]
        public void ADebugModeWithNoDriverSessionToTakeWaitsForSessionsAndEnablesNoChannel(MonitorMode mode)
        {
            DriverOperations operations = Create(new FakeDeviceManager());
            // Starts at Idle, neither of the modes under test, so the Equal below proves the query
            // wrote the configured mode.
            MonitorMode queried = MonitorMode.Idle;
            DebugStatus status;

            operations.ConfigureMonitorMode(mode, new[] { "Dev1/0" });
            operations.QueryMonitorMode(ref queried, out status);

            Assert.Equal(mode, queried);
            Assert.Equal(DebugStatus.WaitingForSessions, status);
            // With no driver session open, debugging privilege is refused and the channel stays
            // disabled, whichever mode was asked for.
            Assert.False(operations.TryRequestDebuggingPrivilege(mode));
            Assert.False(operations.QueryChannelEnabled("Dev1/0"));
            Assert.False(operations.DeviceStateChanged());
        }

        [Fact]
        public void AStandaloneSimulatedChannelIsOpenedForTheDevicesProductAndNeedsTheDriverLibrary()
        {
            var deviceManager = new FakeDeviceManager { ProductName = "PXIe-4139" };
            DriverOperations operations = Create(deviceManager);

            // The device is looked up before the native library is loaded, so the lookup is
            // recorded even though the call throws.
            Assert.Throws<DllNotFoundException>(() => operations.CreateSessionForChannel(new SourceIdentificationInformation("Dev1/0", 1001), SessionType.Simulated));

            // The device name is the part of "Dev1/0" before the slash, and the product identifier
            // 1001 is passed on from the source.
            Assert.Equal("Dev1", deviceManager.Asked[0].DeviceName);
            Assert.Equal(1001UL, deviceManager.Asked[0].ProductIdentifier);
            // After the failed open, no session is left behind for the channel.
            Assert.False(operations.IsSessionAvailable("Dev1/0"));
        }

        [Fact]
        public void EachTaskTagsItsStandaloneSessionsWithItsOwnIdentifier()
        {
            DriverOperations first = Create(new FakeDeviceManager());
            DriverOperations second = Create(new FakeDeviceManager());

            // Two factories' operations must not share an identifier, and the identifier put in
            // session parameters is the active session manager's own.
            Assert.NotEqual(first.SessionParameters.GetSessionIdentifier<int>(), second.SessionParameters.GetSessionIdentifier<int>());
            Assert.Equal(first.ActiveSessionManager.UniqueSessionIdentifier, first.SessionParameters.GetSessionIdentifier<int>());
        }
    }
}
