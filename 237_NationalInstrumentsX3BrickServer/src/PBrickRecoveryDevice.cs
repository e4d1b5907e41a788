/*
 * Represents a brick in firmware recovery mode as a Device. Connect looks up the matching
 * CasperDevice by serial number and queues a recovery-mode device info update. UpdateFirmware
 * either starts a PBrickRecoveryMode worker that reports progress through PingBuffer, or stops it.
 * Connect has to run first, because the recovery mode constructor uses CasperDevice directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Casper;
using NationalInstruments.X3.BrickServerShared;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    internal sealed class PBrickRecoveryDevice : Device
    {
        /// <summary>
        /// Kept so a later abort call can reach the running recovery; it stays null until the first
        /// non-abort UpdateFirmware.
        /// </summary>
        PBrickRecoveryMode _recovery;

        /// <summary>
        /// Gets the casper device.
        /// </summary>
        public CasperDevice CasperDevice { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PBrickRecoveryDevice"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device information.</param>
        public PBrickRecoveryDevice(AvailableDeviceInfo deviceInfo)
        {
            TheDeviceInfo = deviceInfo;
        }

        /// <summary>
        /// Connects this instance.
        /// </summary>
        /// <param name="desiredTransport">The desired transport.</param>
        /// <param name="passkey">The passkey.</param>
        /// <returns></returns>
        public override ConnectionResult Connect(String desiredTransport, String passkey)
        {
            // FirstOrDefault yields null when no known device has this serial number, and Connect
            // still returns Success.
            CasperDevice = PBrickDevice.DiscoveryManager.KnownDevices.FirstOrDefault(device => device.SerialNumber == TheDeviceInfo.SerialNumber);
            
            ConnectedDeviceInfo connectedInfo = new ConnectedDeviceInfo
            {
                RecoveryMode = true
            };

            // The battery level and the USB transport are set to fixed values here rather than
            // read from the device.
            connectedInfo.BatteryLevel = 5;
            TheDeviceInfo.ConnectedTransport = "USB";

            PingBuffer.AddResponse(new GetConnectedDeviceInfoResponse { DeviceInfoUpdate = connectedInfo });

            return ConnectionResult.Success;
        }

        /// <summary>
        /// Updates the firmware.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="abort">if set to <c>true</c> [abort].</param>
        public override void UpdateFirmware(String fileName, Boolean abort)
        {
            if (abort == false)
            {
                // The callback runs on the recovery thread. Done is true for each
                // StartingApplication report, and StartApplication sends that state both before
                // and after its command.
                var handler = new RecoveryModeUpdate(delegate(PBrickRecoveryState state, int progress, int total)
                {
                    Console.WriteLine("{0}:\t{1}\t{2}", state, progress, total);
                    PingBuffer.AddResponse(new UpdateFirmwareResponse { Done = state == PBrickRecoveryState.StartingApplication, BytesSoFar = progress, BytesTotal = total, Message = state.ToString() });
                });
                // Each start builds a new recovery mode and thread and replaces _recovery; nothing
                // stops the earlier one.
                _recovery = new PBrickRecoveryMode(CasperDevice, handler);
                _recovery.StartRecovery(fileName);
            }
            else
            {
                // An abort that arrives before any start does nothing and posts no response.
                if (_recovery == null)
                    return;
                _recovery.StopRecovery();
                // Posted right after requesting the abort; the recovery thread also reports
                // Aborted through the callback when it catches the abort.
                PingBuffer.AddResponse(new UpdateFirmwareResponse { Aborted = true, Done = true });
            }
        }

        public override void Dispose()
        {
        }
    }
}
