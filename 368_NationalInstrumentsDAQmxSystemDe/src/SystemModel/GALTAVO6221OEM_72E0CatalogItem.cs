/*
 * Registers a USB multifunction I/O device in the catalog. The class attributes export the item
 * with hardware identifier and detection metadata, and Build describes the device to the system
 * model. Build first creates the root element, then uses builder.SetValue to write each capability
 * onto it: soft front panels, analog, counter and digital channel names, digital power-up states
 * and discovery flags. Finally it creates a USB connector, marks it upstream, attaches it to the
 * root and adds one accessory slot. The root must exist before any SetValue, AddConnector or
 * AddAccessorySlot call, because each of them takes it as the target.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// CatalogItem for an GALTAVO6221OEM_72E0.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6221OEM_72E0CatalogItem), AccessModifier = CatalogAccessModifier.Global)]
	[WithHardwareIdentifierMetadata(HardwareIdentifier.UsbBusType, 14627, 29408)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class GALTAVO6221OEM_72E0CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>
		/// The XName for the GALTAVO6221OEM_72E0 element.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6221OEM_72E0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Builds a GALTAVO6221OEM_72E0 element.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The device helper is kept in a local because it is used again at the end for
			// AddConnector and AddAccessorySlot.
			var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// CreateRoot builds an element of kind MSeriesUSBDeviceKind with a localized display
			// name and the literal device name. The returned value is the target of every later
			// SetValue, AddConnector and AddAccessorySlot call in this method.
			var process = deviceHighLevelHelper.CreateRoot(
						MSeriesUSBDeviceKind.Name,
						LocalizedStrings.MultifunctionIODevice,
						"GALTAVO6221OEM_72E0");


			// Stores the soft front panel identifiers on the root as one string array, in the
			// order written.
			builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});

			// Sixteen analog input names, ai0 to ai15, sorted as strings rather than by number, so
			// ai10 through ai15 come right after ai1.
			builder.SetValue(process, DAQmxSymbols.AIChannels, new string[]
			{
				"ai0",
				"ai1",
				"ai10",
				"ai11",
				"ai12",
				"ai13",
				"ai14",
				"ai15",
				"ai2",
				"ai3",
				"ai4",
				"ai5",
				"ai6",
				"ai7",
				"ai8",
				"ai9"
			});
            // Internal analog channels are stored under their own symbol, apart from AIChannels.
            // Each name joins two signals with "_vs_". The two ao entries name ao0 and ao1, the
            // same channels that AOChannels sets next.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new string[]
			{
				"_ai0_vs_calSrcHi",
				"_ai8_vs_calSrcHi",
				"_aignd_vs_aignd",
				"_aignd_vs_aisense",
				"_aignd_vs_aisense2",
				"_aignd_vs_calSrcHi",
				"_ao0_vs_aognd",
				"_ao1_vs_aognd",
				"_boardTempSensor_vs_aignd",
				"_calSrcHi_vs_aignd",
				"_calSrcHi_vs_calSrcHi",
				"_calSrcLo_vs_aignd",
				"_calSrcMid_vs_aignd",
				"_calref_vs_aignd",
				"_calref_vs_calSrcHi"
			});
            // Two analog output channels, ao0 and ao1.
            builder.SetValue(process, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1"
			});
            // Counter inputs are ctr0 and ctr1. The output list that follows reuses both names and
            // adds freqout, so it has three entries.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1"
			});
            builder.SetValue(process, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"freqout"
			});
            // Twenty-four digital input lines, eight on each of port0, port1 and port2. Each name
            // has the form port/line and starts with one of the port names set next.
            builder.SetValue(process, DAQmxSymbols.DILines, new string[]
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
				"port2/line7",
			});
            builder.SetValue(process, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2",
            });
            // The output lines use the same 24 names, in the same order, as DILines.
            builder.SetValue(process, DAQmxSymbols.DOLines, new string[]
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
				"port2/line7",
			});
            builder.SetValue(process, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2",
            });
            // Lines whose power-up state is set: the same 24 names and order as DOLines.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
				"port2/line7",
			});
            // Twenty-four Tristate values, as many as there are names in DigitalPowerUpStateLines,
            // so the two arrays keep the same length.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
			{
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate,
			});
            // Set to true together with the two power-up arrays above.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are both stored as int casts of their None members.
            // Self-calibration, set two lines below, is the only discovery capability set to true.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None));
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None));
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Connectors have their own helper. The connector is created from a
            // namespace-qualified type name, the shared USB display name and the literal name
            // "USB".
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			var newUsbConnectorProcess = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				UsbConnectorCatalogItem.DisplayName,
				"USB");
            // The USB connector is marked as Upstream on this device.
            connectorHighLevelHelper.SetConnectorDirection(newUsbConnectorProcess, ConnectorDirection.Upstream);
            // The connector is attached only after its direction is set, so the root receives a
            // connector that is already marked upstream.
            deviceHighLevelHelper.AddConnector(process, newUsbConnectorProcess);

			// add an accessory slot to this device
			deviceHighLevelHelper.AddAccessorySlot(
				process,
				"Connector0",
				0,
				new string[] { "_Unsupported" },
				LocalizedStrings.Connector0);
		}
	}
}
