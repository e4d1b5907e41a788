/*
 * Describes a second USB multifunction I/O device to the system model catalog. The class is
 * exported with license, USB hardware-identifier and detection metadata, and Build writes
 * everything into the definition held by the builder. Build first creates a device root through
 * the device helper, then sets one value per symbol on it: soft front panels, analog, counter and
 * digital channel names, digital power-up defaults, and reset, self-test and self-calibration
 * support. A USB connector is then created, given its direction and added to the root. The only
 * member besides Build is the static item name.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    /// <summary>A catalog item for the NI USB 6216 (733B) Multifunction I/O device.</summary>
    /// <remarks>
    /// This catalog item is visible in the Toolbox in the System Editor and is used to populate the Processes
    /// shown in the System Definition.
    /// </remarks>
    [ExportItemToCatalog(typeof(GALTAVO6216_733BCatalogItem))]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.UsbBusType, 0x3923, 0x733B)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    public class GALTAVO6216_733BCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind> {
        
        /// <summary>The name of this item.</summary>
        public static readonly XName Name = XName.Get("GALTAVO6216_733B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// All values below are written to the deviceSd node returned by CreateRoot, so that call
        /// has to come before any SetValue.
        /// </summary>
        public void Build(ICatalogItemBuilder builder) {
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The identifier string passed here is the same text as the local part of the static
            // Name, so the two have to be changed together.
            var deviceSd = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6216_733B");
            // The strings are instrument-framework panel type names that the device lists as
            // supported.
            builder.SetValue(deviceSd, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
            });


            // Sixteen channels, ai0 to ai15, listed in string-sort order, so "ai10" to "ai15" fall
            // between "ai1" and "ai2".
            builder.SetValue(deviceSd, DAQmxSymbols.AIChannels,
                new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2",
                    "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // These fourteen names all begin with an underscore and are set under their own
            // symbol, apart from the public analog input channel list.
            builder.SetValue(deviceSd, DAQmxSymbols.AIInternalChannels,
                new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd",
                    "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(deviceSd, DAQmxSymbols.AOChannels,
                new string[] { "ao0", "ao1" });
            builder.SetValue(deviceSd, DAQmxSymbols.CIChannels,
                new string[] { "ctr0", "ctr1" });
            // Counter outputs add "freqout" to the two counter names shared with the counter input
            // list.
            builder.SetValue(deviceSd, DAQmxSymbols.COChannels,
                new string[] { "ctr0", "ctr1", "freqout" });
            builder.SetValue(deviceSd, DAQmxSymbols.DILines,
                new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2",
                    "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9",
                    "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                    "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(deviceSd, DAQmxSymbols.DIPorts,
                new string[] { "port0", "port1", "port2" });
            // The same 32 line names as the input list, in the same order, are registered as
            // output lines.
            builder.SetValue(deviceSd, DAQmxSymbols.DOLines,
                new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2",
                    "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9",
                    "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                    "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(deviceSd, DAQmxSymbols.DOPorts,
                new string[] { "port0", "port1", "port2" });
            // The power-up line list holds the same 32 lines but in numeric order, which differs
            // from the input and output lists.
            builder.SetValue(deviceSd, DAQmxSymbols.DigitalPowerUpStateLines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15",
                    "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                    "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Each power-up state is Tristate; this array sits alongside the line list above, so
            // edits to one list should be matched in the other.
            builder.SetValue(deviceSd, DAQmxSymbols.DigitalPowerUpStates,
                new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Marks the device as taking the power-up settings defined by the two lists above.
            builder.SetValue(deviceSd, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as integers, hence the casts from the enum
            // types.
            builder.SetValue(deviceSd, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(deviceSd, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(deviceSd, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector instance is built from the USB connector type name, the USB connector
            // catalog item's display name and the name "USB".
            var usbConnectorSD = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The device end is marked as Upstream (toward the host). The direction is set before the connector is
            // attached to the device.
            connectorHelper.SetConnectorDirection(usbConnectorSD, ConnectorDirection.Upstream);
            // The connector is added after its direction is set, which completes the device
            // definition.
            deviceHelper.AddConnector(deviceSd, usbConnectorSD);
        }
    }
}
