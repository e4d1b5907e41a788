/*
 * Registers one PXI relay module in the catalog, identified and marked detectable by its
 * attributes. Build creates the module with the builder, enables diagnostics for it and then gives
 * it a single topology through a topology helper that wraps the same builder, so all three steps
 * act on one module.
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
    [ExportItemToCatalog(typeof(NIPXI2549CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2549", 1, 0x1093, 0x72D4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2549CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // This call must come first because the returned module object is needed by both
            // following calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Relay_Module, "NIPXI2549");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single topology value is passed for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2549Topology.Terminated2SPDT);
        }

        /// <summary>
        /// The local name is kept equal to the identifier passed to BuildPxi1Module above.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2549", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
