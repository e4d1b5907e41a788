/*
 * Describes the NI PXIe-2527 multiplexer switch module as an exported catalog item. Build fetches
 * a module helper, creates a PXIe module process and adds diagnostic support to it. It then
 * declares a terminal block accessory slot on that process and attaches topologies through a
 * SwitchTopologyHelper. Each later step takes the process from the creation step, so that step
 * must run first.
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
    /// CatalogItem for NI PXIe-2527.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2527CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2527", 1, 4243, 29637)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2527CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2527", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2527 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Fetching the helper before the process exists is harmless, since the helper is only
            // used after the process has been created.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // SwitchPxiModuleDAQmxKind matches the ICatalogItemExport type argument, and
            // "JalmeTec2527" equals the local part of Name.
            var process = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Multiplexer_Switch_Module, "JalmeTec2527");
            builder.AddDiagnosticSupport(process);

            // The slot is named "TerminalBlock" and lists only "NITB2627" as an accepted
            // accessory; more names can be added to this array.
            moduleHighLevelHelper.AddAccessorySlot(process, "TerminalBlock", 0, new[] { "NITB2627"}, LocalizedStrings.Terminal_Block);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Six topologies are handed over here, mixing one-, two- and four-wire multiplexers
            // with Independent; these are the only PXI2527Topology values this class supplies.
            switchTopologyHelper.AddTopologyPropertiesForDevice(process, PXI2527Topology.OneWire64x1Multiplexer, PXI2527Topology.OneWireDual32x1Multiplexer, PXI2527Topology.TwoWire32x1Multiplexer, PXI2527Topology.TwoWireDual16x1Multiplexer, PXI2527Topology.FourWire16x1Multiplexer, PXI2527Topology.Independent);
        }
    }
}
