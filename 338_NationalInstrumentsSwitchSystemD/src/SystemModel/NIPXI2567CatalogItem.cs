/*
 * Exports one PXI relay driver module to the catalog, with its identifier and detection metadata
 * declared as attributes. Build creates the module with the relay driver display string and
 * enables diagnostics on it. It then gives the module a single topology value through a helper
 * built on the same builder, and each of these later steps depends on the module returned first.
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
    [ExportItemToCatalog(typeof(NIPXI2567CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2567", 1, 0x1093, 0x7040)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2567CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // This call must come first because its returned module is the target of both
            // following calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Relay_Driver_Module, "NIPXI2567");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Only one topology value is passed for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2567Topology.Independent);
        }

        /// <summary>
        /// The local name is the same identifier string that Build passes to BuildPxi1Module.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2567", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
