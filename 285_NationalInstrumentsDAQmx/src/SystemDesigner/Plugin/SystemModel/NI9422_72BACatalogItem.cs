/*
 * Six catalog item classes, each describing one C Series module for the system designer catalog
 * through its Build method, with the class-level attributes supplying export, license,
 * hardware-identifier and module metadata. Every Build follows the same sequence. It gets a module
 * helper from the builder, creates a one-slot root under the CompactDAQ module kind, then writes
 * soft front panel names, DAQmx channel, line and port names, and discovery capabilities onto that
 * root. It finishes by adding a "cSeries" connector pointing at the CompactDAQDefinition element
 * name. The classes share no state, and each static Name field holds the XML name whose local part
 * matches the string passed to CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog Item for the 72BA C Series Digital module
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9422_72BACatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 29370)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9422_72BACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Xml data that corresponds with this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NI9422_72BA", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        // Build returns nothing and keeps no fields; its whole result is what it writes through
        // the builder and helper onto the root that CreateRoot returns.
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper instance both creates the root and, at the end, adds the slot
            // connector, so both are made through one helper.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier "NI9422_72BA" matches the local part of Name, the null argument is
            // passed through as is, and numberOfSlotsTaken: 1 gives the module a single-slot
            // footprint; every later call targets this root, so it must be created first.
            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule,
                "NI9422_72BA", null, numberOfSlotsTaken: 1);

            // sets the supported soft front panels for this navigator product
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });

            // Four counter input names, ctr0 to ctr3, are stored; this class sets input symbols
            // only, with no counter or digital output values.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Eight digital input lines, line0 to line7, all on port0, which is the one port
            // stored on the next line.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            // The port list is kept consistent with the line names above, which all use the
            // "port0/" prefix.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });

            // The reset mode enum is cast to int before storing, so the root holds the numeric
            // value rather than the enum instance.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            // The self-test mode is stored the same way, as the int value of the Basic member.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self calibration is recorded as unsupported with a plain false rather than an enum
            // value.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector is named "cSeries" and targets the CompactDAQDefinition element in the
            // plugin namespace, the same catalog item type named in the WithModuleMetadata
            // attribute.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
    }

    /// <summary>
    /// Catalog Item for the 72BB C Series Digital module
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9423_72BBCatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 29371)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9423_72BBCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Xml data that corresponds with this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NI9423_72BB", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        // Build writes the same set of symbols as the 72BA item, with only the identifier string
        // differing.
        public void Build(ICatalogItemBuilder builder)
        {
            // As in each Build here, the helper is fetched first because both root creation and
            // the connector depend on it.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // "NI9423_72BB" matches the local part of this class's Name field; the module still
            // takes one slot.
            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9423_72BB", null, numberOfSlotsTaken: 1);

            // sets the supported soft front panels for this navigator product
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });

            // Four counter input channels, ctr0 to ctr3, identical to the 72BA list.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Eight digital input lines on port0, line0 to line7.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            // A single digital input port, port0, covers every line listed above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });

            // The int casts keep the stored reset mode in numeric form, matching the other items.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            // Basic self-test support is stored as an int.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // No self calibration is advertised.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The module attaches to a CompactDAQDefinition slot through the "cSeries" connector,
            // the last step of Build.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
    }

    /// <summary>
    /// Catalog Item for the 72BC C Series Digital module
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9435_72BCCatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 29372)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9435_72BCCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Xml data that corresponds with this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NI9435_72BC", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        // Build follows the shared sequence but stores a shorter digital input line list than the
        // 72BA and 72BB items.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is obtained before any value can be set.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // "NI9435_72BC" is both the CreateRoot identifier and the local part of Name; one slot
            // is taken.
            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9435_72BC", null, numberOfSlotsTaken: 1);

            // sets the supported soft front panels for this navigator product
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });

            // Four counter input channels are kept, ctr0 to ctr3, even though the line count below
            // is halved.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Only four digital input lines, line0 to line3, are stored here, against eight in the
            // neighboring input items.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
            // All four lines sit on the single port0.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });

            // The reset mode is stored as its int value.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            // The self-test mode is stored as its int value.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self calibration is reported as false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The slot connector is added last, after all values are on the root.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
    }

    /// <summary>
    /// Catalog Item for the 72BD C Series Digital module
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9474_72BDCatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 29373)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9474_72BDCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Xml data that corresponds with this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NI9474_72BD", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        // Build describes an output module, so it writes counter and digital output symbols where
        // the input items write CI and DI symbols.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the builder as in the other items.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the C Series digital module display string and the identifier
            // "NI9474_72BD", one slot wide.
            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9474_72BD", null, numberOfSlotsTaken: 1);

            // sets the supported soft front panels for this navigator product
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Five counter output names are stored: ctr0 to ctr3 plus "freqout", which the 72BE
            // relay item leaves out.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Eight digital output lines, line0 to line7, on port0.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            // One digital output port, port0, matching the line prefixes.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0" });

            // The reset mode is stored as an int, as in every item here.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            // The self-test mode is stored as an int.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self calibration is unsupported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The module connects to a CompactDAQDefinition slot under the "cSeries" name.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
    }

    /// <summary>
    /// Catalog Item for the 72BE C Series Relay Output module
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9485_72BECatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 29374)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9485_72BECatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Xml data that corresponds with this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NI9485_72BE", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        // Build matches the 72BD output layout except for the display string and the counter
        // output list.
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is fetched before the root is created.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This is the only item here that uses the CSeriesRelayOutputModule display string;
            // the identifier is "NI9485_72BE" and it takes one slot.
            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesRelayOutputModule, "NI9485_72BE", null, numberOfSlotsTaken: 1);

            // sets the supported soft front panels for this navigator product
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Four counter output channels, ctr0 to ctr3, with no "freqout" entry.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Eight digital output lines, line0 to line7, on port0.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            // A single output port, port0.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0" });

            // The reset mode is stored as an int.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            // The self-test mode is stored as an int.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self calibration is reported as false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The "cSeries" connector to CompactDAQDefinition is added last.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
    }

    /// <summary>
    /// Catalog Item for the 72BF C Series Digital module
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9403_72BFCatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 29375)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9403_72BFCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Xml data that corresponds with this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NI9403_72BF", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        // Build writes both digital input and digital output symbols and, unlike the other five
        // items, sets no counter channels at all.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched first, as in every Build here.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier "NI9403_72BF" matches the local part of Name; the module takes one
            // slot.
            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9403_72BF", null, numberOfSlotsTaken: 1);

            // sets the supported soft front panels for this navigator product
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // The 32 input lines, line0 to line31, are listed in string sort order, so line10 to
            // line19 come before line2, and line30 and line31 come right after line3.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            // All 32 input lines are on port0.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            // The output line list has the same 32 names in the same order as the input list, so
            // every line appears under both directions.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            // The output port is the same port0 used for input.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0" });

            // The reset mode is stored as its int value.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            // The self-test mode is stored as its int value.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self calibration is unsupported, as for every item here.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector ties this module to a CompactDAQDefinition slot through the "cSeries"
            // name.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
    }
}
