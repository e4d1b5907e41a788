/*
 * Describes one detectable PXI relay module to the catalog through its export, module and hardware
 * identifier attributes. Build creates the module with the builder and adds diagnostic support to
 * it. It then hands the module to a topology helper together with two topology values in a single
 * call, and the helper wraps that same builder.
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
    [ExportItemToCatalog(typeof(NIPXI2564CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2564", 1, 0x1093, 0x7150)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2564CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // This call must come first because the module object it returns is the target of both
            // following calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Relay_Module, "NIPXI2564");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Two topology values are passed in one call, and both apply to the same module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2564Topology.X16SPST,
                                                          PXI2564Topology.X8DPST);
        }

        /// <summary>
        /// The local name is the same identifier that Build passes to BuildPxi1Module.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2564", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
