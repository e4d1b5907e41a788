/*
 * Describes a PCI digital I/O device for the catalog. Its attributes tie it to licenses,
 * physical-only detection and a hardware identifier, and Build creates one root item of the
 * digital I/O PCI module kind. Each SetValue call then adds one property: two front panels,
 * sixteen input lines on port0 and port1, sixteen output lines on port2 and port3, and power-up
 * states for the output lines. The power-up line list and the power-up state array are parallel,
 * so they must keep the same length and order. No accessory slot is added, and the item sets no
 * analog or counter channels.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Pxi.SystemModel;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// An item that describes a physical digital I/O device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new [] { LicenseIdentifiers.LabVIEW, LicenseIdentifiers.ProtectedDaqMx })]
    [ExportItemToCatalog(typeof(NIPCI6518_7127CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareDetectionMetadata(HardwareDetection.PhysicalOnly)]
    [WithHardwareIdentifierMetadata(1, 4243, DeviceIds.NIPCI6518_7127)]
    public class NIPCI6518_7127CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {                                           
        /// <summary>
        /// The NIPCI6518_7127 type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6518_7127", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // NIPCI6518_7127
            var item = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(
                kind: DigitalIOPCIModuleKind.Name, 
                description: LocalizedStrings.DigitalIODevice, 
                name: "NIPCI6518_7127",
                hardwareId: null,
                scpiDriverId: ModuleAbstractionInstrumentDriverIdentifiers.DAQmx);
            // Only the digital input and digital output panels are listed, which matches a device
            // that sets no analog or counter channel properties.
            builder.SetValue(item, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[]
                {
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });
            // Input lines cover port0 and port1, eight lines each, for sixteen in all. The output
            // lines use port2 and port3 instead, so no line name appears in both directions on
            // this device.
            builder.SetValue(item, DAQmxSymbols.DILines, new string[]
                {
                    "port0/line0",
                    "port0/line1",
                    "port0/line2",
                    "port0/line3",
                    "port0/line4",
                    "port0/line5",
                    "port0/line6",
                    "port0/line7",
                    "port1/line0",
                    "port1/line1",
                    "port1/line2",
                    "port1/line3",
                    "port1/line4",
                    "port1/line5",
                    "port1/line6",
                    "port1/line7"
                });
            // Besides the two eight-line ports, port0_16 is listed as a third input port name.
            // This list is written out by hand rather than derived from the line list above, so
            // editing the lines does not change it.
            builder.SetValue(item, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port1" });
            // Output lines repeat the input layout on port2 and port3, eight lines per port.
            builder.SetValue(item, DAQmxSymbols.DOLines, new string[]
                {
                    "port2/line0",
                    "port2/line1",
                    "port2/line2",
                    "port2/line3",
                    "port2/line4",
                    "port2/line5",
                    "port2/line6",
                    "port2/line7",
                    "port3/line0",
                    "port3/line1",
                    "port3/line2",
                    "port3/line3",
                    "port3/line4",
                    "port3/line5",
                    "port3/line6",
                    "port3/line7"
                });
            // As with the input ports, port2_16 sits between the two eight-line ports. This list
            // must be kept in step with the output lines by hand.
            builder.SetValue(item, DAQmxSymbols.DOPorts, new string[] { "port2", "port2_16", "port3" });
            // Power-up states apply only to the sixteen output lines, listed in the same order as
            // the DOLines entries. The next array gives one state per entry here: index 0 pairs
            // port2/line0 with its first state, and index 15 pairs port3/line7 with its last.
            builder.SetValue(item, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
                {
                    "port2/line0",
                    "port2/line1",
                    "port2/line2",
                    "port2/line3",
                    "port2/line4",
                    "port2/line5",
                    "port2/line6",
                    "port2/line7",
                    "port3/line0",
                    "port3/line1",
                    "port3/line2",
                    "port3/line3",
                    "port3/line4",
                    "port3/line5",
                    "port3/line6",
                    "port3/line7"
                });
            // Sixteen entries, all Low, one for each line in the preceding list. Adding or
            // removing a line there needs the same change here, or the two arrays fall out of
            // alignment.
            builder.SetValue(item, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
                {
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                });
            // Marks the power-up line and state properties set above as applying to this device.
            builder.SetValue(item, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode is the ReinitializeHardware value cast to int, while the PCI-6519
            // item sets its reset mode from ResetModes.Soft.
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is marked unsupported, unlike the multifunction devices.
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
