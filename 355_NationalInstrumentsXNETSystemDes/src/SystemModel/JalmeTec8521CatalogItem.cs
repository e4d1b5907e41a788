using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the PXIe-8521 module.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec8521CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 31261)]
    // CompactPciePeripheralConnectorCatalogItem is an arbitrary catalog item
    // in the Pxi Desktop plugin, and from a non-LV assembly.  The reason for using
    // this item is that it happens to have exactly one PXIe connector.
    [WithModuleMetadata(typeof(CompactPciePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec8521CatalogItem : ICatalogItemExport<XNETPXIModuleKind>
    {
        /// <summary>
        /// Qualified name for this element in system model namespace.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec8521", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds a system model for this instance.
        /// </summary>
        /// <param name="builder">The system model instance builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The three module catalog items share this structure; they differ in hardware
            // identifier, name, and whether link speed and multiple-speed support are set.
            var catalog = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Define 8521 catalog instance
            var root = catalog.CreateRoot(XNETPXIModuleKind.Name, LocalizedStrings.JalmeTec8521, "JalmeTec8521", null, 1);

            // Set Supported Reset Modes.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);

            // Set Supported Self Test Modes.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Define Physical Connections
            catalog.AddModuleConnector(root, new SlotConnectorInfo("PXIeConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}CompactPciePeripheralConnector"));

            // Define Software Connections
            var portHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Each port is an instance of the AEPort catalog item, so all four pick up its
            // connector and port kinds. The names "AEPort1" to "AEPort4" are given as literal
            // strings here.
            var port1Instance = portHelper.CreateInstance(AEPortCatalogItem.Name, LocalizedStrings.AEPort1, "AEPort1");
            // Ports are added in order one to four, which is the order they are attached to the
            // module.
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
