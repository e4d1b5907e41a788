/*
 * Describes the NI PXIe-2739 matrix switch for the catalog, built on the CA4 module kind. The kind
 * named in the class declaration and the kind whose Name is passed to BuildPxieModule are the same
 * type. Build then adds diagnostic support and a single topology to that process, with no
 * accessory slot.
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
    /// The model string and the last identifier number are the values that identify this module.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec2739CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2739", 1, 4243, 30449)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2739CatalogItem : ICatalogItemExport<SwitchPxiModuleCA4Kind>
    {
        /// <summary>
        /// The local name equals the "JalmeTec2739" string passed to BuildPxieModule.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2739", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Defines a catalog item for a PXIe switch
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Create a source fragment of the PXI switch 
            IProcess ps = builder.BuildPxieModule(SwitchPxiModuleCA4Kind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "JalmeTec2739");
            // Runs on the process just created, ahead of the topology step.
            builder.AddDiagnosticSupport(ps);

            // Create a TopologyHelper
            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // Only a two-wire 16x16 matrix option is passed.
            topologyHelper.AddTopologyPropertiesForDevice(ps, new TopologyOption[]
            {
              PXI2739Topology.TwoWire16x16Matrix
            });
        }
    }
}
