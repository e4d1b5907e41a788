/*
 * Describes five pieces of hardware to a system-model catalog: four USB multifunction devices of
 * LowCostUSBDeviceKind and one accessory of DAQAccessoryKind. Each class is marked for export by
 * its ExportItemToCatalog attribute and carries hardware-identifier and detection metadata beside
 * it. When Build is called with an ICatalogItemBuilder, each device creates a root through the
 * device helper and uses builder.SetValue to attach soft front panel names, channel and line
 * names, and reset, self-test and self-calibration values to that root. It then creates a USB
 * connector through the connector helper, sets it to Upstream and attaches it to the root. The
 * accessory creates its root through an accessory helper, sets sensor and discovery values, and
 * adds no connector; no state is shared between the classes.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region GALTAVO6000OEM_76B0 Catalog Item
    /// <summary>
    /// Defines a catalog item for the USB-6000 OEM (GALTAVO6000OEM_76B0) device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6000OEM_76B0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 14627, 0x76B0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    public class GALTAVO6000OEM_76B0CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// The name of the GALTAVO6000OEM_76B0 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6000OEM_76B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Add physical hardware to the catalog builder.
        /// </summary>
        /// <param name="builder">Provides ways to create instances of catalog item as well as catalog modification methods.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because Build needs it twice: here to create
            // the root, and at the end to attach the connector once that connector exists.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // CreateRoot takes the kind name, the localized category and an identifier string. The
            // literal repeats the local name of the Name field instead of reading Name.LocalName,
            // so renaming the item means editing both places. Every later SetValue call targets
            // the root returned here.
            var root = deviceHighLevelHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6000OEM_76B0");

            // Only four panels are listed, with no AnalogOutput entry, which matches the fact that
            // this item sets no AOChannels value below. The other three devices in this file list
            // five panels and set two AO channels.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            // Channel names are plain strings: eight analog inputs, ai0 through ai7, and a single
            // counter input, ctr0.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0" });
            // Digital input and output get identical lists of four lines on port0, and both port
            // lists name only port0, so every line prefix appears in the matching port list.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0" });

            // Reset and self-test capabilities are stored as int casts of the enum values rather
            // than as the enum types, and self-calibration is marked unsupported with a plain
            // false.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector type name is qualified by a different XML namespace from the catalog
            // item Name above. The display name comes from UsbConnectorCatalogItem, and "USB" is
            // passed as the third argument.
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connector = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set before AddConnector, so the connector already carries Upstream
            // when it is attached to root.
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            // Attaching the connector is the last step, after all root values and the connector
            // direction are in place. Build returns nothing, so its whole effect is what these
            // builder and helper calls record.
            deviceHighLevelHelper.AddConnector(root, connector);
        }
    }
    #endregion
    #region NISCB68A_76B4 Catalog Item
    /// <summary>
    /// Defines a catalog item for the SCB-68A 68P-68P Shielded Desktop Accessory (NISCB68A_76B4) DAQ accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NISCB68A_76B4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 4243, 0x76B4)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutomaticByModelName)]
    [WithAccessoryMetadata(new[] { "68-Pin TB", "68-Pin TIO" })]
    public class NISCB68A_76B4CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name of the NISCB68A_76B4 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NISCB68A_76B4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Add physical hardware to the catalog builder.
        /// </summary>
        /// <param name="builder">Provides ways to create instances of catalog item as well as catalog modification methods.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory root comes from IAccessoryHighLevelHelper rather than the device
            // helper and uses DAQAccessoryKind with the DAQAccessory category. The helper is not
            // kept in a local because no connector is added afterwards.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NISCB68A_76B4");

            // The accessory is recorded as having a CJC sensor (HasCJCSensor true) whose enabled
            // flag starts as false; the two values are set independently.
            builder.SetValue(root, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
            builder.SetValue(root, DAQmxSymbols.AccessoryHasCJCSensor, true);

            // Unlike the devices, both reset and self-test are None. No channel, line or soft
            // front panel values are set on this root.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region GALTAVO6001_76BF Catalog Item
    /// <summary>
    /// Defines a catalog item for the USB-6001 (GALTAVO6001_76BF) device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6001_76BFCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 0x76BF)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    public class GALTAVO6001_76BFCatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// The name of the GALTAVO6001_76BF catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6001_76BF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Add physical hardware to the catalog builder.
        /// </summary>
        /// <param name="builder">Provides ways to create instances of catalog item as well as catalog modification methods.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The 76BF, 76C0 and 76C4 items run the same Build steps with the same values. Only
            // the identifier string passed to CreateRoot and the attributes on each class differ.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            var root = deviceHighLevelHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6001_76BF");

            // Five panels are listed here, adding AnalogOutput to the four used by the 76B0 item,
            // which matches the ao0 and ao1 channels set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            // Two analog output channels are set here, whereas the 76B0 item sets no AOChannels
            // value at all rather than an empty array.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0" });
            // The list spans three ports: eight lines on port0 (line0 to line7), four on port1
            // (line0 to line3) and one on port2 (line0), giving 8 + 4 + 1 = 13 entries. Each port
            // prefix appears in the DIPorts list set on the next line.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            // The output lines and ports repeat the input lists entry for entry, so the same 13
            // line names and three port names are stored for both DI and DO.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            // These are the same discovery values as the 76B0 item: ReinitializeHardware reset and
            // Basic self-test, both cast to int, and self-calibration false.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Connector creation mirrors the 76B0 item exactly: the UsbConnector type name, the
            // display name from UsbConnectorCatalogItem and the "USB" label, followed by the
            // Upstream direction and then attachment to the root.
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connector = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            deviceHighLevelHelper.AddConnector(root, connector);
        }
    }
    #endregion
    #region GALTAVO6001OEM_76C0 Catalog Item
    /// <summary>
    /// Defines a catalog item for the USB-6001 OEM (GALTAVO6001OEM_76C0) device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6001OEM_76C0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 14627, 0x76C0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    public class GALTAVO6001OEM_76C0CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// The name of the GALTAVO6001OEM_76C0 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6001OEM_76C0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Add physical hardware to the catalog builder.
        /// </summary>
        /// <param name="builder">Provides ways to create instances of catalog item as well as catalog modification methods.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This Build matches the 76BF one value for value. The class differs only in its
            // Internal export access modifier, its hardware identifier attribute ending in 0x76C0,
            // and the identifier string given to CreateRoot.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            var root = deviceHighLevelHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6001OEM_76C0");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0" });
            // These are the same thirteen line names across port0, port1 and port2 as the 76BF
            // lists. Nothing is shared between these methods, so changing one device's lines means
            // editing each copied array separately.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // As in every device item here, a fresh connector is created inside Build and given
            // Upstream before AddConnector attaches it.
            var connector = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            deviceHighLevelHelper.AddConnector(root, connector);
        }
    }
    #endregion
    #region GALTAVO6002_76C4 Catalog Item
    /// <summary>
    /// Defines a catalog item for the USB-6002 (GALTAVO6002_76C4) device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6002_76C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 0x76C4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    public class GALTAVO6002_76C4CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// The name of the GALTAVO6002_76C4 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6002_76C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Add physical hardware to the catalog builder.
        /// </summary>
        /// <param name="builder">Provides ways to create instances of catalog item as well as catalog modification methods.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The 76C4 Build repeats the 76BF sequence: device helper, root, five panels, channel
            // and line arrays, discovery values, then the upstream USB connector. Its export
            // access modifier is Public, like 76BF.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            var root = deviceHighLevelHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6002_76C4");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0" });
            // The line layout is again 13 entries, with 8 on port0, 4 on port1 and 1 on port2. The
            // port arrays on the following lines list exactly these three ports.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            // ReinitializeHardware and Basic are cast to int before they are stored, so anything
            // reading these symbols gets the numeric enum value rather than the enum type.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connector = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            // The connector is attached last, after its direction has been set, which is the
            // closing step of every device Build in this file.
            deviceHighLevelHelper.AddConnector(root, connector);
        }
    }
    #endregion
}
