/*
 * Describes an output-only C Series digital module as a catalog item. Build creates a root under
 * the CompactDAQ module kind and then attaches to it the counter and digital output panels and
 * channels, the discovery capabilities, a chassis connector and an accessory slot. No input
 * channels or input ports are set, so the item offers only output functions. CreateRoot must run
 * before the other calls, because each of them takes its returned root.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents a soft catalog item for a NI_9472_DSUB_7163 C Series module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NI9472DSUB_7163CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29027)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9472DSUB_7163CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// The soft catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9472DSUB_7163", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9472DSUB_7163", null, 1);
            // Only output panels are listed, matching the absence of counter input and digital
            // input values below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Five counter outputs: ctr0 through ctr3, plus "freqout".
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Eight output lines, all on port0, which is the only port given in DOPorts.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // These are the same discovery values as the other C Series items: integer 1 for reset
            // and self-test, with self-calibration off.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // Uses the same "cSeries" connector and CompactDAQDefinition target named in the
            // WithModuleMetadata attribute.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            // Adds one "Connector0" accessory slot at index 0 that accepts "25-Pin TB".
            helper.AddAccessorySlot(root, "Connector0", 0, new string[] { "25-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
