/*
 * Describes the NI PXIe-2593 RF multiplexer for the catalog. Build creates the module process with
 * the DAQmx switch kind and the RF multiplexer label. It then adds diagnostic support and five
 * topology options to that process. The list mixes plain and terminated multiplexer layouts with
 * an Independent option, so this module has more choices than the other RF items here.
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
    /// The model string and the last identifier number are what identify this module; the remaining
    /// values match the sibling items.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec2593CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2593", 1, 4243, 29644)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2593CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name is the same literal as the third BuildPxieModule argument.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2593", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Defines a catalog item for a PXIe switch
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Create a source fragment of the PXI switch 
            IProcess ps = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "JalmeTec2593");
            // Runs on the freshly built process, before its topologies are set.
            builder.AddDiagnosticSupport(ps);

            // Create a TopologyHelper
            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // Five options are passed in this order: two plain one-wire multiplexers, two
            // terminated ones, then Independent.
            topologyHelper.AddTopologyPropertiesForDevice(ps, new TopologyOption[]
            {
              PXI2593Topology.OneWire16x1Multiplexer, PXI2593Topology.OneWireDual8x1Multiplexer, 
              PXI2593Topology.OneWire8x1TerminatedMultiplexer, PXI2593Topology.OneWireDual4x1TerminatedMultiplexer,
              PXI2593Topology.Independent
            });

        }
    }
}
