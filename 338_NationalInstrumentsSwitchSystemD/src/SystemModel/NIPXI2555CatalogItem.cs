/*
 * Exports one PXI switch module to the catalog and declares its identifier and detection metadata
 * through the attributes. When Build is called, it creates the module with the builder, enables
 * diagnostics for it and passes it to a topology helper built on the same builder. That helper
 * adds the properties for the module's single topology.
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
    [ExportItemToCatalog(typeof(NIPXI2555CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2555", 1, 0x1093, 0x72D5)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2555CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // This call runs first because the module object it returns is the target of both
            // following calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2555");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single topology value is passed here.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2555Topology.Single4x1TerminatedMultiplexer);
        }

        /// <summary>
        /// The local name matches the string passed to BuildPxi1Module in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2555", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
