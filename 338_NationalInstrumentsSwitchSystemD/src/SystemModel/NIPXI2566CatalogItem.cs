/*
 * Catalog entry for one detectable PXI relay module, identified by its attributes. Build gets a
 * module helper from the builder and creates the module, then adds diagnostic support. It next
 * adds one accessory slot to the module for a terminal block, and finally attaches two topology
 * values through a topology helper that shares the same builder.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Class used to define a catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2566CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2566", 1, 0x1093, 0x703F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2566CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched before the module exists, but it is used only after
            // BuildPxi1Module has returned the module it needs.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Relay_Module, "NIPXI2566");
            builder.AddDiagnosticSupport(deviceProcess);

            // Adds a slot keyed "TerminalBlock" to the module created above, passing a one-element
            // array of accepted accessory identifiers and a localized label.
            moduleHelper.AddAccessorySlot(deviceProcess, "TerminalBlock", 0, new[] { "NITB2666" }, LocalizedStrings.Terminal_Block);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // Two topology values are passed together for this module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2566Topology.X16SPDT, PXI2566Topology.X8DPDT);
        }

        /// <summary>
        /// The local name equals the identifier passed to BuildPxi1Module.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2566", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
