/*
 * Describes a CompactDAQ module catalog item. Build creates a CompactDAQModuleKind root through
 * the module helper and stores an analog input front panel, sixteen user channels and two internal
 * channels on it. It then records reset, self-test and calibration capabilities and adds a cSeries
 * slot connector. The last step hands the same builder and root to a C Series FPGA helper, so it
 * runs only after the root is fully populated.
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
    /// CatalogItem representation of <see cref="!:NI9213_73E2_CompactDAQModule"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9213_73E2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(vendorId: 4243, hardwareModelId: 29666, productFamilyId: 9)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(moduleKindType: typeof(CompactDAQDefinitionCatalogItem), bayCount: 1)]
    public class NI9213_73E2CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // XML name of this item; its local name matches the identifier literal passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9213_73E2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The localized temperature-input string used here is passed again to the FPGA helper
            // at the end, so both share one display name.
            var root = moduleHelper.CreateRoot(
                                    CompactDAQModuleKind.Name,
                                    Resources.LocalizedStrings.CSeriesTemperatureInputModule,
                                    "NI9213_73E2",
                                    null,
                                    1);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Sixteen channel names in ordinal string order, ai0 to ai15, where "ai10" to "ai15"
            // come before "ai2".
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Internal channels are stored under their own symbol, separate from AIChannels, so
            // these two names are not among the sixteen listed above.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_aignd_vs_aignd", "_cjtemp" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) ResetModes.Modern);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestModes.Full);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Add module connectors

            moduleHelper.AddModuleConnector(root,
                                            new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

			// The helper is built from the same builder and called last, after the slot connector
			// is on the root. It receives the "NI_9213" identifier and the same display string
			// given to CreateRoot.
			var cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
			cSeriesFpgaSdHelper.ConditionalAddFpgaContent(root, "NI_9213", Resources.LocalizedStrings.CSeriesTemperatureInputModule);
        }
    }
}
