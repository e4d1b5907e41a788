namespace NationalInstruments.Mxi.Devices.SystemModel
{
    /// <summary>
    /// Names compared against what device discovery reports; a change here stops the matching
    /// device from being recognized.
    /// </summary>
    internal static class MxiDevicesConstants
    {
        /// <summary>
        /// This is the value that system DAQmx stores as a the "GetCanConnect" value.
        /// </summary>
        internal const string NiCps8910DiscoveryName = "NI CPS-8910";

        /// <summary>
        /// This is the name that Windows reports for the NI PCIe-8361 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPcie8361DiscoveryName = "NI PCIe-8361";

        /// <summary>
        /// This is the name that Windows reports for the NI PCIe-8362 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPcie8362DiscoveryName = "NI PCIe-8362";

        /// <summary>
        /// This is the name that Windows reports for the NI PCIe-8371 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPcie8371DiscoveryName = "NI PCIe-8371";

        /// <summary>
        /// This is the name that Windows reports for the NI PCIe-8375 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPcie8375DiscoveryName = "NI PCIe-8375";

        /// <summary>
        /// This is the name that Windows reports for the NI PCIe-8381 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPcie8381DiscoveryName = "NI PCIe-8381";

        /// <summary>
        /// This is the name that Windows reports for the NI PCIe-8388 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPcie8388DiscoveryName = "NI PCIe-8388";

        /// <summary>
        /// This is the name that Windows reports for the NI PCIe-8398 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPcie8398DiscoveryName = "NI PCIe-8398";

        /// <summary>
        /// This is the PID for the external PXIe device
        /// </summary>
        internal const int NiPcie8398DiscoveryPid = 0x00007831;

        /// <summary>
        /// This is the name that Windows reports for the NI PCI-8361 device
        /// when discovery simulation is on.
        /// </summary>
        internal const string NiPci8361DiscoveryName = "NI PCI-8361";

        /// <summary>
        /// This is the name the windows reports for the NI PCI-8366 device
        /// for discovery simuation
        /// </summary>
        internal const string NiPci8366DiscoveryName = "NI PCI-8366";
    }
}
