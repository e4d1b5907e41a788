/*
 * Registers one detectable PXI relay module in the catalog. Its module metadata attribute passes 2
 * as the first number, where the other items in this set pass 1. Build creates the module with the
 * builder, adds diagnostic support and attaches a single topology through a helper that shares the
 * builder.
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
    [ExportItemToCatalog(typeof(NIPXI2565CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 2, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2565", 1, 0x1093, 0x9050)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2565CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The module object returned here feeds the diagnostic and topology calls, so this
            // call has to run before them.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Relay_Module, "NIPXI2565");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Only one topology value is passed here.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2565Topology.X16SPST);
        }

        /// <summary>
        /// The local name matches the string passed to BuildPxi1Module in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2565", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
