using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request is used to tell the mcitransport to connect to
    /// a device specified by the DeviceID. The optional argument
    /// DesiredTransport can be used to specifiy which transport
    /// to use when connecting to the device. If no DesiredTransport
    /// is specified, the mcitransport will connect using the
    /// best transport.
    /// </summary>
    public class ConnectDeviceRequest : BrickServerRequest
    {           
        /// <summary>
        /// Gets or sets the device ID.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public String DeviceID { get; set; }
        /// <summary>
        /// Gets or sets the desired transport.
        /// </summary>
        public String DesiredTransport { get; set; }

        /// <summary>
        /// Gets or sets the biuetooth passkey.
        /// </summary>
        public string BluetoothPasskey { get; set; }
    }
}
