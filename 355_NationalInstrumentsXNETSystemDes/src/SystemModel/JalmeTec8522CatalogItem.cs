using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the PXIe-8522 module.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec8522CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 31319)]
    // CompactPciePeripheralConnectorCatalogItem is an arbitrary catalog item
    // in the Pxi Desktop plugin, and from a non-LV assembly.  The reason for using
    // this item is that it happens to have exactly one PXIe connector.
    [WithModuleMetadata(typeof(CompactPciePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec8522CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        /// <summary>
        /// Qualified name for this element in system model namespace.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec8522", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a system model for this instance.
        /// </summary>
        /// <param name="builder">The system model instance builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same build steps as the 8521, plus a default link speed of 1000 Mb/s.
            var catalog = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Define 8522 catalog instance
            var root = catalog.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.JalmeTec8522, "JalmeTec8522", null, 1);

            // Set Supported Reset Modes.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);

            // Set Supported Self Test Modes.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Set link speeds.
            builder.SetValue(root, XNETSymbols.XNET_EnetLinkSpeedConfigured, XNET_EnetLinkSpeedEnum.OneThousandMbs);
            // Configured and actual link speed both start at 1000 Mb/s. Without
            // SupportsMultipleLinkSpeeds, the configuration pane never offers the configured speed
            // as an editable choice for this module.
            builder.SetValue(root, XNETSymbols.XNET_EnetLinkSpeed, XNET_EnetLinkSpeedEnum.OneThousandMbs);

            // Define Physical Connections
            catalog.AddModuleConnector(root, new SlotConnectorInfo("PXIeConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}CompactPciePeripheralConnector"));

            // Define Software Connections
            var portHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Ports are created from the shared AEPort catalog item, in the same order and with
            // the same names as on the other modules.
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
