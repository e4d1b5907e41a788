/*
 * Describes one PXI switch module to the catalog. The attributes export the type and declare its
 * hybrid connector module metadata, its hardware identifier values and that the hardware is
 * detectable. Build then uses the one builder it receives to create the module, add diagnostic
 * support and attach the switch topology properties.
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
    [ExportItemToCatalog(typeof(NIPXI2544CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2544", 1, 0x1093, 0x765F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2544CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // This call must come first because the module object it returns is the target of both
            // following calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2544");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Only one topology value is passed for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2544Topology.Single8x1TerminatedMultiplexer);
        }

        /// <summary>
        /// The local name here is the same identifier string that Build passes to BuildPxi1Module.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2544", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
