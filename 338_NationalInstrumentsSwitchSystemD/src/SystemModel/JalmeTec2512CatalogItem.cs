/*
 * Describes the NI PXIe-2512 signal insertion switch module as an exported catalog item. Build
 * first asks the builder for a PXIe module process. It then hands that same process to diagnostic
 * setup and to a SwitchTopologyHelper, so the later steps depend on the first. The class keeps no
 * state beyond its static Name.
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
    /// CatalogItem for NI PXIe-2512.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2512CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2512", 1, 4243, 29782)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 2, 0)]
    public class JalmeTec2512CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2512", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2512 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind passed here is the same SwitchPxiModuleDAQmxKind the class declares through
            // ICatalogItemExport, and the string equals the local part of Name; keep all three in
            // step when renaming.
            var maxPxiModuleProcess = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Signal_Insertion_Switch_Module, "JalmeTec2512");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Independent is the only PXI2512Topology value this class hands to the helper.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2512Topology.Independent);
        }
    }
}
