/*
 * Describes one PCI digital output device for the catalog, with the same structure as the
 * preceding output item. Build creates a DigitalIOPCIModuleKind root and sets 32 output lines over
 * four ports, five port names, a Low power-up state per line and capability flags for power-up
 * state, reset, self-test and self-calibration. Power-up data is held as two arrays that must stay
 * equal in length and order: line names and their states. Any change to the set of lines has to be
 * made in the output list and both arrays together.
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
    /// Build does not read these attribute values; the hardware identifier's last number and the
    /// class name are what tell this item apart from the other output item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6517_7126CatalogItem), AccessModifier = CatalogAccessModifier.CatalogOnly)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7126)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    public class NIPCI6517_7126CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Gets the name of the system model root node.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NIPCI6517_7126", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
     
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The root must be created before the SetValue calls, since each one targets it; the
            // literal repeats the local name of Name.
            var root = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6517_7126");
            // Only the digital output soft front panel is listed, matching the absence of input
            // lines.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Thirty-two lines, port0 through port3 with eight lines each, ordered by port and
            // then by line.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7"});
            // port0_32 is listed in addition to the four physical ports, for five port entries in
            // all.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] {"port0", "port0_32", "port1", "port2", "port3"});
            // Same 32 names as DOLines, so each output line receives a power-up state.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7"});
            // Every state is Low, and there are exactly 32 to match the line names above in the
            // same order; a new or removed line needs the same change at the same position here.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
            // Set true alongside the power-up arrays; the input-only item sets none of these.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is declared unsupported, like the other PCI digital I/O items.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
