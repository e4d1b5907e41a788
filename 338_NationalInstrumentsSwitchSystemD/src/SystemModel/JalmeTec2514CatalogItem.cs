/*
 * Describes the NI PXIe-2514 signal insertion switch module as an exported catalog item. Build
 * first asks the builder for a PXIe module process. It then passes that process to diagnostic
 * setup and to a SwitchTopologyHelper, so the two later calls depend on the first one. Nothing is
 * stored between calls except the static Name.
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
    /// CatalogItem for JalmeTec-2514.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2514CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2514", 1, 4243, 29783)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 2, 0)]
    public class JalmeTec2514CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2514", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2514 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // SwitchPxiModuleDAQmxKind matches the generic argument of ICatalogItemExport, and
            // "JalmeTec2514" equals the local part of Name; rename or retype them together.
            var maxPxiModuleProcess = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Signal_Insertion_Switch_Module, "JalmeTec2514");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Independent is the only PXI2514Topology value this class hands to the helper.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2514Topology.Independent);
        }
    }
}
