/*
 * Describes the NI PXIe-2524 multiplexer switch module as an exported catalog item. Unlike the
 * DAQmx-kind modules, it uses SwitchPxiModuleCA4Kind. Build creates a PXIe module process and then
 * passes it to diagnostic setup and to a SwitchTopologyHelper, so the module must exist before
 * either later call. No state is kept beyond the static Name.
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
    /// CatalogItem for NI PXIe-2524.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2524CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2524", 1, 4243, 30444)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2524CatalogItem : ICatalogItemExport<SwitchPxiModuleCA4Kind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2524", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2524 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // SwitchPxiModuleCA4Kind must stay the same kind named in ICatalogItemExport, and
            // "JalmeTec2524" matches the local part of Name.
            var maxPxiModuleProcess = builder.BuildPxieModule(SwitchPxiModuleCA4Kind.Name, LocalizedStrings.PXI_Multiplexer_Switch_Module, "JalmeTec2524");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Five one-wire multiplexer topologies are handed to the helper in a single call; a
            // PXI2524Topology value left out of this list is not supplied by this class.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2524Topology.OneWireSixteen8x1Multiplexer, PXI2524Topology.OneWireOctal16x1Multiplexer, PXI2524Topology.OneWireQuad32x1Multiplexer, PXI2524Topology.OneWireDual64x1Multiplexer, PXI2524Topology.OneWire128x1Multiplexer);
        }
    }
}
