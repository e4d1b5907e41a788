/*
 * Describes a C Series relay output module as a catalog item, under the relay-output localized
 * description. Build creates a root under the CompactDAQ module kind and sets counter output and
 * digital output panels and channels, the discovery capabilities and a chassis connector. Unlike
 * the digital modules here, it adds no accessory slot. Each SetValue call and the connector call
 * depend on the root returned by CreateRoot.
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
    /// Represents a soft catalog item for a NI_9481_7164 C Series module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NI9481_7164CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29028)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9481_7164CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// The soft catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9481_7164", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the relay-output description, not the digital one, and its name string
            // matches the local name of Name.
            IProcess root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesRelayOutputModule, "NI9481_7164", null, 1);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Four counter outputs, ctr0 through ctr3, with no "freqout" entry.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Only four output lines, port0/line0 through port0/line3, are declared. No input
            // lines or ports are set.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // Reset and self-test are integer 1 and self-calibration is false, as in the other C
            // Series items.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The "cSeries" connector is the last call in Build. No AddAccessorySlot call follows,
            // so the item has no accessory slot.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}
