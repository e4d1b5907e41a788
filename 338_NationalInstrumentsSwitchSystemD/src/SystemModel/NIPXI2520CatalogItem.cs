/*
 * Registers a catalog entry for a relay module. Build creates the module element under the relay
 * display string, adds diagnostic support, then attaches a single topology. No accessory slot is
 * added.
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
    /// Catalog export and hardware identity attributes; detection is declared as None.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2520CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2520", 0x1, 0x1093, 0x764c)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2520CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local part equals the literal passed to BuildPxi1Module below.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2520", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var deviceElement = builder.BuildPxi1Module(
               SwitchPxiModuleDAQmxKind.Name,
               LocalizedStrings.PXI_Relay_Module,
               "NIPXI2520");
            // Diagnostic support is added only after the element exists, because the call needs
            // it.
            builder.AddDiagnosticSupport(deviceElement);

            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // X80SPST is the sole topology given to the device element.
            topologyHelper.AddTopologyPropertiesForDevice(
                deviceElement,
                PXI2520Topology.X80SPST);
        }
    }
}
