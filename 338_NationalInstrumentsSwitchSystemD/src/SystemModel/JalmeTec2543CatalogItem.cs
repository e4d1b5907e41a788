/*
 * Describes the NI PXIe-2543 RF multiplexer for the catalog. Build creates the module process with
 * the DAQmx switch kind and the localized RF multiplexer label. It then adds diagnostic support
 * and a single topology option to that process. There is no accessory slot, so the process is the
 * only object that the two later calls share.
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
    /// The model string and the last identifier number distinguish this entry; the other attribute
    /// values repeat those of the sibling items.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec2543CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2543", 1, 4243, 30139)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2543CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name is the same literal passed as the module name to BuildPxieModule.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2543", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Defines a catalog item for a PXIe switch
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Create a source fragment of the PXI switch 
            IProcess ps = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "JalmeTec2543");
            // Runs on the fresh process, before SwitchTopologyHelper adds its properties.
            builder.AddDiagnosticSupport(ps);

            // Create a TopologyHelper
            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // Only one option is given: a dual 4x1 terminated multiplexer from PXI2543Topology.
            topologyHelper.AddTopologyPropertiesForDevice(ps, new TopologyOption[]
            {
              PXI2543Topology.Dual4x1TerminatedMultiplexer
            });

        }
    }
}
