/*
 * Builds the catalog entry for a C Series current input module. Build creates the module root
 * through the module helper and writes its front panel, channel, reset, self-test and calibration
 * values onto that root. It then attaches a connector that plugs into a CompactDAQ chassis slot
 * and a single accessory slot. Finally, it offers the root to the FPGA helper. All steps after
 * CreateRoot operate on the returned root, so they cannot run before it.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;
    using static NationalInstruments.SystemManagement.DiscoverySymbols;
    /// <summary>
    /// Catalog Item for NI 9208 with DSUB connector.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9208DSUB_74E0CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29920)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9208DSUB_74E0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Fully qualified name of NI9208DSUB_74E0CatalogItem
        /// </summary>
        public static readonly XName Name = XName.Get("NI9208DSUB_74E0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds catalog item
        /// </summary>
        /// <param name="builder">builder containing content created for catalog item</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // "NI9208DSUB_74E0" must stay equal to the local name in the Name field above.
            var module = helper.CreateRoot(
                CompactDAQModuleKind.Name,
                Resources.LocalizedStrings.CSeriesCurrentInputModule,
                "NI9208DSUB_74E0",
                null,
                1);

            builder.SetValue(module, SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Sixteen channels are listed in ordinal string order, so ai10 through ai15 precede
            // ai2.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            builder.SetValue(module, SupportedResetModes, (int)ResetMode.SupportsReset);
            builder.SetValue(module, SupportedSelfTestModes, (int)SelfTestMode.SupportsSelfTest);
            // Self-calibration is recorded as unsupported, while reset and self-test are recorded
            // as supported.
            builder.SetValue(module, SupportsSelfCalibration, false);

            // The connector type is written in "{namespace}local" XName form, the same type each
            // CompactDAQ chassis slot connector accepts.
            helper.AddModuleConnector(
                module,
                 new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Adds a single accessory slot at index 0 named Connector0, whose only listed
            // accessory is "37-Pin TB".
            helper.AddAccessorySlot(
                module,
                "Connector0",
                0,
                new[] { "37-Pin TB", },
                Resources.LocalizedStrings.Connector0);

            var fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The model string here is the underscored "NI_9208", and the category text matches
            // the one passed to CreateRoot.
            fpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9208", Resources.LocalizedStrings.CSeriesCurrentInputModule);
        }
    }
}
