using System;

namespace NationalInstruments.SystemApi
{
    /// <summary>
    /// Enum that represents the bus types for devices
    /// </summary>
    public enum AttrBusType : int
    {
        /// <summary>
        /// Built in hardware components
        /// </summary>
        BuiltInSystem = 0,

        /// <summary>
        /// PCI/PXI bus
        /// </summary>
        PciPxi = 1,

        /// <summary>
        /// USB bus
        /// </summary>
        Usb = 2,

        /// <summary>
        /// GPIB bus
        /// </summary>
        Gpib = 3,

        /// <summary>
        /// VXI bus
        /// </summary>
        Vxi = 4,

        /// <summary>
        /// Serial(RS232/RS485) device
        /// </summary>
        Serial = 5,

        /// <summary>
        /// Ethernet (TCP/IP) devices
        /// </summary>
        TcpIp = 6,

        /// <summary>
        /// cRIO device
        /// </summary>
        cRio = 7,

        /// <summary>
        /// SCXI device
        /// </summary>
        Scxi = 8,

        /// <summary>
        /// cDAQ device
        /// </summary>
        cDaq = 9,

        /// <summary>
        /// SwitchBlock device
        /// </summary>
        SwitchBlock = 10,

        /// <summary>
        /// SCC/Hub device
        /// </summary>
        Scc = 11,

        /// <summary>
        /// FireWire device
        /// </summary>
        FireWire = 12,

        /// <summary>
        /// Global Device
        /// </summary>
        Accessory = 13,

        /// <summary>
        /// FlexAdapter Device
        /// </summary>
        [Obsolete("FlexAdapter has been renamed to Accessory")]
        FlexAdapter = Accessory,

        /// <summary>
        /// CAN network interface
        /// </summary>
        Can = 14
    }
}
