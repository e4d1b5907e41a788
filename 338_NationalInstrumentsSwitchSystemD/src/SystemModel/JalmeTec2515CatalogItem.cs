/*
 * Describes the NI PXIe-2515 signal insertion switch module as an exported catalog item. Build
 * first creates a PXIe module process through the builder. It then feeds that process to
 * diagnostic setup and to a SwitchTopologyHelper, so the two later calls need the first. The class
 * holds no instance state.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// CatalogItem for NI PXIe-2515.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2515CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2515", 1, 4243, 29870)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2515CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2515", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2515 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind here matches the SwitchPxiModuleDAQmxKind the class exports as, and
            // "JalmeTec2515" is the same text as the local part of Name; change them together.
            var maxPxiModuleProcess = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Signal_Insertion_Switch_Module, "JalmeTec2515");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Only the Independent PXI2515Topology value is handed to the helper for this module.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2515Topology.Independent);
        }
    }
}
