/*
 * Catalog entry for one PXI switch module, with its hardware identifier, detection and module
 * metadata declared as attributes. Build runs three steps in order against the same builder: it
 * creates the module, adds diagnostic support and applies topology properties. The second and
 * third steps both depend on the module object returned by the first.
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
    [ExportItemToCatalog(typeof(NIPXI2546CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2546", 1, 0x1093, 0x72D1)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2546CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2546");
            builder.AddDiagnosticSupport(deviceProcess);

            // The helper wraps the same builder, so the topology properties it adds go into this
            // catalog item.
            var topologyHelper = new SwitchTopologyHelper(builder);
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2546Topology.Dual4x1Multiplexer);
        }

        /// <summary>
        /// The local name matches the string passed to BuildPxi1Module in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2546", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
