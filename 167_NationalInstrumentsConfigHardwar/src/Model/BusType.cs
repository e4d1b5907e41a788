using System;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Bus Type Enumeration
    /// </summary>
    public enum BusType
    {
        /// <summary>
        /// BuiltInSystem Resource
        /// </summary>
        BuiltInSystem = 0,   // BUILTINSYSTEM
        /// <summary>
        /// Pci Pxi Resource
        /// </summary>
        PciPxi,              // PCIPXI
        /// <summary>
        /// Usb Resource
        /// </summary>
        Usb,                 // USB
        /// <summary>
        /// GPIB Resource
        /// </summary>
        Gpib,                // GPIB
        /// <summary>
        /// VXI Resource
        /// </summary>
        Vxi,                 // VXI
        /// <summary>
        /// Serial Resource
        /// </summary>
        Serial,              // SERIAL
        /// <summary>
        /// TCPIP Resource
        /// </summary>
        TcpIp,               // TCPIP
        /// <summary>
        /// Crio Resource
        /// </summary>
        cRio,                // CRIO
        /// <summary>
        /// SCXI Resource
        /// </summary>
        Scxi,                // SCXI
        /// <summary>
        /// CDAQ Resource
        /// </summary>
        cDaq,                // CDAQ
        /// <summary>
        /// SwitchBlock Resource
        /// </summary>
        SwitchBlock,         // SWITCHBLOCK
        /// <summary>
        /// SCC Resource
        /// </summary>
        Scc                  // SCC
    }
}
