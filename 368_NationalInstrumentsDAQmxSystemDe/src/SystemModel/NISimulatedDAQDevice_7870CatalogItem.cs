/*
 * Describes a simulated USB device for the catalog. Build creates the device root, then sets its
 * soft front panels, channel lists, digital lines and ports, power-up states and its reset,
 * self-test and calibration capabilities on that root. Last, it creates a USB connector, sets its
 * direction and attaches it to the device. This is the only item here exported with
 * CatalogAccessModifier.Export and a single license identifier.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NISimulatedDAQDevice_7870CatalogItem),
	AccessModifier = CatalogAccessModifier.Export)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[WithHardwareIdentifierMetadata(2, 14627, 30832)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	public class NISimulatedDAQDevice_7870CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
	{
        /// <summary>
        /// The local part of this name is the identifier passed to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NISimulatedDAQDevice_7870", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build (ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// All later SetValue calls and the final AddConnector call use this device as their
			// target.
			IProcess device = helper.CreateRoot(XSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.NISimulatedDAQDevice, "NISimulatedDAQDevice_7870", null);
			builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
			 new	[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput"
				});
			// Eight analog inputs and, below, two analog outputs.
			builder.SetValue(device, DAQmxSymbols.AIChannels,
			new[]
				{
					"ai0",
					"ai1",
					"ai2",
					"ai3",
					"ai4",
					"ai5",
					"ai6",
					"ai7"
				});
			builder.SetValue(device, DAQmxSymbols.AOChannels,
			new[]
				{
					"ao0",
					"ao1"
				});
			// The counter input and counter output lists both name ctr0 to ctr3; only the output
			// list adds freqout.
			builder.SetValue(device, DAQmxSymbols.CIChannels,
			new[]
				{
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3"
				});
			builder.SetValue(device, DAQmxSymbols.COChannels,
			new[]
				{
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3",
					"freqout"
				});
			// There are 24 lines: three ports times eight lines, each named port/line.
			builder.SetValue(device, DAQmxSymbols.DILines,
			new[]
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
					"port1/line7",
					"port2/line0",
					"port2/line1",
					"port2/line2",
					"port2/line3",
					"port2/line4",
					"port2/line5",
					"port2/line6",
					"port2/line7"
				});
			// The port names are the prefixes of the line names above, so adding a port means
			// adding its eight lines as well.
			builder.SetValue(device, DAQmxSymbols.DIPorts,
			new[]
				{
					"port0",
					"port1",
					"port2"
				});
			// The output lines repeat the input lines exactly.
			builder.SetValue(device, DAQmxSymbols.DOLines,
			new[]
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
					"port1/line7",
					"port2/line0",
					"port2/line1",
					"port2/line2",
					"port2/line3",
					"port2/line4",
					"port2/line5",
					"port2/line6",
					"port2/line7"
				});
			builder.SetValue(device, DAQmxSymbols.DOPorts,
			new[]
				{
					"port0",
					"port1",
					"port2"
				});
			// The same 24 line names again, listed in the same order.
			builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines,
			new[]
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
					"port1/line7",
					"port2/line0",
					"port2/line1",
					"port2/line2",
					"port2/line3",
					"port2/line4",
					"port2/line5",
					"port2/line6",
					"port2/line7"
				});
			// Holds one High value for each of the 24 power-up lines. The two arrays are set
			// separately, so changing one list requires changing the other to keep their lengths
			// matched.
			builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates,
			new[]
				{
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High,
					DigitalPowerUpStatesEnum.High
				});
			// Marks the power-up state lists above as supported.
			builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.FactoryReset));
			builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.FactoryTest));
			// Self-calibration is true here, while every module and accessory item in this set
			// sets it to false.
			builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector is made with its own helper. The steps run in order: create it, set
            // its direction to Output, then attach it to the device with the device helper.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given as a qualified name in {namespace}local-name form, with
			// USB as its instance name.
			IProcess usb = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName,
			                                              "USB");
			connectorHelper.SetConnectorDirection(usb, ConnectorDirection.Output);
			helper.AddConnector(device, usb);
		}
	}
}
