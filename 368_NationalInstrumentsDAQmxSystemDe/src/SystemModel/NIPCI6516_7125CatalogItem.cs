/*
 * Describes one PCI digital output device for the catalog. Build creates a DigitalIOPCIModuleKind
 * root and then sets 32 output lines across four ports, the port list, a power-up state for each
 * line, and flags for power-up state support, reset, self-test and self-calibration. The power-up
 * data is two parallel arrays, one of line names and one of states. Both have 32 entries in the
 * same order, so changing the line set means editing the output line list and both arrays together
 * to keep them equal in length and order.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Build does not read these attribute values; only the hardware identifier's last number and
    /// the class name differ from the input-only item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6516_7125CatalogItem), AccessModifier = CatalogAccessModifier.CatalogOnly)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7125)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    public class NIPCI6516_7125CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Gets the name of the system model root node.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NIPCI6516_7125", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
     
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Every later SetValue targets this root, so it has to be created first; the literal
            // repeats the local name of Name.
            var root = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6516_7125");
            // Only the digital output soft front panel is offered, consistent with no input lines
            // being set.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Thirty-two lines, port0 through port3 with eight lines each, in port order and then
            // line order.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7"});
            // Besides the four physical ports, port0_32 is listed as a separate entry, giving five
            // port names.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] {"port0", "port0_32", "port1", "port2", "port3"});
            // This list is identical to DOLines, so every output line also has a power-up state
            // entry.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7"});
            // All 32 states are Low; the count equals the 32 line names just above, and the
            // entries follow that list's order, so a new line needs a matching state at the same
            // position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
            // The flag is set true together with the two power-up arrays; the input-only item sets
            // none of these three symbols.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is declared unsupported here, as on the other PCI digital I/O
            // items.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
