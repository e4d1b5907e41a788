/*
 * Catalog entry for one detectable PXI relay module, with its identity declared in the attributes.
 * Build creates the module with the RF relay display string, adds diagnostic support to it, and
 * then applies a single topology through a helper built on the same builder. Both later steps use
 * the module object returned by the first.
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
    [ExportItemToCatalog(typeof(NIPXI2558CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2558", 1, 0x1093, 0x72D8)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2558CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // This call must come first because its returned module is the target of both
            // following calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Relay_Module, "NIPXI2558");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single topology value is passed here.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2558Topology.X4SPDT);
        }

        /// <summary>
        /// The local name equals the identifier passed to BuildPxi1Module in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2558", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
