/*
 * Registers a catalog entry for a four-channel temperature input module and defines how its model
 * is built. The class attributes export it to the catalog as internal, tie it to the module
 * definition it plugs into, and give the bus identifiers and dynamic detection used when hardware
 * is discovered. Build creates the root process through the module helper, sets channel lists and
 * discovery capabilities on it, adds the slot connector, and then passes the root to the FPGA
 * helper.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NI9210_7A27CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(BusType.CompactDaq, 4243, 31271)]
    [WithHardwareDetectionMetadata(HardwareDetection.Dynamic)]
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    public class NI9210_7A27CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // The key that other code uses to look up or instantiate this item, qualified by the same
        // plugin namespace as the other items here.
        public static readonly XName Name = XName.Get("NI9210_7A27", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9210_7A27");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            // These internal channels are kept apart from the user-visible ai0 to ai3 list set
            // just above.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_aignd_vs_aignd", "_calref_vs_aignd", "_cjtemp" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // Links this module to the same definition Name that the device items use for their
            // slot connectors.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
            var cSeriesHelper = new CSeriesFpgaSdHelper(builder);
            // Runs after every other value and connector is set on root, and passes the hardware
            // name and the same localized title as the root.
            cSeriesHelper.ConditionalAddFpgaContent(root, "NI_9210", LocalizedStrings.CSeriesTemperatureInputModule);
        }
    }
}
