/*
 * Defines a USB multifunction I/O device model for the system designer catalog, built the same way
 * as GALTAVO6341_74F8CatalogItem. Unlike that item, its export attribute sets the catalog access
 * modifier to Internal. The class carries license and hardware-identifier metadata, and hardware
 * detection is marked as not supported. Build creates a root device of the X Series USB kind and
 * attaches literal lists of analog, counter and digital resources, which here are larger: 32
 * analog inputs, 4 analog outputs and 48 digital lines. It then sets the reset, self-test and
 * self-calibration values and adds one upstream USB connector.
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
    /// <summary>Creates an GALTAVO6343RTSI_74F9 instance.</summary>
    [ExportItemToCatalog(typeof(GALTAVO6343RTSI_74F9CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [PartMetadata("LicenseIdentifier", new[]
        {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}"
        })]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithHardwareIdentifierMetadata(
        2,
        0x3923,
        0x74F9)]


    public class GALTAVO6343RTSI_74F9CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Qualified name in the plugin's system-model XML namespace; its local part matches the
        // identifier string that Build passes to CreateRoot, so the two should be kept identical.
        public static readonly XName Name = XName.Get("GALTAVO6343RTSI_74F9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is held for the whole method because AddConnector at the end needs
            // the same root it creates.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the root node under the X Series USB kind with the localized multifunction
            // I/O label; every SetValue call below writes onto this node.
            var device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6343RTSI_74F9");

            // Analog, counter and digital soft front panel identifiers offered for this device,
            // the same list the 6341 item uses.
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

		// Thirty-two analog inputs, ai0 to ai31, in ordinal string order, so ai2 follows ai19 and
		// ai3 follows ai29.
		builder.SetValue(device, DAQmxSymbols.AIChannels, new[]{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
		// Sixteen internal channels; compared with the 16-input item, this adds an aignd against
		// aisense2 entry and ao2 and ao3 against aognd entries.
		builder.SetValue(device, DAQmxSymbols.AIInternalChannels, new[]{"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
		// Four analog outputs, each matching one of the four _aoN_vs_aognd internal entries above.
		builder.SetValue(device, DAQmxSymbols.AOChannels, new[]{"ao0","ao1","ao2","ao3"});
		builder.SetValue(device, DAQmxSymbols.CIChannels, new[]{"ctr0","ctr1","ctr2","ctr3"});
		// Counter output repeats the four counters from counter input and adds freqout, for five
		// entries.
		builder.SetValue(device, DAQmxSymbols.COChannels, new[]{"ctr0","ctr1","ctr2","ctr3","freqout"});
		// Forty-eight digital input lines: port0 has 32 lines and port1 and port2 have eight each,
		// in ordinal string order, so port0/line10 comes before port0/line2.
		builder.SetValue(device, DAQmxSymbols.DILines, new[]{"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
		builder.SetValue(device, DAQmxSymbols.DIPorts, new[]{"port0","port1","port2"});
		// Output lines repeat the input list exactly, in the same order, so the same 48 lines are
		// offered in both directions.
		builder.SetValue(device, DAQmxSymbols.DOLines, new[]{"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
		builder.SetValue(device, DAQmxSymbols.DOPorts, new[]{"port0","port1","port2"});
		// The same 48 line names, but port0 runs in numeric order here, line0 through line31, so
		// this list is not aligned by index with DILines or DOLines; code that pairs entries by
		// position must use the list it actually reads.
		builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line30","port0/line31","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
		// Every power-up state entry is High.
		builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High});
		// Marks the power-up state lists above as supported for this device.
		builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
		// Reset and self-test modes are both the integer 1, as in the 6341 item, and
		// self-calibration is enabled two lines below.
		builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
		builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
		builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);


            // The connector is built through its own helper from the common UsbConnector name, the
            // USB connector display name and the label USB.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var usbConnector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set to Upstream before the connector is attached, so the device
            // receives it already configured.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // The connector is attached last, after every resource value is on the root, making it
            // the device's only connector.
            deviceHelper.AddConnector(device, usbConnector);
        }
    }
}
