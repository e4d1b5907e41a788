/*
 * Two catalog item exports each describe a USB multifunction I/O device for the system designer
 * catalog. Their attributes tie each class to a USB hardware identifier and mark it as detectable.
 * Build receives a builder and fetches a device helper, which creates a root process of kind
 * MSeriesUSBDeviceKind. It then sets symbol values on that root: soft front panels, analog,
 * counter and digital channel names, digital power-up states, and reset, self-test and
 * self-calibration capabilities. Finally it creates an upstream USB connector and attaches it. The
 * 735E item differs in its larger channel lists, narrower port0 and one added accessory slot.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DataManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the USB-6216 RTSI device (735D) that can be used in SystemDesigner NXG. 
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(GALTAVO6216RTSI_735DCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata((int)NationalInstruments.SystemApi.AttrBusType.Usb, 0x3923, 0x735D)]
	[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
	public class GALTAVO6216RTSI_735DCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>
		/// Gets the XML name of catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6216RTSI_735D", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Builds the catalog entry of the DAQmx device.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The same device helper creates the root here and attaches the connector at the end
			// of Build, so one helper instance spans the whole method.
			IDeviceHighLevelHelper hardwareSoHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

			// Creates the root with a localized display name and an instance name equal to the
			// local part of Name. Every later SetValue targets this root, so it must exist before
			// any value is set.
			IProcess deviceInstance = hardwareSoHelper.CreateRoot(
				MSeriesUSBDeviceKind.Name,
				LocalizedStrings.MultifunctionIODevice,
				"GALTAVO6216RTSI_735D"
			);

			#region SoftFrontPanel

			// Lists the soft front panel type names offered for this device; the array holds seven
			// entries.
			builder.SetValue(deviceInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});

			#endregion SoftFrontPanel

			#region Analog Input Task Cartridge

			// Sixteen AI channel names, sorted as strings rather than as numbers, so "ai10" comes
			// after "ai1" and before "ai2".
			builder.SetValue(deviceInstance, DAQmxSymbols.AIChannels, new string[]
			{
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
			});

			// Internal AI channels are stored under their own symbol, apart from the user channels
			// above. There are fourteen here, and each name joins two signals with "_vs_".
			builder.SetValue(deviceInstance, DAQmxSymbols.AIInternalChannels, new string[]
			{
				"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
			});

			#endregion Analog Input Task Cartridge

			#region Analog Output Task Cartridge

			// Two analog output channels; the counter lists below are also short fixed sets.
			builder.SetValue(deviceInstance, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0", "ao1"
			});

			#endregion Analog Output Task Cartridge

			#region Counter Input Task Cartridge

			// Counter input uses ctr0 and ctr1, the same names the counter output list starts
			// with.
			builder.SetValue(deviceInstance, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0", "ctr1"
			});

			#endregion Counter Input Task Cartridge

			#region Counter Output Task Cartridge

			// Counter output adds freqout to the two counters, giving three entries.
			builder.SetValue(deviceInstance, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0", "ctr1", "freqout"
			});

			#endregion Counter Output Task Cartridge

			#region Digital Input Task Cartridge

			// Thirty-two lines: port0 gives line0 to line15, and port1 and port2 give line0 to
			// line7 each. As with the AI channels, the names are in string order, so port0/line10
			// precedes port0/line2.
			builder.SetValue(deviceInstance, DAQmxSymbols.DILines, new string[]
			{
				"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});

			// These port names match the prefixes of the line names above, and the same three
			// ports are repeated for digital output.
			builder.SetValue(deviceInstance, DAQmxSymbols.DIPorts, new string[]
			{
				"port0", "port1", "port2"
			});

			#endregion Digital Input Task Cartridge

			#region Digital Output Task Cartridge

			// The digital output lines repeat the input list entry for entry, including its string
			// ordering.
			builder.SetValue(deviceInstance, DAQmxSymbols.DOLines, new string[]
			{
				"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});

			builder.SetValue(deviceInstance, DAQmxSymbols.DOPorts, new string[]
			{
				"port0", "port1", "port2"
			});

			#endregion Digital Output Task Cartridge

			#region Digital Output Power Up States

			// Unlike the DI and DO lists, this list is in numeric line order, port0/line0 through
			// port0/line15 and then port1 and port2. It holds the same 32 names.
			builder.SetValue(deviceInstance, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});

			// Four rows of eight give 32 values, the same count as the line list above, and every
			// value is Tristate.
			builder.SetValue(deviceInstance, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
			{
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
			});

			// Marks power-up state configuration as supported for the lines and states just set.
			builder.SetValue(deviceInstance, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

			//Supported Reset mode
			builder.SetValue(deviceInstance, DiscoverySymbols.SupportedResetModes, 1);

			//Self Test mode
			builder.SetValue(deviceInstance, DiscoverySymbols.SupportedSelfTestModes, 1);

			// Reset and self-test modes above are set to the integer 1, and self-calibration here
			// to true. These device-wide capability values sit inside the power-up states region.
			builder.SetValue(deviceInstance, DiscoverySymbols.SupportsSelfCalibration, true);

			#endregion Digital Output Power Up States

			// A separate connector helper builds the USB connector, while the device helper
			// performs the attachment step.
			IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

			// Add connectors
			IProcess connector = connectorHelper.CreateInstance(
				"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				UsbConnectorCatalogItem.DisplayName,
				"USB");

			// Sets the connector direction to upstream before the connector is attached to the
			// device.
			connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);

			// Attaching the connector is the last step, so by now the root already carries every
			// value set above.
			hardwareSoHelper.AddConnector(deviceInstance, connector);
		}
	}

	/// <summary>
	/// Represents the USB-6255 OEM (735E) device that can be used in SystemDesigner NXG. 
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(GALTAVO6255OEM_735ECatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata((int)NationalInstruments.SystemApi.AttrBusType.Usb, 0x3923, 0x735E)]
	[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
	public class GALTAVO6255OEM_735ECatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>
		/// Gets the XML name of catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6255OEM_735E", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Builds the catalog entry of the DAQmx device.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// Follows the same sequence as the 735D item: device helper, root, symbol values, then
			// USB connector, with an accessory slot added at the very end.
			IDeviceHighLevelHelper hardwareSoHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

			// The root instance name matches the local part of this class's Name.
			IProcess deviceInstance = hardwareSoHelper.CreateRoot(
				MSeriesUSBDeviceKind.Name,
				LocalizedStrings.MultifunctionIODevice,
				"GALTAVO6255OEM_735E"
			);

			#region SoftFrontPanel

			// The same seven soft front panel entries as the 735D item.
			builder.SetValue(deviceInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});

			#endregion SoftFrontPanel

			#region Analog Input Task Cartridge

			// Eighty AI channels, ai0 to ai79, again in string order, so "ai2" follows "ai19" and
			// "ai20" follows "ai2".
			builder.SetValue(deviceInstance, DAQmxSymbols.AIChannels, new string[]
			{
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9"
			});

			// Fifteen internal channels: the fourteen from the 735D list plus _aignd_vs_aisense2.
			builder.SetValue(deviceInstance, DAQmxSymbols.AIInternalChannels, new string[]
			{
				"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
			});

			#endregion Analog Input Task Cartridge

			#region Analog Output Task Cartridge

			// The analog output and counter lists below are identical to those of the 735D item.
			builder.SetValue(deviceInstance, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0", "ao1"
			});

			#endregion Analog Output Task Cartridge

			#region Counter Input Task Cartridge

			builder.SetValue(deviceInstance, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0", "ctr1"
			});

			#endregion Counter Input Task Cartridge

			#region Counter Output Task Cartridge

			// Counter output again adds freqout to ctr0 and ctr1.
			builder.SetValue(deviceInstance, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0", "ctr1", "freqout"
			});

			#endregion Counter Output Task Cartridge

			#region Digital Input Task Cartridge

			// Twenty-four lines: port0, port1 and port2 each have line0 to line7. Port0 is half
			// its 735D width here, and because no line number reaches two digits, string and
			// numeric order agree.
			builder.SetValue(deviceInstance, DAQmxSymbols.DILines, new string[]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});

			// The same three ports as on the 735D item.
			builder.SetValue(deviceInstance, DAQmxSymbols.DIPorts, new string[]
			{
				"port0", "port1", "port2"
			});

			#endregion Digital Input Task Cartridge

			#region Digital Output Task Cartridge

			// The digital output lines equal the input list above.
			builder.SetValue(deviceInstance, DAQmxSymbols.DOLines, new string[]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});

			builder.SetValue(deviceInstance, DAQmxSymbols.DOPorts, new string[]
			{
				"port0", "port1", "port2"
			});

			#endregion Digital Output Task Cartridge

			#region Digital Output Power Up States

			// The same 24 names as the DI and DO lists, here in the same order as those lists.
			builder.SetValue(deviceInstance, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
			{
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});

			// Three rows of eight give 24 Tristate values, matching the 24-line list above.
			builder.SetValue(deviceInstance, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
			{
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
			});

			builder.SetValue(deviceInstance, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

			//Supported Reset mode
			builder.SetValue(deviceInstance, DiscoverySymbols.SupportedResetModes, 1);

			//Self Test mode
			builder.SetValue(deviceInstance, DiscoverySymbols.SupportedSelfTestModes, 1);

			// Power-up support, reset mode, self-test mode and self-calibration are set exactly as
			// on the 735D item.
			builder.SetValue(deviceInstance, DiscoverySymbols.SupportsSelfCalibration, true);

			#endregion Digital Output Power Up States

			// USB connector creation and the upstream direction mirror the 735D item.
			IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

			// Add connectors
			IProcess connector = connectorHelper.CreateInstance(
				"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				UsbConnectorCatalogItem.DisplayName,
				"USB");

			connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);

			// Attaches the USB connector before the accessory slot is added.
			hardwareSoHelper.AddConnector(deviceInstance, connector);

			// This implicit conversion compiles only because IDeviceHighLevelHelper inherits
			// IAccessoryConnectorHighLevelHelper, so no new helper is fetched from the builder.
			IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = hardwareSoHelper;

			// Adds one accessory slot to the root with the name Connector0, index 0, a one-entry
			// accessory list holding "_Unsupported" and a localized label. The 735D item adds no
			// such slot.
			accessoryConnectorHelper.AddAccessorySlot(deviceInstance, "Connector0", 0, new string[] { "_Unsupported" }, LocalizedStrings.Connector0);
		}
	}
}
