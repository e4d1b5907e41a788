/*
 * Catalog entry for one detectable PXI switch module, described through its export, module and
 * hardware identifier attributes. Build creates the module through the builder, adds diagnostic
 * support and attaches one multiplexer topology with a helper built on that same builder. Both of
 * the later calls work on the module object from the first.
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
    [ExportItemToCatalog(typeof(NIPXI2554CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2554", 1, 0x1093, 0x7283)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2554CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The identifier string passed here is the same value as the local name of Name below.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2554");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Only the one topology value is passed for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2554Topology.Single4x1Multiplexer);
        }

        /// <summary>
        /// The identifier is placed in a fixed namespace, so this name stays distinct from names in
        /// other namespaces that share the local part.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2554", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
