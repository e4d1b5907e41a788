/*
 * Defines the catalog entry for one detectable PXI relay module. The attributes carry the export,
 * module and hardware identifier metadata. Build creates the module with the RF relay display
 * string, adds diagnostic support to it and then attaches its topology properties through a helper
 * that shares the builder.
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
    [ExportItemToCatalog(typeof(NIPXI2548CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2548", 1, 0x1093, 0x72D3)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2548CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // This item uses the RF relay display string, not the multiplexer one, and the module
            // returned here feeds the next two calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Relay_Module, "NIPXI2548");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Only the one topology value is passed.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2548Topology.X4SPDT);
        }

        /// <summary>
        /// The local name equals the identifier string given to BuildPxi1Module.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2548", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
