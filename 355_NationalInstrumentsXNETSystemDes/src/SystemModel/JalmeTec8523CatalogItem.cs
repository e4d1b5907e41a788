using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the PXIe-8523 module.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec8523CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 31320)]
    // CompactPciePeripheralConnectorCatalogItem is an arbitrary catalog item
    // in the Pxi Desktop plugin, and from a non-LV assembly.  The reason for using
    // this item is that it happens to have exactly one PXIe connector.
    [WithModuleMetadata(typeof(CompactPciePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec8523CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        /// <summary>
        /// Qualified name for this element in system model namespace.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec8523", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a system model for this instance.
        /// </summary>
        /// <param name="builder">The system model instance builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This is the only one of the three modules that marks itself as supporting more than
            // one link speed.
            var catalog = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Define 8523 catalog instance
            var root = catalog.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.JalmeTec8523, "JalmeTec8523", null, 1);

            // Set Supported Reset Modes.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);

            // Set Supported Self Test Modes.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Set multiple link speeds supported on the 8523.
            builder.SetValue(root, XNETSymbols.XNET_EnetSupportsMultipleLinkSpeeds, true);

            // Set link speeds.
            builder.SetValue(root, XNETSymbols.XNET_EnetLinkSpeedConfigured, XNET_EnetLinkSpeedEnum.OneThousandMbs);
            // Both speeds default to 1000 Mb/s. Because SupportsMultipleLinkSpeeds is true, the
            // pane can offer the configured speed for editing when the item matches discovered
            // hardware.
            builder.SetValue(root, XNETSymbols.XNET_EnetLinkSpeed, XNET_EnetLinkSpeedEnum.OneThousandMbs);

            // Define Physical Connections
            catalog.AddModuleConnector(root, new SlotConnectorInfo("PXIeConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}CompactPciePeripheralConnector"));

            // Define Software Connections
            var portHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Port names and order match the 8521 and 8522, so a port keeps its name across the
            // three modules.
            var port1Instance = portHelper.CreateInstance(AEPortCatalogItem.Name, LocalizedStrings.AEPort1, "AEPort1");
            catalog.AddConnector(root, port1Instance);
            var port2Instance = portHelper.CreateInstance(AEPortCatalogItem.Name, LocalizedStrings.AEPort2, "AEPort2");
            catalog.AddConnector(root, port2Instance);
            var port3Instance = portHelper.CreateInstance(AEPortCatalogItem.Name, LocalizedStrings.AEPort3, "AEPort3");
            catalog.AddConnector(root, port3Instance);
            var port4Instance = portHelper.CreateInstance(AEPortCatalogItem.Name, LocalizedStrings.AEPort4, "AEPort4");
            catalog.AddConnector(root, port4Instance);
        }
    }
}
