namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Specifies the speed of the Ethernet link for the port.
    /// </summary>
    public enum XNET_EnetLinkSpeedEnum
    {
        /// <summary>
        /// Specify the link is down.
        /// </summary>
        LinkDown = 0,
        /// <summary>
        /// Specify the link speed to be 100 Mb/s.
        /// </summary>
        OneHundredMbs = 1,
        /// <summary>
        /// Specify the link speed to be 1000 Mb/s.
        /// </summary>
        OneThousandMbs = 2,
    }

    /// <summary>
    /// Specifies the PHY state of the port.
    /// </summary>
    public enum XNET_EnetPhyStateEnum
    {
        /// <summary>
        /// Specify the port mode to be slave.
        /// </summary>
        Slave = 0,
        /// <summary>
        /// Specify the port mode to be master.
        /// </summary>
        Master = 1,
    }

    /// <summary>
    /// Specifies the port mode of the port.
    /// </summary>
    public enum XNET_EnetPortModeEnum
    {
        /// <summary>
        /// Configure the port as an normal Automotive Ethernet port.
        /// </summary>
        Direct = 0,
        /// <summary>
        /// Configure the port as a TAP port for debugging purpose.
        /// </summary>
        Tap = 1,
    }

    /// <summary>
    /// Specifies the type of the transceiver.
    /// </summary>
    public enum XNET_TransceiverTypeEnum
    {
        /// <summary>
        /// High-speed transceiver that is enabled for CAN FD.
        /// </summary>
        HighSpeed = 0,
        /// <summary>
        /// Low-speed transceiver that is not enabled for CAN FD.
        /// </summary>
        LowSpeed = 1,
        /// <summary>
        /// Unused network interface that transmits and receives no data
        /// and has no associated transceiver and cable.
        /// </summary>
        Unused = 2,
        /// <summary>
        /// Software-selectable transceivers built into the device and not configurable by the user
        /// </summary>
        SoftwareSelectableFixed = 3,
        /// <summary>
        /// Software-selectable transceivers configurable by the user with a swappable transceivers
        /// </summary>
        SoftwareSelectableRemovable = 4,
    }
}
