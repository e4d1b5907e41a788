/*
 * Registers one multifunction I/O device of kind MSeriesUSBDeviceKind in the catalog, through its
 * export attributes and its Build method. Build gets a device helper and creates the root instance
 * first. Every later SetValue, connector and accessory-slot call targets that instance, so the
 * root must exist before them. The values describe analog, counter and digital channels, power-up
 * states for the digital lines, reset, self-test and self-calibration settings, one USB connector
 * and two accessory slots. The last hardware identifier argument, 29554, is hexadecimal 7372, the
 * same suffix used in the class name and in Name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
	{
	/// <summary>
	/// Catalog Item for the GALTAVO6289RTSI, which belongs to the USB M Series
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(GALTAVO6289RTSI_7372CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 29554)]
	[WithHardwareDetectionMetadata(HardwareDetection.Queryable)]
	public class GALTAVO6289RTSI_7372CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
		{
		/// <summary>
		/// The name of the catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get ("GALTAVO6289RTSI_7372", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Configures the item, appending its configuration to the builder.
		/// </summary>
		/// <param name="builder">The item builder.</param>
		public void Build (ICatalogItemBuilder builder)
			{
			// The device helper is kept in a local because CreateRoot here, and AddConnector and
			// AddAccessorySlot at the end, all go through it.
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper> ();
			// Creates the root instance with a localized display name and the identifier string
			// that matches Name's local name; the returned instance is passed to every call below.
			var instance = deviceHelper.CreateRoot (MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6289RTSI_7372", null);

			// Soft front panels are named by their full type names and cover analog input and
			// output, counter input and output, and digital input and output.
			builder.SetValue(instance, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new [] {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});

			// There are 32 analog input channels, ai0 to ai31, listed in string sort order, so
			// ai10 to ai19 come right after ai1 and ai2 follows ai19.
			builder.SetValue(instance, DAQmxSymbols.AIChannels,
				new string[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});

			// There are 17 internal channels, each starting with an underscore and written as
			// source_vs_reference; they are kept in a list apart from AIChannels, and four of them
			// pair ao0 to ao3 with aognd.
			builder.SetValue(instance, DAQmxSymbols.AIInternalChannels,
				new string[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});

			// The four output channels ao0 to ao3 are the same names that the internal channels
			// above measure against aognd.
			builder.SetValue(instance, DAQmxSymbols.AOChannels,
				new string[] {"ao0","ao1","ao2","ao3"});

			// ctr0 and ctr1 appear in both the counter input list and the counter output list
			// below.
			builder.SetValue(instance, DAQmxSymbols.CIChannels,
				new string[] {"ctr0","ctr1"});

			// freqout appears only in this output list, not among the counter inputs.
			builder.SetValue(instance, DAQmxSymbols.COChannels,
				new string[] {"ctr0","ctr1","freqout"});

			// There are 48 input lines: line0 to line31 on port0 and line0 to line7 on port1 and
			// on port2 each; port0's lines are in string sort order, so line10 follows line1.
			builder.SetValue(instance, DAQmxSymbols.DILines,
				new string[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});

			// These three ports are the prefixes before the slash in the line names above.
			builder.SetValue(instance, DAQmxSymbols.DIPorts,
				new string[] {"port0","port1","port2"});

			// The output lines repeat the input line list name for name and in the same order.
			builder.SetValue(instance, DAQmxSymbols.DOLines,
				new string[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});

			builder.SetValue(instance, DAQmxSymbols.DOPorts,
				new string[] {"port0","port1","port2"});

			// The same 48 lines appear again, but in numeric order (line0, line1, line2 …) rather
			// than the string order used by DILines and DOLines.
			builder.SetValue(instance, DAQmxSymbols.DigitalPowerUpStateLines,
				new string[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line30","port0/line31","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});

			// Every entry is Tristate, so each listed line gets the same power-up state.
			builder.SetValue(instance, DAQmxSymbols.DigitalPowerUpStates,
				new [] {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});

			// Marks the two power-up settings above as supported for this device.
			builder.SetValue(instance, DAQmxSymbols.IsDigitalPowerUpStateSupported,
				true);

			// Reset modes and self-test modes are given as the plain integer 1, the same value
			// used by the C Series modules in the other files.
			builder.SetValue(instance, DiscoverySymbols.SupportedResetModes,
				1);

			builder.SetValue(instance, DiscoverySymbols.SupportedSelfTestModes,
				1);

			// Self-calibration is set to true here, while the C Series modules in the other files
			// set it to false.
			builder.SetValue(instance, DiscoverySymbols.SupportsSelfCalibration,
				true);

			// Connectors are made through their own helper, separate from the device helper.
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper> ();

				// The connector's catalog item is named by an XName string in {namespace}LocalName
				// form and gets the USB label.
				var connector0 = connectorHelper.CreateInstance ("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
				// The direction is set on the connector before the connector is attached to the
				// device instance.
				connectorHelper.SetConnectorDirection(connector0, ConnectorDirection.Upstream);
				deviceHelper.AddConnector(instance, connector0);

			// Adds slot Connector0 at index 0, which accepts any of the five 68-pin accessory
			// names listed.
			deviceHelper.AddAccessorySlot(instance, "Connector0", 0, new[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector0);

			// Connector1 at index 1 accepts the same five accessories and has its own localized
			// label.
			deviceHelper.AddAccessorySlot(instance, "Connector1", 1, new[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector1);
			}
		}
	}
