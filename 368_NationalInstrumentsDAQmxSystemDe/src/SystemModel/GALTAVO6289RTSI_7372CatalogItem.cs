/*
 * Describes one USB-attached multifunction I/O device so the catalog can offer it and match it to
 * detected hardware, using the export, hardware-identifier and license metadata on the class.
 * Build holds all the logic. It asks the builder for a device helper, creates a root model node,
 * and then records every capability on that node through builder.SetValue. The node returned by
 * CreateRoot is the shared state that each later call needs, so CreateRoot must run first. It
 * finishes by attaching a USB client connector and two accessory slots, Connector0 at index 0 and
 * Connector1 at index 1, which accept the same five accessory names.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Class to build the catalog item for multifunction I/O device GALTAVO6289RTSI_7372.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6289RTSI_7372CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(vendorId: 2, productId: 14627, revision: 29554)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndDynamic)]
	[PartMetadata("LicenseIdentifier", X3.Licensing.LicensingConstants.Feature_SystemDesignerBase)] 
	public class GALTAVO6289RTSI_7372CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		/// <summary>
		/// Name of the multifunction I/O device type.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6289RTSI_7372", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build the system model definition for the multifunction I/O device.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// This one helper creates the root node and later attaches the connector. Further down
			// it is also cast to IAccessoryConnectorHighLevelHelper, and that cast throws
			// InvalidCastException if the returned helper does not implement that interface.
			var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// Creates the root as an MSeriesUSBDeviceKind.Name node with a localized display name;
			// the literal type string repeats the local name of the Name field.
			var deviceSystemModel = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO6289RTSI_7372");
			// The soft front panels are given as type-name strings, so a misspelled entry is not
			// caught at compile time.
			builder.SetValue(deviceSystemModel,
				NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput",
						"NationalInstruments.InstrumentFramework.AnalogOutput",
						"NationalInstruments.InstrumentFramework.CounterInput",
						"NationalInstruments.InstrumentFramework.CounterInput",
						"NationalInstruments.InstrumentFramework.CounterOutput",
						"NationalInstruments.InstrumentFramework.DigitalInput",
						"NationalInstruments.InstrumentFramework.DigitalOutput"
				});
			// Thirty-two analog input names, ai0 through ai31, written in string sort order (ai1,
			// ai10, ai11 ...) rather than numeric order.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.AIChannels,
				new string[]
				{
				"ai0",
					"ai1",
					"ai10",
					"ai11",
					"ai12",
					"ai13",
					"ai14",
					"ai15",
					"ai16",
					"ai17",
					"ai18",
					"ai19",
					"ai2",
					"ai20",
					"ai21",
					"ai22",
					"ai23",
					"ai24",
					"ai25",
					"ai26",
					"ai27",
					"ai28",
					"ai29",
					"ai3",
					"ai30",
					"ai31",
					"ai4",
					"ai5",
					"ai6",
					"ai7",
					"ai8",
					"ai9"
				});
			// Seventeen internal analog channels, each named in the form _X_vs_Y with a leading
			// underscore, stored under their own symbol apart from AIChannels.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.AIInternalChannels,
				new string[]
				{
				"_ai0_vs_calSrcHi",
					"_ai8_vs_calSrcHi",
					"_aignd_vs_aignd",
					"_aignd_vs_aisense",
					"_aignd_vs_aisense2",
					"_aignd_vs_calSrcHi",
					"_ao0_vs_aognd",
					"_ao1_vs_aognd",
					"_ao2_vs_aognd",
					"_ao3_vs_aognd",
					"_boardTempSensor_vs_aignd",
					"_calSrcHi_vs_aignd",
					"_calSrcHi_vs_calSrcHi",
					"_calSrcLo_vs_aignd",
					"_calSrcMid_vs_aignd",
					"_calref_vs_aignd",
					"_calref_vs_calSrcHi"
				});
			builder.SetValue(deviceSystemModel, DAQmxSymbols.AOChannels,
				new string[]
				{
				"ao0",
					"ao1",
					"ao2",
					"ao3"
				});
			// Counter input offers ctr0 and ctr1, while the counter output list that follows also
			// has freqout, so the two lists differ by that one entry.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.CIChannels,
				new string[]
				{
				"ctr0",
					"ctr1"
				});
			builder.SetValue(deviceSystemModel, DAQmxSymbols.COChannels,
				new string[]
				{
				"ctr0",
					"ctr1",
					"freqout"
				});
			// Forty-eight digital input lines: 32 on port0, 8 on port1 and 8 on port2. The port0
			// lines are in string sort order (line1, line10 ...).
			builder.SetValue(deviceSystemModel, DAQmxSymbols.DILines,
				new string[]
				{
				"port0/line0",
					"port0/line1",
					"port0/line10",
					"port0/line11",
					"port0/line12",
					"port0/line13",
					"port0/line14",
					"port0/line15",
					"port0/line16",
					"port0/line17",
					"port0/line18",
					"port0/line19",
					"port0/line2",
					"port0/line20",
					"port0/line21",
					"port0/line22",
					"port0/line23",
					"port0/line24",
					"port0/line25",
					"port0/line26",
					"port0/line27",
					"port0/line28",
					"port0/line29",
					"port0/line3",
					"port0/line30",
					"port0/line31",
					"port0/line4",
					"port0/line5",
					"port0/line6",
					"port0/line7",
					"port0/line8",
					"port0/line9",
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
			// These port names match the port prefixes used in the line lists, port0 to port2.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.DIPorts,
				new string[]
				{
				"port0",
					"port1",
					"port2"
				});
			// The same 48 entries, in the same order, as DILines, so the input and output line
			// sets are identical; a change to one list needs the same change to the other to keep
			// them so.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.DOLines,
				new string[]
				{
				"port0/line0",
					"port0/line1",
					"port0/line10",
					"port0/line11",
					"port0/line12",
					"port0/line13",
					"port0/line14",
					"port0/line15",
					"port0/line16",
					"port0/line17",
					"port0/line18",
					"port0/line19",
					"port0/line2",
					"port0/line20",
					"port0/line21",
					"port0/line22",
					"port0/line23",
					"port0/line24",
					"port0/line25",
					"port0/line26",
					"port0/line27",
					"port0/line28",
					"port0/line29",
					"port0/line3",
					"port0/line30",
					"port0/line31",
					"port0/line4",
					"port0/line5",
					"port0/line6",
					"port0/line7",
					"port0/line8",
					"port0/line9",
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
			builder.SetValue(deviceSystemModel, DAQmxSymbols.DOPorts,
				new string[]
				{
				"port0",
					"port1",
					"port2"
				});
			// The same 48 lines as DILines, but here port0 runs in numeric order, line0 to line31,
			// so a given index in this array does not name the same line as in DILines.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.DigitalPowerUpStateLines,
				new string[]
				{
				"port0/line0",
					"port0/line1",
					"port0/line2",
					"port0/line3",
					"port0/line4",
					"port0/line5",
					"port0/line6",
					"port0/line7",
					"port0/line8",
					"port0/line9",
					"port0/line10",
					"port0/line11",
					"port0/line12",
					"port0/line13",
					"port0/line14",
					"port0/line15",
					"port0/line16",
					"port0/line17",
					"port0/line18",
					"port0/line19",
					"port0/line20",
					"port0/line21",
					"port0/line22",
					"port0/line23",
					"port0/line24",
					"port0/line25",
					"port0/line26",
					"port0/line27",
					"port0/line28",
					"port0/line29",
					"port0/line30",
					"port0/line31",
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
			// Forty-eight states, each of them Tristate, the same count as
			// DigitalPowerUpStateLines above. Adding or removing a line there without the same
			// change here would make the two counts differ.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.DigitalPowerUpStates,
				new DigitalPowerUpStatesEnum[]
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
					DigitalPowerUpStatesEnum.Tristate
				});
			// Marks digital power-up states as supported on the device node that already holds the
			// two power-up arrays.
			builder.SetValue(deviceSystemModel, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes both receive the integer 1, the same value the C Series
			// module items in this program use.
			builder.SetValue(deviceSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is set to true here, whereas each C Series module item in this
			// program sets it to false.
			builder.SetValue(deviceSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);

			// Standard connector for USB.
			var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given as a string in expanded XName form,
			// {namespace}localname, and its display name comes from UsbConnectorCatalogItem.
			var connector = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				UsbConnectorCatalogItem.DisplayName, "USB");
			// Sets this end of the USB link as the client side before the connector is attached to
			// the device.
			connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Client);
			// Attaches the connector only after its direction is set. The accessory slots that
			// follow go through this same helper instance, cast to the accessory interface.
			deviceHighLevelHelper.AddConnector(deviceSystemModel, connector);

			// Add accessory slots in accessory connectors.
			((IAccessoryConnectorHighLevelHelper)deviceHighLevelHelper)
				.AddAccessorySlot(deviceSystemModel, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
			((IAccessoryConnectorHighLevelHelper)deviceHighLevelHelper)
				.AddAccessorySlot(deviceSystemModel, "Connector1", 1, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector1);
		}
	}
}
