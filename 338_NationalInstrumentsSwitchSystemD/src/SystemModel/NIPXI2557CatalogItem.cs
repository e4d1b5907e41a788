/*
 * Registers one PXI switch module in the catalog and marks it detectable through the attributes.
 * Build uses one builder for three ordered steps. It creates the module, adds diagnostic support
 * to it and attaches one multiplexer topology through a helper that shares the builder, and both
 * later steps take the module returned by the first.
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
    [ExportItemToCatalog(typeof(NIPXI2557CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2557", 1, 0x1093, 0x72D7)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2557CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The module object returned here is what the diagnostic and topology calls below work
            // on.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2557");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Only one topology value is passed for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2557Topology.Single8x1Multiplexer);
        }

        /// <summary>
        /// The local name is kept equal to the identifier string given to BuildPxi1Module.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2557", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
