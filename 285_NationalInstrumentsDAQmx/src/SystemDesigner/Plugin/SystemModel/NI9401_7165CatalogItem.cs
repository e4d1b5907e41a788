/*
 * Describes one C Series digital module as a catalog item. Build gets a module helper from the
 * builder and creates a root process under the CompactDAQ module kind. It then records on that
 * root the supported soft front panels, the counter and digital channel names, the discovery
 * capabilities, a chassis connector and an accessory slot. Every later call targets the root
 * returned by CreateRoot, so that call has to come first. License, export, hardware-identifier and
 * module metadata come from the class attributes, not from Build.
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
    /// Represents a soft catalog item for a NI_9401_7165 C Series module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NI9401_7165CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29029)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9401_7165CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// The soft catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9401_7165", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the same builder, so the root it creates can be passed
            // straight back into builder.SetValue.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The name string "NI9401_7165" matches the local name of the static Name field, so
            // change both together.
            IProcess root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9401_7165", null, 1);
            // The panel list covers counter input, counter output, digital input and digital
            // output, which matches the channel kinds set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Counter output has five entries, while counter input has four: it adds "freqout" to
            // ctr0 through ctr3.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // All eight digital input lines are on port0, so the DIPorts value below names just
            // that one port.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0" });
            // The same eight port0 lines are listed for output as for input, so each line appears
            // under both directions.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // The reset and self-test values are plain integers of 1. The third value declares
            // that self-calibration is not supported.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector name uses the {namespace}local form in the same namespace as Name. It
            // refers to the same CompactDAQDefinition type as the WithModuleMetadata attribute.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            // Adds accessory slot "Connector0" at index 0, accepting only the "25-Pin TB"
            // accessory type.
            helper.AddAccessorySlot(root, "Connector0", 0, new string[] { "25-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
