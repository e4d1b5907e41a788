/*
 * Registers seven module descriptions in a catalog, each as an exported class whose Build method
 * fills a builder with one module's data. Every Build follows the same order: get the module
 * helper from the builder, create the module root, attach soft front panel, channel or line, and
 * discovery values to that root, add a slot connector, then pass the root to an FPGA helper built
 * on the same builder. The root returned by CreateRoot is the state these steps share, so it must
 * exist before any SetValue call. The classes differ in identifier strings, the last hardware
 * identifier value, the localized category and which channel symbols they set.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports the class to the catalog under its own type and attaches metadata: two license
    /// identifiers, module metadata pointing at CompactDAQDefinitionCatalogItem, a hardware
    /// identifier whose last value 0x000072C0 matches the suffix of the class name, and a hardware
    /// detection marker. Every other class here repeats this attribute set and changes only the
    /// exported type and that last value.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9425_72C0CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 0x00001093, 0x000072C0)]
    [WithHardwareDetectionMetadata]
    public class NI9425_72C0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Its local name "NI9425_72C0" is the same string passed as the identifier to CreateRoot
        // below, and its namespace is the one used in the connector target, so these strings must
        // be changed together.
        public static readonly XName Name = XName.Get("NI9425_72C0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a catalog item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the same builder that later receives the SetValue calls, so
            // both work on the one module root.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root that every later call in this method targets; the localized
            // category passed here is passed again to the FPGA helper at the end.
            var moduleRoot = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9425_72C0", null, 1);

            // Set value for Default Soft Front Panel properties
            builder.SetValue<IEnumerable<string>>(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput" });

            // Set value for DAQmx Symbols
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            // The 32 line names above run from line0 to line31 in ordinal string order (line0,
            // line1, line10 … line19, line2, line20 …), not numeric order, and all sit under the
            // single port listed here.
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.DIPorts, new string[] { "port0" });

            // Values for System Management symbols
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            // Reset and self-test modes are both set to 1 here and in every other class in this
            // file.
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as unsupported, as it is for all seven modules.
            builder.SetValue<bool>(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            // Attaches the module to a slot named cSeries; the target uses the "{namespace}local"
            // form of an XML name, with the same namespace as Name, naming the
            // CompactDAQDefinition that WithModuleMetadata also refers to.
            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Conditionally add the fpgas for this module
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // Receives the finished root, the key NI_9425 and the same category used at creation;
            // it runs last, after the symbols and connector are already set on the root.
            fpgaHelper.ConditionalAddFpgaContent(moduleRoot, "NI_9425", LocalizedStrings.CSeriesDigitalModule);
        }
    }

    /// <summary>
    /// Same attribute set as the class above with 0x000072C1 as the last hardware value; this
    /// module is described as an output, so Build sets DO symbols where the first class set DI
    /// ones.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9476_72C1CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 0x00001093, 0x000072C1)]
    [WithHardwareDetectionMetadata]
    public class NI9476_72C1CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // The local name "NI9476_72C1" is reused as the CreateRoot identifier below.
        public static readonly XName Name = XName.Get("NI9476_72C1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a catalog item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The category is CSeriesDigitalModule, the same one the input module above uses, so
            // only the symbols and soft front panel tell them apart.
            var moduleRoot = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9476_72C1", null, 1);

            // Set value for Default Soft Front Panel properties
            builder.SetValue<IEnumerable<string>>(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Set value for DAQmx Symbols
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            // The DO line list above holds the same 32 names in the same ordinal order as the DI
            // list in the first class, and the soft front panel list names DigitalOutput instead
            // of DigitalInput.
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.DOPorts, new string[] { "port0" });

            // Values for System Management symbols
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector is identical in every class, so every module here fits the same slot
            // kind.
            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Conditionally add the fpgas for this module
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // FPGA key NI_9476 follows the pattern NI_ plus the model digits from the class name.
            fpgaHelper.ConditionalAddFpgaContent(moduleRoot, "NI_9476", LocalizedStrings.CSeriesDigitalModule);
        }
    }

    /// <summary>
    /// Attributes match NI9476_72C1CatalogItem except the exported type and the last hardware value
    /// 0x000072C2; the Build body differs from it only in the identifier strings and FPGA key.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9477_72C2CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 0x00001093, 0x000072C2)]
    [WithHardwareDetectionMetadata]
    public class NI9477_72C2CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9477_72C2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a catalog item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Identifier "NI9477_72C2" equals the local name of Name.
            var moduleRoot = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9477_72C2", null, 1);

            // Set value for Default Soft Front Panel properties
            builder.SetValue<IEnumerable<string>>(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Set value for DAQmx Symbols
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            // Same 32 DO lines under port0 as NI9476_72C1CatalogItem.
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.DOPorts, new string[] { "port0" });

            // Values for System Management symbols
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Conditionally add the fpgas for this module
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // FPGA key NI_9477 is distinct from the NI_9476 key above.
            fpgaHelper.ConditionalAddFpgaContent(moduleRoot, "NI_9477", LocalizedStrings.CSeriesDigitalModule);
        }
    }

    /// <summary>
    /// Last hardware value 0x000072C3; this class moves to analog output, so Build sets only a
    /// channel list and no port list.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9264_72C3CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 0x00001093, 0x000072C3)]
    [WithHardwareDetectionMetadata]
    public class NI9264_72C3CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9264_72C3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a catalog item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The category here is CSeriesVoltageOutputModule, and it is passed again to the FPGA
            // helper.
            var moduleRoot = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9264_72C3", null, 1);

            // Set value for Default Soft Front Panel properties
            builder.SetValue<IEnumerable<string>>(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });

            // Set value for DAQmx Symbols
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao10", "ao11", "ao12", "ao13", "ao14", "ao15", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7", "ao8", "ao9" });

            // Values for System Management symbols
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            // No port symbol is set for this analog module; the 16 channel names above, ao0 to
            // ao15, use the same ordinal string order as the line lists, so ao10 comes before ao2.
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Conditionally add the fpgas for this module
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // FPGA key NI_9264 with the voltage output category used at creation.
            fpgaHelper.ConditionalAddFpgaContent(moduleRoot, "NI_9264", LocalizedStrings.CSeriesVoltageOutputModule);
        }
    }

    /// <summary>
    /// Last hardware value 0x000072C4; another analog output module with the same soft front panel
    /// list as NI9264_72C3CatalogItem.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9265_72C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 0x00001093, 0x000072C4)]
    [WithHardwareDetectionMetadata]
    public class NI9265_72C4CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9265_72C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a catalog item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The category is CSeriesCurrentOutputModule, which separates this item from the
            // voltage output one even though both list AnalogOutput panels.
            var moduleRoot = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentOutputModule, "NI9265_72C4", null, 1);

            // Set value for Default Soft Front Panel properties
            builder.SetValue<IEnumerable<string>>(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });

            // Set value for DAQmx Symbols
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });

            // Values for System Management symbols
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            // With only four single-digit channels, ao0 to ao3, ordinal and numeric order give the
            // same sequence.
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Conditionally add the fpgas for this module
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The current output category is passed again here, matching CreateRoot.
            fpgaHelper.ConditionalAddFpgaContent(moduleRoot, "NI_9265", LocalizedStrings.CSeriesCurrentOutputModule);
        }
    }

    /// <summary>
    /// Last hardware value 0x000072C5; this module is an analog input, so Build sets AIChannels and
    /// lists AnalogInput panels.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9201_72C5CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 0x00001093, 0x000072C5)]
    [WithHardwareDetectionMetadata]
    public class NI9201_72C5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9201_72C5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a catalog item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The category is CSeriesVoltageInputModule, shared with the DSUB class below.
            var moduleRoot = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9201_72C5", null, 1);

            // Set value for Default Soft Front Panel properties
            builder.SetValue<IEnumerable<string>>(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // Set value for DAQmx Symbols
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });

            // Values for System Management symbols
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            // Eight channels ai0 to ai7 are listed above; being single-digit, they stay in numeric
            // order.
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Conditionally add the fpgas for this module
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // FPGA key NI_9201 with the voltage input category.
            fpgaHelper.ConditionalAddFpgaContent(moduleRoot, "NI_9201", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }

    /// <summary>
    /// Last hardware value 0x000072C6; this is the second class in the file using the 9201 model
    /// digits.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9201DSUB_72C6CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 0x00001093, 0x000072C6)]
    [WithHardwareDetectionMetadata]
    public class NI9201DSUB_72C6CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9201DSUB_72C6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a catalog item.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Only the identifier "NI9201DSUB_72C6" differs from NI9201_72C5CatalogItem; category,
            // soft front panel list and channel list are the same.
            var moduleRoot = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9201DSUB_72C6", null, 1);

            // Set value for Default Soft Front Panel properties
            builder.SetValue<IEnumerable<string>>(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // Set value for DAQmx Symbols
            builder.SetValue<IReadOnlyList<string>>(moduleRoot, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });

            // Values for System Management symbols
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Conditionally add the fpgas for this module
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA key is NI_9201, the same one the class above passes, so both classes ask
            // the helper for content under one key.
            fpgaHelper.ConditionalAddFpgaContent(moduleRoot, "NI_9201", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }

}
