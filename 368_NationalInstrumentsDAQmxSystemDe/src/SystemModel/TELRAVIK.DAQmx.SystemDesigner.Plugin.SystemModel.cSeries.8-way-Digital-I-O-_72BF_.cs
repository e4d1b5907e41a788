/*
 * Defines a bidirectional digital C Series module for the catalog. Build creates the root
 * definition and then records identical 32-line lists for digital input and for digital output,
 * both on the single port0. It also stores reset, self-test and self-calibration values, adds the
 * cSeries slot connector and finally offers the definition to the FPGA helper. The module has no
 * counter channels, so only the DigitalInput and DigitalOutput soft front panels are listed. Every
 * builder call depends on the definition from CreateRoot, so that call stays first.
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
    [ExportItemToCatalog(typeof(NI9403_72BFCatalogItem))]
    [WithHardwareIdentifierMetadata(0x09, 0x1093, 0x72bf)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem))]
    public class NI9403_72BFCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // The local name matches the "NI9403_72BF" text passed to CreateRoot.
        public static readonly XName Name = XName.Get("NI9403_72BF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var catalogHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var definition = catalogHighLevelHelper.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesDigitalModule,
                "NI9403_72BF",
                null);

            // Two panel names, one for each direction of the shared lines.
            builder.SetValue(definition, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] {  "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Lists line0 to line31 (32 entries) in text order, so line10 through line19 come
            // right after line1 and line2 follows line19.
            builder.SetValue(definition, DAQmxSymbols.DILines,
                new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", });

            builder.SetValue(definition, DAQmxSymbols.DIPorts,
                new[] { "port0" });

            // The same 32 names as the input list. Both lists are written out in full, so a change
            // to one has to be repeated in the other.
            builder.SetValue(definition, DAQmxSymbols.DOLines,
                new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", });

            // Output uses the same single port0 as input.
            builder.SetValue(definition, DAQmxSymbols.DOPorts,
                new[] { "port0" });

            builder.SetValue(definition, DiscoverySymbols.SupportedResetModes, (int)HardwareComponentResetModifiers.ResetHardwareComponent);
            builder.SetValue(definition, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareComponentSelfTestModifiers.SelfTestHardwareComponents);

            // Stored as a plain boolean false on the definition.
            builder.SetValue(definition, DiscoverySymbols.SupportsSelfCalibration, false);

            catalogHighLevelHelper.AddModuleConnector(
                definition,
                new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Add fpga glue contents to the catalogItemBuilder for FPGA targets
            var ruggedFpgaHelper = new CSeriesFpgaSdHelper(builder);
            // Uses the key "NI_9403" together with the digital-module display text.
            ruggedFpgaHelper.ConditionalAddFpgaContent(definition, "NI_9403", LocalizedStrings.CSeriesDigitalModule);
        }
    }
}
