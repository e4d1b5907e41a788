/*
 * Registers a catalog entry for a signal-insertion switch module. Build creates the module element
 * first, then adds diagnostic support and a single topology to it, with no accessory slot.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;

#pragma warning disable 649

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Attributes supplying export and identity metadata; like the 2512 item, the module metadata
    /// passes 2 as its second argument.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2514CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2514", 0x1, 0x1093, 0x7455)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 2, 0)]
    public class NIPXI2514CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Its local part matches the literal passed to BuildPxi1Module, so the two stay in step.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2514", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var deviceElement = builder.BuildPxi1Module(
               SwitchPxiModuleDAQmxKind.Name,
               LocalizedStrings.PXI_Signal_Insertion_Switch_Module,
               "NIPXI2514");
            builder.AddDiagnosticSupport(deviceElement);

            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // Independent is the single topology attached to the element.
            topologyHelper.AddTopologyPropertiesForDevice(
                deviceElement,
                PXI2514Topology.Independent);
        }
    }
}
