/*
 * Describes the NI PXIe-2526 multiplexer switch module as an exported catalog item of
 * SwitchPxiModuleCA4Kind. Build makes a PXIe module process and then gives it to diagnostic setup
 * and to a SwitchTopologyHelper, so the process must exist before those two calls. No state lives
 * in the instance.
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
    /// CatalogItem for NI PXIe-2526.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2526CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2526", 1, 4243, 30446)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2526CatalogItem : ICatalogItemExport<SwitchPxiModuleCA4Kind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2526", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2526 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind matches the ICatalogItemExport type argument, and "JalmeTec2526" matches
            // the local part of Name; edit them together.
            var maxPxiModuleProcess = builder.BuildPxieModule(SwitchPxiModuleCA4Kind.Name, LocalizedStrings.PXI_Multiplexer_Switch_Module, "JalmeTec2526");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Two topologies are handed to the helper: a one-wire 158x1 and a two-wire 79x1
            // multiplexer. These are the only PXI2526Topology values this class supplies.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2526Topology.OneWire158x1Multiplexer, PXI2526Topology.TwoWire79x1Multiplexer);
        }
    }
}
