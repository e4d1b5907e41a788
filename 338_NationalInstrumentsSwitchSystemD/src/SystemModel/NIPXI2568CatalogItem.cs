/*
 * Registers one detectable PXI relay module in the catalog, with its export, module and hardware
 * identifier metadata declared in the attributes. Build creates the module with the builder and
 * adds diagnostic support to it. It then passes two topology values in one call to a topology
 * helper that wraps the same builder.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Class used to define a catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2568CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2568", 1, 0x1093, 0x708C)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2568CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The module object returned here is what the diagnostic and topology calls below act
            // on.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Relay_Module, "NIPXI2568");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Two topology values are passed in one call for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2568Topology.X31SPST, PXI2568Topology.X15DPST);
        }

        /// <summary>
        /// The local name matches the identifier string given to BuildPxi1Module in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2568", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
