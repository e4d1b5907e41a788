/*
 * Describes the NI PXIe-2727 programmable resistor module for the catalog. Its steps are the same
 * as the 2725 item's: create the module process with the DAQmx switch kind and the programmable
 * resistor label, add diagnostic support, then add one topology. Only the names, the identifier
 * values and the topology source type differ.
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
    /// The model string and the final identifier number are the values specific to this entry.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec2727CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2727", 1, 4243, 30267)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2727CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name equals the module name string passed to BuildPxieModule.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2727", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Defines a catalog item for a PXIe switch
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Create a source fragment of the PXI switch 
            IProcess ps = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Programmable_Resistor_Module, "JalmeTec2727");
            // Runs on the new process, ahead of the topology step.
            builder.AddDiagnosticSupport(ps);

            // Create a TopologyHelper
            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // A single Independent option from PXI2727Topology is registered.
            topologyHelper.AddTopologyPropertiesForDevice(ps, new TopologyOption[]
            {
              PXI2727Topology.Independent
            });
        }
    }
}
