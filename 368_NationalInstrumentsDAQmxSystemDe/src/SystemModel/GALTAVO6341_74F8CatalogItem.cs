/*
 * Defines one USB multifunction I/O device model for the system designer catalog. The class is
 * exported to the catalog with license and hardware-identifier metadata, and hardware detection is
 * marked as not supported. When the catalog item is created, its Build method assembles the device
 * model from literal values only and reads nothing from hardware. It creates a root device of the
 * X Series USB kind, attaches fixed lists of analog, counter and digital resources plus reset,
 * self-test and self-calibration settings, and finally adds one upstream USB connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Creates an GALTAVO6341_74F8 instance.</summary>
    [ExportItemToCatalog(typeof(GALTAVO6341_74F8CatalogItem))]
    [PartMetadata("LicenseIdentifier", new[]
        {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}"
        })]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithHardwareIdentifierMetadata(
        2,
        0x3923,
        0x74F8)]


    public class GALTAVO6341_74F8CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Qualified name of this item in the plugin's system-model XML namespace; its local part
        // is the same text that Build passes to CreateRoot as the device identifier, so changing
        // one means changing the other.
        public static readonly XName Name = XName.Get("GALTAVO6341_74F8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept for the whole method because the root it creates is also
            // the target of AddConnector at the end.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the root node under the X Series USB kind, labelled with the localized
            // multifunction I/O string; every SetValue call below writes onto this returned node.
            var device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6341_74F8");

            // Lists the analog, counter and digital soft front panel identifiers this device
            // offers.
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                   "NationalInstruments.InstrumentFramework.AnalogInput",
                   "NationalInstruments.InstrumentFramework.AnalogOutput",
                   "NationalInstruments.InstrumentFramework.CounterInput",
                   "NationalInstruments.InstrumentFramework.CounterInput",
                   "NationalInstruments.InstrumentFramework.CounterOutput",
                   "NationalInstruments.InstrumentFramework.DigitalInput",
                   "NationalInstruments.InstrumentFramework.DigitalOutput"
                });

		// Sixteen physical analog inputs, ai0 through ai15, in ordinal string order, so ai10 to
		// ai15 sit between ai1 and ai2.
		builder.SetValue(device, DAQmxSymbols.AIChannels, new[]{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"});
		// Thirteen internal analog input channels, each named as one point measured against
		// another, for example ao0 against aognd or the board temperature sensor against aignd.
		builder.SetValue(device, DAQmxSymbols.AIInternalChannels, new[]{"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
		// Two analog outputs, the same names that the _ao0_vs_aognd and _ao1_vs_aognd internal
		// channels above refer to.
		builder.SetValue(device, DAQmxSymbols.AOChannels, new[]{"ao0","ao1"});
		builder.SetValue(device, DAQmxSymbols.CIChannels, new[]{"ctr0","ctr1","ctr2","ctr3"});
		// Counter output lists the same four counters as counter input plus freqout, giving five
		// entries.
		builder.SetValue(device, DAQmxSymbols.COChannels, new[]{"ctr0","ctr1","ctr2","ctr3","freqout"});
		// Twenty-four digital input lines, eight on each of port0, port1 and port2; the DOLines
		// list below is identical, so input and output cover the same lines.
		builder.SetValue(device, DAQmxSymbols.DILines, new[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
		// Port names match the port prefixes used in the line lists.
		builder.SetValue(device, DAQmxSymbols.DIPorts, new[]{"port0","port1","port2"});
		builder.SetValue(device, DAQmxSymbols.DOLines, new[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
		builder.SetValue(device, DAQmxSymbols.DOPorts, new[]{"port0","port1","port2"});
		// Lines whose power-up state can be set, the same 24 names in the same order as the input
		// and output lines.
		builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
		// Every power-up state entry is High, set alongside the line list above.
		builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High});
		// Marks the power-up state lists above as supported for this device.
		builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
		// Reset and self-test modes are both set to the integer 1, and self-calibration is enabled
		// on the next line but one.
		builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
		builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
		builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);


            // The connector is built through its own helper from the common UsbConnector name, the
            // USB connector display name and the label USB.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var usbConnector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set to Upstream before the connector is attached, so the device
            // receives an already configured connector.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // Attaching the connector last means the root already carries all its resource values
            // when it gains its only connector.
            deviceHelper.AddConnector(device, usbConnector);
        }
    }
}
