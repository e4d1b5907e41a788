/*
 * Holds catalog constants for the supported serial interfaces. Each board family and port count
 * has an integer Id paired with a discovery name string, and there are also a serial package name
 * and a help domain. The families are PCI, PCIe, PXI and PXIe boards in the 8430 to 8433 series,
 * plus USB-232, USB-485 and USB-Serial devices. All the constants are fixed at compile time, and
 * no two Id values in the class are equal.
 */
namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
    /// <summary>
    /// As const fields, these values are copied into each use site at compile time, so a change
    /// takes effect only when the code that uses it is rebuilt.
    /// </summary>
    internal static class SerialCatalogConstants
    {
        // PCI-8430
        internal const int Pci8430Port2Id = 28891;
        /// <summary>
        /// Board names follow the form family/port count, then the serial standard in parentheses,
        /// then "Interface".
        /// </summary>
        internal const string Pci8430Port2DiscoveryName = "PCI-8430/2 (RS-232) Interface";
        internal const int Pci8430Port4Id = 28895;
        internal const string Pci8430Port4DiscoveryName = "PCI-8430/4 (RS-232) Interface";
        internal const int Pci8430Port8Id = 28900;
        internal const string Pci8430Port8DiscoveryName = "PCI-8430/8 (RS-232) Interface";
        internal const int Pci8430Port16Id = 28903;
        /// <summary>
        /// Only the 8430 family lists a 16-port PCI entry. The PCI-8431 entries cover 2, 4 and 8
        /// ports.
        /// </summary>
        internal const string Pci8430Port16DiscoveryName = "PCI-8430/16 (RS-232) Interface";

        // PCI-8431
        internal const int Pci8431Port2Id = 28892;
        internal const string Pci8431Port2DiscoveryName = "PCI-8431/2 (RS-485) Interface";
        internal const int Pci8431Port4Id = 28896;
        internal const string Pci8431Port4DiscoveryName = "PCI-8431/4 (RS-485) Interface";
        internal const int Pci8431Port8Id = 28901;
        internal const string Pci8431Port8DiscoveryName = "PCI-8431/8 (RS-485) Interface";

        // PCI 8432
        internal const int Pci8432Port2Id = 28906;
        /// <summary>
        /// In the isolated families the standard in parentheses starts with "Isolated". Code that
        /// compares on the standard text must allow for that prefix.
        /// </summary>
        internal const string Pci8432Port2DiscoveryName = "PCI-8432/2 (Isolated RS-232) Interface";
        internal const int Pci8432Port4Id = 28910;
        internal const string Pci8432Port4DiscoveryName = "PCI-8432/4 (Isolated RS-232) Interface";
        
        // PCI 8433
        internal const int Pci8433Port2Id = 28907;
        internal const string Pci8433Port2DiscoveryName = "PCI-8433/2 (Isolated RS-485) Interface";
        internal const int Pci8433Port4Id = 28911;
        internal const string Pci8433Port4DiscoveryName = "PCI-8433/4 (Isolated RS-485) Interface";

        // PCIe-8430
        internal const int Pcie8430Port2Id = 29973;
        /// <summary>
        /// PCIe Id values do not follow port count. The 16-port Id is one below the 8-port Id, and
        /// the 2-port Id is the highest, so port count cannot be inferred from Id order.
        /// </summary>
        internal const string Pcie8430Port2DiscoveryName = "PCIe-8430/2 (RS-232) Interface";
        internal const int Pcie8430Port8Id = 29711;
        internal const string Pcie8430Port8DiscoveryName = "PCIe-8430/8 (RS-232) Interface";
        internal const int Pcie8430Port16Id = 29710;
        internal const string Pcie8430Port16DiscoveryName = "PCIe-8430/16 (RS-232) Interface";

        // PCIe-8431
        internal const int Pcie8431Port2Id = 29975;
        internal const string Pcie8431Port2DiscoveryName = "PCIe-8431/2 (RS-485) Interface";
        internal const int Pcie8431Port8Id = 29713;
        internal const string Pcie8431Port8DiscoveryName = "PCIe-8431/8 (RS-485) Interface";
        internal const int Pcie8431Port16Id = 29712;
        internal const string Pcie8431Port16DiscoveryName = "PCIe-8431/16 (RS-485) Interface";

        // PCIe-8432
        internal const int Pcie8432Port2Id = 29913;
        /// <summary>
        /// The PCIe-8432 and PCIe-8433 families each list a 2-port entry only.
        /// </summary>
        internal const string Pcie8432Port2DiscoveryName = "PCIe-8432/2 (Isolated RS-232) Interface";

        // PCIe-8433
        internal const int Pcie8433Port2Id = 29914;
        internal const string Pcie8433Port2DiscoveryName = "PCIe-8433/2 (Isolated RS-485) Interface";
        
        // PXI-8430
        internal const int Pxi8430Port2Id = 28800;
        /// <summary>
        /// The PXI 2-port Ids sit apart from the 4-, 8- and 16-port Ids of the same family, so the
        /// Ids in a family are not contiguous.
        /// </summary>
        internal const string Pxi8430Port2DiscoveryName = "PXI-8430/2 (RS-232) Interface";
        internal const int Pxi8430Port4Id = 28893;
        internal const string Pxi8430Port4DiscoveryName = "PXI-8430/4 (RS-232) Interface";
        internal const int Pxi8430Port8Id = 28898;
        internal const string Pxi8430Port8DiscoveryName = "PXI-8430/8 (RS-232) Interface";
        internal const int Pxi8430Port16Id = 28902;
        internal const string Pxi8430Port16DiscoveryName = "PXI-8430/16 (RS-232) Interface";

        // PXI-8431
        internal const int Pxi8431Port2Id = 28801;
        internal const string Pxi8431Port2DiscoveryName = "PXI-8431/2 (RS-485) Interface";
        internal const int Pxi8431Port4Id = 28894;
        internal const string Pxi8431Port4DiscoveryName = "PXI-8431/4 (RS-485) Interface";
        internal const int Pxi8431Port8Id = 28899;
        internal const string Pxi8431Port8DiscoveryName = "PXI-8431/8 (RS-485) Interface";

        // PXI 8432
        internal const int Pxi8432Port2Id = 28904;
        internal const string Pxi8432Port2DiscoveryName = "PXI-8432/2 (Isolated RS-232) Interface";
        internal const int Pxi8432Port4Id = 28908;
        internal const string Pxi8432Port4DiscoveryName = "PXI-8432/4 (Isolated RS-232) Interface";
        
        // PXI 8433
        internal const int Pxi8433Port2Id = 28905;
        internal const string Pxi8433Port2DiscoveryName = "PXI-8433/2 (Isolated RS-485) Interface";
        internal const int Pxi8433Port4Id = 28909;
        internal const string Pxi8433Port4DiscoveryName = "PXI-8433/4 (Isolated RS-485) Interface";

        // PXIe-8430
        internal const int Pxie8430Port8Id = 29890;
        /// <summary>
        /// PXIe entries exist only for 8 and 16 ports, and in both families the 16-port Id is lower
        /// than the 8-port one.
        /// </summary>
        internal const string Pxie8430Port8DiscoveryName = "PXIe-8430/8 (RS-232) Interface";
        internal const int Pxie8430Port16Id = 29889;
        internal const string Pxie8430Port16DiscoveryName = "PXIe-8430/16 (RS-232) Interface";

        // PXIe-8431
        internal const int Pxie8431Port8Id = 29892;
        internal const string Pxie8431Port8DiscoveryName = "PXIe-8431/8 (RS-485) Interface";
        internal const int Pxie8431Port16Id = 29891;
        internal const string Pxie8431Port16DiscoveryName = "PXIe-8431/16 (RS-485) Interface";

        // USB-232
        internal const int Usb232Port1Id = 28692;
        /// <summary>
        /// USB names start with "NI ", have no standard in parentheses, and the one-port entry has
        /// no "/1" suffix, so they cannot be parsed the same way as the board names.
        /// HyphenatePlatformName still reduces this one to "USB-232".
        /// </summary>
        internal const string Usb232Port1DiscoveryName = "NI USB-232 Interface";
        internal const int Usb232Port2Id = 28688;
        internal const string Usb232Port2DiscoveryName = "NI USB-232/2 Interface";
        internal const int Usb232Port4Id = 28689;
        internal const string Usb232Port4DiscoveryName = "NI USB-232/4 Interface";

        // USB-485
        internal const int Usb485Port1Id = 28693;
        /// <summary>
        /// The USB-485 names and Ids follow the same layout as USB-232. Their one-port Id is
        /// numerically above both multi-port Ids.
        /// </summary>
        internal const string Usb485Port1DiscoveryName = "NI USB-485 Interface";
        internal const int Usb485Port2Id = 28690;
        internal const string Usb485Port2DiscoveryName = "NI USB-485/2 Interface";
        internal const int Usb485Port4Id = 28691;
        internal const string Usb485Port4DiscoveryName = "NI USB-485/4 Interface";

        // USB Serial
        internal const int UsbSerialId = 28732;
        /// <summary>
        /// USB-Serial has a single entry with no port count in either its constant name or its
        /// discovery name.
        /// </summary>
        internal const string UsbSerialDiscoveryName = "NI USB-Serial Interface";

        // Serial Package Name
        internal const string NiSerialPackageName = "ni-serial";

        // Serial Help Domain
        internal const string SerialHelpDomain = "Serial";
    }
}
