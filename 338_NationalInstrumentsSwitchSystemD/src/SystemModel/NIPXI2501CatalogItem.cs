/*
 * Registers a catalog entry for a multiplexer switch module and assembles its model element when
 * the catalog calls Build. Build first creates the module element. It then attaches diagnostic
 * support, a terminal-block accessory slot and the permitted switch topologies to that same
 * element. Each later step takes the element returned by the first call, so BuildPxi1Module has to
 * run before the others.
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
    /// The export and hardware identity come from these attributes rather than from Build, and
    /// hardware detection is declared as None.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2501CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2501", 0x1, 0x1093, 0x9020)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2501CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Namespace-qualified name of this item; its local part is the same text as the literal
        /// passed to BuildPxi1Module below, so the two must be changed together.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2501", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is fetched from the builder before the element exists because only
            // the accessory-slot step below needs it.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var deviceElement = builder.BuildPxi1Module(
               SwitchPxiModuleDAQmxKind.Name,
               LocalizedStrings.PXI_Multiplexer_Switch_Module,
               "NIPXI2501");
            builder.AddDiagnosticSupport(deviceElement);
            // Adds one slot, at index 0 and keyed TerminalBlock, that lists exactly the two given
            // accessory names.
            helper.AddAccessorySlot(deviceElement, "TerminalBlock", 0, new[] { "NITB2605", "NITB2606" }, LocalizedStrings.Terminal_Block);

            SwitchTopologyHelper topologyHelper = new SwitchTopologyHelper(builder);
            // All eight listed topology values go to the device element in a single call,
            // including the two amplified multiplexer variants.
            topologyHelper.AddTopologyPropertiesForDevice(
                deviceElement,
                PXI2501Topology.OneWire48x1Multiplexer,
                PXI2501Topology.OneWire48x1AmplifiedMultiplexer,
                PXI2501Topology.TwoWire24x1Multiplexer,
                PXI2501Topology.TwoWire24x1AmplifiedMultiplexer,
                PXI2501Topology.TwoWireDual12x1Multiplexer,
                PXI2501Topology.TwoWireQuad6x1Multiplexer,
                PXI2501Topology.TwoWire4x6Matrix,
                PXI2501Topology.FourWire12x1Multiplexer);
        }
    }
}
