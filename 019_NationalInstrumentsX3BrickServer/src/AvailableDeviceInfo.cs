using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{    
    /// <summary>
    /// Describes a device found while scanning.
    /// </summary>
    public class AvailableDeviceInfo
    {   
        /// <summary>
        /// True if the device is connected.
        /// </summary>
        public bool Connected { get; set; }
        /// <summary>
        /// True if the device is in recovery mode.
        /// </summary>
        public bool RecoveryMode { get; set; }
        /// <summary>
        /// The transports the device can be reached through.
        /// </summary>
        public String AvailableTransports { get; set; }
        /// <summary>
        /// The transport the device is connected through.
        /// </summary>
        public String ConnectedTransport { get; set; }
        /// <summary>
        /// The serial number of the device.
        /// </summary>
        public String SerialNumber { get; set; }
        /// <summary>
        /// The name of the device.
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// The physical brick type of the device.
        /// </summary>
        public String PhysicalBrickType { get; set; }
        /// <summary>
        /// The resource id of the device.
        /// </summary>
        public String ResourceId { get; set; }
        /// <summary>
        /// The runtime type of the device.
        /// </summary>
        public String RuntimeType { get; set; }
        /// <summary>
        /// The state of the transport.
        /// </summary>
        public String TransportState { get; set; }
    }
}
