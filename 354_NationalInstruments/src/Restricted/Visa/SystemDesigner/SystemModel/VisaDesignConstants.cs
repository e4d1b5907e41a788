namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemModel
{
    /// <summary>
    /// Constants used in the Visa resource palette.
    /// </summary>
    internal static class VisaDesignConstants
    {
        /// <summary>
        /// A unique resource identifier for the device.
        /// </summary>
        internal static readonly string VisaResourceName = "VisaResourceName";

        /// <summary>
        /// The bus type of the device.
        /// </summary>
        internal static readonly string PortBinding = "PortBinding";

        /// <summary>
        /// The device description string (for serial resources).
        /// </summary>
        internal static readonly string PortDescription = "PortDescription";

        /// <summary>
        /// The USB interface number.
        /// </summary>
        internal static readonly string UsbInterfaceNumber = "UsbInterfaceNumber";

        /// <summary>
        /// Indicates whether the device is IEEE 488.2-compliant.
        /// </summary>
        internal static readonly string Is4882Compliant = "Is4882Compliant";

        /// <summary>
        /// The Host name of a device (for TCPIP resources).
        /// </summary>
        internal static readonly string Hostname = "Hostname";

        /// <summary>
        /// The LAN device name of a device.
        /// </summary>
        internal static readonly string LanDeviceName = "LanDeviceName";

        /// <summary>
        /// The port number for a device (for TCPIP socket resources).
        /// </summary>
        internal static readonly string PortNumber = "PortNumber";

        /// <summary>
        /// The bus number of a Pci/Pxi device.
        /// </summary>
        internal static readonly string PciBus = "PciBus";

        /// <summary>
        /// The device number of a Pci/Pxi device.
        /// </summary>
        internal static readonly string PciDevice = "PciDevice";

        /// <summary>
        /// The primary GPIB address for a device.
        /// </summary>
        internal static readonly string GpibPrimaryAddress = "GpibPrimaryAddress";

        /// <summary>
        /// The secondary GPIB address for a device.
        /// </summary>
        internal static readonly string GpibSecondaryAddress = "GpibSecondaryAddress";

        /// <summary>
        /// The IPv4 network address for a TCPIP device.
        /// </summary>
        internal static readonly string TcpipIPv4Address = "TcpipIPv4Address";

        /// <summary>
        /// The baud rate of a serial instrument.
        /// </summary>
        internal static readonly string BaudRate = "BaudRate";

        /// <summary>
        /// The number of data bits of a serial instrument.
        /// </summary>
        internal static readonly string DataBits = "DataBits";

        /// <summary>
        /// The parity of a serial instrument.
        /// </summary>
        internal static readonly string Parity = "Parity";

        /// <summary>
        /// The number of stops bits of a serial instrument.
        /// </summary>
        internal static readonly string StopBits = "StopBits";

        /// <summary>
        /// The flow control of a serial instrument.
        /// </summary>
        internal static readonly string FlowControl = "FlowControl";
    }
}
