/*
 * Describes the NI PXIe-2532 matrix switch for the catalog. Its steps follow the 2531 item, but
 * the terminal block slot and the topology list are larger. Build creates the module process from
 * the DAQmx switch kind, adds diagnostic support, then uses the module helper for the accessory
 * slot and SwitchTopologyHelper for the topologies. The process returned by BuildPxieModule is
 * what every following call extends, so the order of creation first must stay.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Only the model string and the last identifier number set this entry apart from the other
    /// DAQmx-kind items here.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec2532CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2532", 1, 4243, 29641)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2532CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name matches the "JalmeTec2532" string passed to BuildPxieModule below.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2532", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");


        /// <summary>
        /// Defines a catalog item for a PXIe switch
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Get a module high-level helper
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
  
            // Create a source fragment of the PXI switch 
            IProcess ps = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "JalmeTec2532");
            // Runs on the new process before the accessory slot and topologies are added.
            builder.AddDiagnosticSupport(ps);
            // One slot at index 0 lists seven terminal block names, one of them with a trailing
            // "B".
            moduleHighLevelHelper.AddAccessorySlot(ps, "TerminalBlock", 0, new[] { 
                "NITB2640", "NITB2641", "NITB2642", "NITB2643", "NITB2644", "NITB2645", "NITB2646B" }, LocalizedStrings.Terminal_Block);

            // Create a TopologyHelper
            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // Twelve options are passed: eight one-wire matrix layouts followed by four two-wire
            // ones, all from PXI2532Topology.
            topologyHelper.AddTopologyPropertiesForDevice(ps, new TopologyOption[]
            {
              PXI2532Topology.OneWire16x32Matrix, PXI2532Topology.OneWire4x128Matrix, 
              PXI2532Topology.OneWire8x64Matrix, PXI2532Topology.OneWireDual16x16Matrix,
              PXI2532Topology.OneWireDual4x64Matrix, PXI2532Topology.OneWireDual8x32Matrix,
              PXI2532Topology.OneWireQuad4x32Matrix, PXI2532Topology.OneWireSixteen2x16Matrix,
              PXI2532Topology.TwoWire16x16Matrix, PXI2532Topology.TwoWire4x64Matrix,
              PXI2532Topology.TwoWire8x32Matrix, PXI2532Topology.TwoWireDual4x32Matrix
            });

        }
    }
}
