/*
 * Exports one PXI relay module to the catalog, with the attributes declaring its module, hardware
 * identifier and detection metadata. Build creates the module with the builder, enables
 * diagnostics on it and then hands it to a topology helper constructed from the same builder. That
 * helper attaches the properties for the one topology given.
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
    [ExportItemToCatalog(typeof(NIPXI2559CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2559", 1, 0x1093, 0x72D9)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2559CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The RF relay display string is used here, and the module this call returns is reused
            // by the next two calls.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Relay_Module, "NIPXI2559");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Only one topology value is passed for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2559Topology.Terminated2SPDT);
        }

        /// <summary>
        /// The local name matches the identifier string passed to BuildPxi1Module above.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2559", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
