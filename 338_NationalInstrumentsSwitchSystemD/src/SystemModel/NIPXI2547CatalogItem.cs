/*
 * Exports one PXI switch module to the catalog and declares its identifier and detection metadata
 * through the attributes. Build builds the module with a localized multiplexer display string,
 * enables diagnostics on it, and then attaches a single topology through a helper constructed from
 * the same builder.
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
    [ExportItemToCatalog(typeof(NIPXI2547CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2547", 1, 0x1093, 0x72D2)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2547CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The module object returned here is reused by the diagnostic and topology calls, so
            // this call has to run before them.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2547");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2547Topology.Single8x1Multiplexer);
        }

        /// <summary>
        /// Its local name is the same identifier that Build passes to BuildPxi1Module.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2547", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
