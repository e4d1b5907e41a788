namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// SystemModel item for instantiating a DAQmx PXI Sound and Vibration Module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec4499_7529CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x7529)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class JalmeTec4499_7529CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        /// <summary>
        /// Catalog item type name.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4499_7529", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item with any additional required information.
        /// </summary>
        /// <param name="builder">Helper object used to build the catalog item class.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the subtree for this item
            var module = hlh.CreateRoot(
                DSAPXIeModuleKind.Name,
                LocalizedStrings.PXISoundAndVibrationModule,
                "JalmeTec4499_7529");
            // The soft front panel list holds one entry, the analog input panel that every module
            // in this file shares.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // Channels are listed in ordinal string order, so ai10 to ai15 sit between ai1 and
            // ai2. NI9214_752B uses the same order for its sixteen channels. Keep the lists in
            // step if either changes.
            builder.SetValue<IReadOnlyList<string>>(
                module,
                DAQmxSymbols.AIChannels,
                new string[]
                {
                    "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
                });
            // Every module in this file uses 0x00000001 for both reset and self-test modes. Only
            // the accessory uses zero.
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            // Self-calibration is true for the two PXIe sound-and-vibration modules and false for
            // every cSeries module in this file.
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector type is in the Pxi namespace, matching the
            // PxiePeripheralConnectorCatalogItem named in WithModuleMetadata. The "PXIe" label and
            // this type must agree with that attribute.
            hlh.AddModuleConnector(module, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }

    /// <summary>
    /// SystemModel item for instantiating a DAQmx PXI Sound and Vibration Module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec4492_752ACatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x752A)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class JalmeTec4492_752ACatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
    {
        /// <summary>
        /// Catalog item type name.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4492_752A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item with any additional required information.
        /// </summary>
        /// <param name="builder">Helper object used to build the catalog item class.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the subtree for this item
            var module = hlh.CreateRoot(
                DSAPXIeModuleKind.Name,
                LocalizedStrings.PXISoundAndVibrationModule,
                "JalmeTec4492_752A");
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            builder.SetValue<IReadOnlyList<string>>(
                module,
                DAQmxSymbols.AIChannels,
                new string[8]
                {
                    "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"
                });
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector is the same PXIe type as JalmeTec4499_7529, consistent with this class's
            // WithModuleMetadata.
            hlh.AddModuleConnector(module, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
    }

    /// <summary>
    /// SystemModel item for instantiating a DAQmx cSeries Temperature Input Module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9214_752BCatalogItem))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 0x752B)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class NI9214_752BCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Catalog item type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9214_752B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item with any additional required information.
        /// </summary>
        /// <param name="builder">Helper object used to build the catalog item class.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the subtree for this item
            var module = hlh.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesTemperatureInputModule,
                "NI9214_752B");
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Same ordinal string order as the sixteen-channel PXIe list, so ai10 to ai15 follow
            // ai1 rather than ai9.
            builder.SetValue<IReadOnlyList<string>>(
                module,
                DAQmxSymbols.AIChannels,
                new string[]
                {
                    "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
                });
            // Internal channels go in their own list, apart from the user-facing AIChannels above.
            // This keeps the four underscore-prefixed names out of the sixteen ai entries.
            builder.SetValue<IReadOnlyList<string>>(
                module,
                DAQmxSymbols.AIInternalChannels,
                new string[]
                {
                    "_aignd_vs_aignd", "_cjtemp0", "_cjtemp1", "_cjtemp2"
                });
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector type is in the plugin's own namespace, matching the
            // CompactDAQDefinitionCatalogItem named in WithModuleMetadata. PXIe entries instead
            // use the Pxi namespace.
            hlh.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            // This accessory name is the same string that NITB9214_753ECatalogItem declares in its
            // WithAccessoryMetadata attribute. Keep the two identical, or the slot and the
            // terminal block no longer name the same accessory. Index 0 and "Connector0" are the
            // only slot this module adds.
            hlh.AddAccessorySlot(module, "Connector0", 0, new[] { "48-Pin Din Isothermal TB" }, LocalizedStrings.Connector0);
            // A new helper is built per Build call from the same builder, so FPGA content lands in
            // this item's tree. Content is added after the connector and the accessory slot are
            // set.
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA key "NI_9214" uses an underscore form that differs from the root type name
            // "NI9214_752B". Keep each form where it is. The helper decides whether to add
            // anything, so an item may end up with no FPGA content.
            fpgaHelper.ConditionalAddFpgaContent(module, "NI_9214", LocalizedStrings.CSeriesTemperatureInputModule);
        }
    }

    /// <summary>
    /// SystemModel item for instantiating a DAQmx cSeries Voltage Input Module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9222_7530CatalogItem))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 0x7530)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class NI9222_7530CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Catalog item type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9222_7530", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item with any additional required information.
        /// </summary>
        /// <param name="builder">Helper object used to build the catalog item class.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the subtree for this item
            var module = hlh.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesVoltageInputModule,
                "NI9222_7530");
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Four channels, and the array size 4 must equal the initializer count.
            builder.SetValue<IReadOnlyList<string>>(
                module,
                DAQmxSymbols.AIChannels,
                new string[4]
                {
                    "ai0", "ai1", "ai2", "ai3"
                });
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            // Unlike the PXIe modules, this cSeries module reports no self-calibration.
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, false);
            hlh.AddModuleConnector(
                module,
                new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // Added only conditionally, with the key "NI_9222" rather than the type name. This
            // module gets no accessory slot before it, unlike NI9214.
            fpgaHelper.ConditionalAddFpgaContent(module, "NI_9222", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }

    /// <summary>
    /// SystemModel item for instantiating a DAQmx cSeries Voltage Input Module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9223_7531CatalogItem))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 0x7531)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class NI9223_7531CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Catalog item type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9223_7531", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item with any additional required information.
        /// </summary>
        /// <param name="builder">Helper object used to build the catalog item class.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the subtree for this item
            var module = hlh.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesVoltageInputModule,
                "NI9223_7531");
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue<IReadOnlyList<string>>(
                module,
                DAQmxSymbols.AIChannels,
                new string[4]
                {
                    "ai0", "ai1", "ai2", "ai3"
                });
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector is the same cSeries CompactDAQDefinition type as NI9214 and NI9222,
            // tying this module to the CompactDAQDefinitionCatalogItem in its metadata.
            hlh.AddModuleConnector(
                module,
                new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The key "NI_9223" is distinct from "NI9223_7531". The display string is the same
            // voltage-input label as NI9222, so only the key and type name tell the two apart.
            fpgaHelper.ConditionalAddFpgaContent(module, "NI_9223", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }

    /// <summary>
    /// SystemModel item for instantiating a DAQmx accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB9214_753ECatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 0x753E)]
    [WithHardwareDetectionMetadata(HardwareDetection.SupportedNeedsAccessory)]
    [WithAccessoryMetadata("48-Pin Din Isothermal TB")]
    public class NITB9214_753ECatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Catalog item type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB9214_753E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item with any additional required information.
        /// </summary>
        /// <param name="builder">Helper object used to build the catalog item class.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory uses IAccessoryHighLevelHelper, not the module helper. It therefore
            // adds no connector, channels or FPGA content, and the terminal block carries only
            // discovery values.
            var hlh = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // Create the subtree for this item
            var accessory = hlh.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB9214_753E");
            // Type arguments are inferred here, as int for the two mode values and bool for
            // calibration, so the stored types match the modules' explicit SetValue<int> and
            // SetValue<bool>. The accessory sets both mode values to zero, where every module in
            // this file sets 0x00000001.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0x00000000);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0x00000000);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// SystemModel item for instantiating a DAQmx cSeries Sound and Vibration Module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[2] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9232_7559CatalogItem))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 0x7559)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class NI9232_7559CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Catalog item type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9232_7559", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item with any additional required information.
        /// </summary>
        /// <param name="builder">Helper object used to build the catalog item class.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the subtree for this item
            var module = hlh.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesSoundAndVibrationInputModule,
                "NI9232_7559");
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Three channels. The array size 3 must equal the initializer count.
            builder.SetValue<IReadOnlyList<string>>(
                module,
                DAQmxSymbols.AIChannels,
                new string[3]
                {
                    "ai0", "ai1", "ai2"
                });
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0x00000001);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 0x00000001);
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, false);
            // The same cSeries connector as the other CompactDAQ modules here, and it must stay
            // consistent with WithModuleMetadata.
            hlh.AddModuleConnector(
                module,
                new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The key "NI_9232" pairs with the sound-and-vibration label used for the root above.
            fpgaHelper.ConditionalAddFpgaContent(module, "NI_9232", LocalizedStrings.CSeriesSoundAndVibrationInputModule);
        }
    }
}
