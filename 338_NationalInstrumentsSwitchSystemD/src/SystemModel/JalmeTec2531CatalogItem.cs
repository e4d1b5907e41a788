/*
 * Describes the NI PXIe-2531 matrix switch for the system model catalog. The class attributes give
 * its hardware identity, detection setting and the connector module it sits on. Build asks the
 * builder for a PXIe module process using the DAQmx switch kind and the localized matrix-module
 * label. It then adds diagnostic support, a terminal block accessory slot and the allowed
 * topologies to that same process. Each later call takes the process as its first argument, so
 * BuildPxieModule must run first.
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
    /// The model string and the last identifier number are the values that differ from the sibling
    /// items; the 1 and 4243 match all of them.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec2531CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2531", 1, 4243, 29877)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2531CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name is the same literal that Build passes as the last argument to
        /// BuildPxieModule.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2531", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");


        /// <summary>
        /// Defines a catalog item for a PXIe switch
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Get a module high-level helper
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Create a source fragment of the PXI switch 
            IProcess ps = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "JalmeTec2531");
            // Runs on the process just created, before any accessory or topology is attached to
            // it.
            builder.AddDiagnosticSupport(ps);
            // Slot "TerminalBlock" at index 0 offers four accessory names, which differ from the
            // seven listed for the 2532.
            moduleHighLevelHelper.AddAccessorySlot(ps, "TerminalBlock", 0, new[] { "NITB2648", "NITB2649", "NITB2650", "NITB2651" }, LocalizedStrings.Terminal_Block);

            // Create a TopologyHelper
            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // Five one-wire matrix options are passed, in this order, all taken from
            // PXI2531Topology.
            topologyHelper.AddTopologyPropertiesForDevice(ps, new TopologyOption[]
            {
              PXI2531Topology.OneWire4x128Matrix, PXI2531Topology.OneWire8x64Matrix, 
              PXI2531Topology.OneWireDual4x64Matrix, PXI2531Topology.OneWireDual8x32Matrix,
              PXI2531Topology.OneWireSixteen2x16Matrix
            });

        }
    }
}
