/*
 * Builds the catalog entry for a C Series strain bridge input module. Build gets the module helper
 * from the builder and creates the root node first, because every later setting targets that node.
 * It then sets the soft front panel, analog input channels and discovery flags, and adds a
 * CompactDAQ slot connector and FPGA content.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new [] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9237_7285CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29317)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetected)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9237_7285CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9237_7285", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var process = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesStrainBridgeInputModule, "NI9237_7285");

            builder.SetValue(process,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new [] { "NationalInstruments.InstrumentFramework.AnalogInput" });

            // Only analog input channels are set for this module: four, ai0 through ai3.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3" });

            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);

            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Reset and self-test modes are both 1, but self-calibration is false, unlike the
            // multifunction items in this document.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);

            highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));

            // The FPGA helper wraps the same builder, so its content lands on this catalog item.
            // It receives the root node, a different identifier string and the same display text
            // used for the root.
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            fpgaHelper.ConditionalAddFpgaContent(process, "NI_9237", LocalizedStrings.CSeriesStrainBridgeInputModule);
        }
    }
}
