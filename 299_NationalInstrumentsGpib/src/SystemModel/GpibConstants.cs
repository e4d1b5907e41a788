/*
 * Holds the shared GPIB lookup tables and string constants. GpibHardwareByNumericInfo maps
 * three-value numeric hardware identifiers, compared with HardwareIdentifierComparer.ByNumeric, to
 * hardware-info objects, and GpibHardwareByNameInfo does the same for vendor-and-name identifiers
 * compared with ByName. Both tables are filled once during static initialization, so a key that
 * the comparer finds equal to an earlier key makes the collection initializer throw and the whole
 * class fail to initialize. Several keys map to the same info type; for example, both
 * GpibUsbHsPlusInfo.ProductId0 and FirmwareLoaderProductId resolve to GpibUsbHsPlusInfo, each
 * entry with its own instance. The remaining members are definition names, icon paths, connector
 * ids, system API expert names, property keys and package data.
 */
using NationalInstruments.Gpib.Resources;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>The class for sharing constants used in GPIB packages.</summary>
    public static class GpibConstants
    {
        // Hardware short names and discovery names are located in the info classes for each device.

        // A mapping from the full set of numeric information to information used by the SystemDescription.
        internal static readonly System.Collections.Generic.Dictionary<NationalInstruments.SystemModel.HardwareIdentifier, IGpibHardwareInfo> GpibHardwareByNumericInfo =
            new System.Collections.Generic.Dictionary<NationalInstruments.SystemModel.HardwareIdentifier, IGpibHardwareInfo>(HardwareIdentifierComparer.ByNumeric)
        {
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0xC801), new GpibPciInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0xC840), new GpibPciInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0xC811), new GpibPciPlusInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0x71AD), new GpibPciPlusInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0xC821), new GpibPxiInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0xC831), new GpibPmcInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0x70CF), new GpibPcieInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0x710E), new GpibPcieInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(1, 0x1093, 0x7414), new GpibPciePlusInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(2, 0x3923, 0x709B), new GpibUsbHsInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(2, 0x3923, GpibExpressCardInfo.ProductId0), new GpibExpressCardInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(2, 0x3923, GpibUsbHsPlusInfo.ProductId0), new GpibUsbHsPlusInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier(2, 0x3923, GpibUsbHsPlusInfo.FirmwareLoaderProductId), new GpibUsbHsPlusInfo() },
        };

        // A mapping from the full set of name information to information used by the SystemDescription.
        internal static readonly System.Collections.Generic.Dictionary<NationalInstruments.SystemModel.HardwareIdentifier, IGpibHardwareInfo> GpibHardwareByNameInfo =
            new System.Collections.Generic.Dictionary<NationalInstruments.SystemModel.HardwareIdentifier, IGpibHardwareInfo>(HardwareIdentifierComparer.ByName)
        {
            { new NationalInstruments.SystemModel.HardwareIdentifier("National Instruments", GpibEnet1000Info.DiscoveryName), new GpibEnet1000Info() },
            { new NationalInstruments.SystemModel.HardwareIdentifier("National Instruments", "Built-in GPIB"), new BuiltInGpibInfo() },
            { new NationalInstruments.SystemModel.HardwareIdentifier("National Instruments", "NI PCI-GPIB"), new GpibPciInfo() },
        };

        // Desktop constants.
        internal const string GpibDesktopModule = "GPIBDesktopModuleDefinition";
        /// <summary>
        /// Each definition name is a distinct string, and GpibEnetDevice also serves as the prefix
        /// of GpibEthernetConnectorName, so renaming it changes that connector id as well.
        /// </summary>
        internal const string GpibPlusDesktopModule = "GPIBPlusDesktopModuleDefinition";
        internal const string GpibPxiModule = "GPIBPxiModuleDefinition";
        internal const string GpibUsbDevice = "GPIBUsbDeviceDefinition";
        internal const string GpibUsbPlusDevice = "GPIBUsbPlusDeviceDefinition";
        internal const string GpibEnetDevice = "GPIBEnetDeviceDefinition";
        internal const string GpibEnet100Device = "GPIBEnet100DeviceDefinition";
        internal const string GpibEnet1000Device = "GPIBEnet1000DeviceDefinition";
        internal const string GpibExpressCardModule = "GPIBExpressCardModuleDefinition";
        internal const string GpibAccessory = "GPIBAccessoryDefinition";

        // Icon Constants.
        internal const string GpibIconsPath = @"pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/";
        /// <summary>
        /// Joining two constants is done at compile time, which lets these stay const; for example,
        /// GpibModuleSmallIcon is GpibIconsPath followed by "gpibmodule_16x16.xml" and so points
        /// into the design plugin's resources folder.
        /// </summary>
        internal const string GpibModuleSmallIcon = GpibIconsPath + "gpibmodule_16x16.xml";
        internal const string GpibModulePalettePartView24X24 = GpibIconsPath + "gpibmodule_24x24.xml";
        internal const string GpibModulePalettePartView40X40 = GpibIconsPath + "gpibmodule_40x40.xml";

        internal const string GpibUsbInterfaceSmallIcon = GpibIconsPath + "gpibusbinterface_16x16.xml";
        internal const string GpibUsbInterfaceIconView = GpibIconsPath + "gpibusbinterfaceiconview_160x160.xml";
        internal const string GpibUsbInterfacePalettePartView40X40 = GpibIconsPath + "gpibusbinterface_40x40.xml";

        internal const string GpibEthernetInterfaceSmallIcon = GpibIconsPath + "gpibethernet_16x16.xml";
        internal const string GpibEthernetInterfaceIconView = GpibIconsPath + "gpibetherneticonview_160x160.xml";
        internal const string GpibEthernetInterfacePalettePartView40X40 = GpibIconsPath + "gpibethernet_40x40.xml";

        /// <summary>
        /// The GPIB-120B and GPIB-140A icons have only the 160x160 icon view and the 40x40 palette
        /// size, with no 16x16 small icon like the module, USB and Ethernet groups.
        /// </summary>
        internal const string Gpib120BDeviceIconView = GpibIconsPath + "gpibisolatoriconview_160x160.xml";
        internal const string Gpib120BDevicePalettePartView40X40 = GpibIconsPath + "gpibisolator_40x40.xml";

        internal const string Gpib140ADeviceIconView = GpibIconsPath + "gpibfiberopticiconview_160x160.xml";
        internal const string Gpib140ADevicePalettePartView40X40 = GpibIconsPath + "gpibfiberoptic_40x40.xml";

        /// <summary>
        /// This must be static readonly rather than const because it reads
        /// UsbConnectorCatalogItem.Name.LocalName at run time; the value is
        /// "GPIBUsbDeviceDefinition." followed by that local name.
        /// </summary>
        internal static readonly string GpibUsbConnectorName = GpibUsbDevice + "." + UsbConnectorCatalogItem.Name.LocalName;
        /// <summary>
        /// GetEthernetPort uses this as the instance name of the Ethernet connector for both ENET
        /// items.
        /// </summary>
        internal static readonly string GpibEthernetConnectorName = GpibEnetDevice + "." + EthernetConnectorCatalogItem.Name.LocalName;

        // Connector Ids
        internal const string GpibPxiConnectorName = "GPIB.PXIConnector";

        // Sys Api experts
        internal const string Brasarex2SysApiExpertName = "ni-488.2";
        /// <summary>
        /// These expert names sit beside Brasarex2SysApiExpertName, whose value is the same string
        /// as GpibDriverPackageName; they are separate constants, so changing one leaves the other
        /// as it is.
        /// </summary>
        internal const string NiPxiSysApiExpertName = "ni-pxi";
        internal const string NiSyscfgSysApiExpertName = "nisyscfg";

        // Properties.
        internal const string GpibPrimaryAddress = "GpibPrimaryAddress";
        internal const string GpibSecondaryAddress = "GpibSecondaryAddress";
        internal const string GpibSystemController = "GpibSystemController";
        /// <summary>
        /// The key strings do not always match the member names in casing; GpibIoTimeout holds
        /// "GpibIOTimeout" and GpibSendEoiAtEndOfWrite holds "GpibSendEOIatEndOfWrite", so refer to
        /// the constant rather than retyping the key.
        /// </summary>
        internal const string GpibIoTimeout = "GpibIOTimeout";
        internal const string GpibAutopolling = "GpibAutopolling";
        internal const string GpibSendEoiAtEndOfWrite = "GpibSendEOIatEndOfWrite";
        internal const string GpibTerminateReadOnEos = "GpibTerminateReadOnEOS";
        internal const string GpibEosByte = "GpibEOSbyte";
        internal const string GpibEightBitEosCompare = "GpibEightBitEOScompare";
        internal const string GpibSetEoiWithEosOnWrite = "GpibSetEOIwithEOSonWrite";
        internal const string GpibHs488CableLength = "GpibHS488CableLength";
        internal const string GpibParallelPollDuration = "GpibParallelPollDuration";
        internal const string GpibAssertRenWhenSc = "GpibAssertRENwhenSC";
        internal const string GpibBusTiming = "GpibBusTiming";
        /// <summary>
        /// GpibEnetHostname is the only key here named for the Ethernet devices; all the other keys
        /// carry general GPIB settings.
        /// </summary>
        internal const string GpibEnetHostname = "GpibEnetHostname";

        // NI GPIB package name.
        internal const string GpibDriverPackageName = "ni-488.2";

        // NI GPIB-ENET/100, NI GPIB-USB-HS(single-instrument devices): Minimum required version(17.0.0)
        internal const string GpibMinimumRequiredVersion = "17.0.0";

        // Category id for GPIB examples.
        internal const string VisaGpibExampleCategoryId = "{A9F16FD6-A392-4231-A865-3A9B40C32D53}";
    }
}
