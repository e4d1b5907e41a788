/*
 * Registers an eight-line digital input C Series module that also has four counter inputs. Build
 * runs in a fixed order: it gets the module helper, creates the root definition, stores the panel
 * names and the channel and line lists, declares reset and self-test support with self-calibration
 * off, attaches the cSeries connector and ends with the FPGA helper. The values exposed here are
 * the same as those of the 72BB item, apart from the identifiers and the FPGA key.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.PlatformFramework.FabricCatalog;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9422_72BACatalogItem))]
    [WithHardwareIdentifierMetadata(0x09, 0x1093, 0x72ba)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem))]
    public class NI9422_72BACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Matches the "NI9422_72BA" identifier passed to CreateRoot below.
        public static readonly XName Name = XName.Get("NI9422_72BA", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The catalog supplies this helper from the builder, and the root creation and
            // connector steps go through it.
            var catalogHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var definition = catalogHighLevelHelper.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesDigitalModule,
                "NI9422_72BA",
                null);

            builder.SetValue(definition, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] {  "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });

            // Four counter inputs, ctr0 to ctr3; the trailing comma adds no fifth entry.
            builder.SetValue(definition, DAQmxSymbols.CIChannels,
                new[] { "ctr0", "ctr1", "ctr2", "ctr3", });

            // Eight lines, line0 to line7, all on the single port listed next.
            builder.SetValue(definition, DAQmxSymbols.DILines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", });

            builder.SetValue(definition, DAQmxSymbols.DIPorts,
                new[] { "port0" });

            // The reset and self-test enum values are stored as ints.
            builder.SetValue(definition, DiscoverySymbols.SupportedResetModes, (int)HardwareComponentResetModifiers.ResetHardwareComponent);
            builder.SetValue(definition, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareComponentSelfTestModifiers.SelfTestHardwareComponents);

            builder.SetValue(definition, DiscoverySymbols.SupportsSelfCalibration, false);

            // Attaches the definition to a "cSeries" slot. The target is the CompactDAQDefinition
            // name in the plugin namespace, written in expanded form.
            catalogHighLevelHelper.AddModuleConnector(
                definition,
                new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Add fpga glue contents to the catalogItemBuilder for FPGA targets
            var ruggedFpgaHelper = new CSeriesFpgaSdHelper(builder);
            // Called last, with the key "NI_9422" and the same display text used for the root.
            ruggedFpgaHelper.ConditionalAddFpgaContent(definition, "NI_9422", LocalizedStrings.CSeriesDigitalModule);
        }
    }
}
