/*
 * Describes the NI PXIe-2525 multiplexer switch module as an exported catalog item of
 * SwitchPxiModuleCA4Kind. Build creates a PXIe module process through the builder. It then passes
 * that process to diagnostic setup and to a SwitchTopologyHelper, so the creation step has to come
 * first. The class holds no instance state.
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
    /// CatalogItem for NI PXIe-2525.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2525CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2525", 1, 4243, 30445)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2525CatalogItem : ICatalogItemExport<SwitchPxiModuleCA4Kind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2525", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2525 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind argument and the ICatalogItemExport type argument are both
            // SwitchPxiModuleCA4Kind, and "JalmeTec2525" equals the local part of Name; keep them
            // aligned.
            var maxPxiModuleProcess = builder.BuildPxieModule(SwitchPxiModuleCA4Kind.Name, LocalizedStrings.PXI_Multiplexer_Switch_Module, "JalmeTec2525");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Five two-wire multiplexer topologies are handed to the helper together; any
            // PXI2525Topology value not listed here is not supplied by this class.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2525Topology.TwoWireSixteen4x1Multiplexer, PXI2525Topology.TwoWireOctal8x1Multiplexer, PXI2525Topology.TwoWireQuad16x1Multiplexer, PXI2525Topology.TwoWireDual32x1Multiplexer, PXI2525Topology.TwoWire64x1Multiplexer);
        }
    }
}
