using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class to the ScanForDevicesRequest.
    /// </summary>
    public sealed class ScanForDevicesResponse : BrickServerResponse
    {
        /// <summary>
        /// The devices found during the scan.
        /// </summary>
        public List<AvailableDeviceInfo> AvailableDevices { get; set; }

        /// <summary>
        /// True if a bluetooth scan is still in progress.
        /// </summary>
        public bool BluetoothScanning { get; set; }
    }
}
