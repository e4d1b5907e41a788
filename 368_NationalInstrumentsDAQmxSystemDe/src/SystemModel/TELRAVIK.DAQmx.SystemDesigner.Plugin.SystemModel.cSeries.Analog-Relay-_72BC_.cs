/*
 * Describes a C Series module with four digital-input lines and four counter-input channels for
 * the catalog. The class attributes supply license, hardware-identifier and detection metadata.
 * Build fills one definition created by the module helper: it sets the panel names, the channel,
 * line and port lists, the reset, self-test and self-calibration values, and the slot connector,
 * then passes the definition to the FPGA helper. The display text is the generic digital-module
 * string.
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
    [ExportItemToCatalog(typeof(NI9435_72BCCatalogItem))]
    [WithHardwareIdentifierMetadata(0x09, 0x1093, 0x72bc)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem))]
    public class NI9435_72BCCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // The same text as the identifier given to CreateRoot, in the plugin's SystemModel
        // namespace.
        public static readonly XName Name = XName.Get("NI9435_72BC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var catalogHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later call writes to this definition. The final argument is passed as null.
            var definition = catalogHighLevelHelper.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesDigitalModule,
                "NI9435_72BC",
                null);

            builder.SetValue(definition, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] {  "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });

            // Four counter channels, which matches the number of input lines below.
            builder.SetValue(definition, DAQmxSymbols.CIChannels,
                new[] { "ctr0", "ctr1", "ctr2", "ctr3", });

            // Only four lines, line0 to line3. That is half the count of the eight-line input
            // modules.
            builder.SetValue(definition, DAQmxSymbols.DILines,
                new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", });

            // All four lines belong to the one port0.
            builder.SetValue(definition, DAQmxSymbols.DIPorts,
                new[] { "port0" });

            builder.SetValue(definition, DiscoverySymbols.SupportedResetModes, (int)HardwareComponentResetModifiers.ResetHardwareComponent);
            // Cast to int, as with the reset mode on the line above.
            builder.SetValue(definition, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareComponentSelfTestModifiers.SelfTestHardwareComponents);

            builder.SetValue(definition, DiscoverySymbols.SupportsSelfCalibration, false);

            catalogHighLevelHelper.AddModuleConnector(
                definition,
                new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Add fpga glue contents to the catalogItemBuilder for FPGA targets
            var ruggedFpgaHelper = new CSeriesFpgaSdHelper(builder);
            // Uses the key "NI_9435" with the digital-module display text.
            ruggedFpgaHelper.ConditionalAddFpgaContent(definition, "NI_9435", LocalizedStrings.CSeriesDigitalModule);
        }
    }
}
