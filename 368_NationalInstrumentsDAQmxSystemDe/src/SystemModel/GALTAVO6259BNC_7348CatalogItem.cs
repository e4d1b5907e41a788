/*
 * Declares the catalog entry for a USB multifunction I/O device that has more channels than the
 * entry above it. An attribute exports the class to the catalog and others carry the hardware
 * identifier and mark it as detectable. Build creates one root of MSeriesUSBDeviceKind and writes
 * each capability onto that root through the builder: soft front panels, 32 analog inputs, 4
 * analog outputs, 2 counters, 48 digital lines on three ports, power-up defaults and discovery
 * flags. It then adds a single upstream USB connector. The only shared state is the instrument
 * returned by CreateRoot, which every later call needs.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents a USB-6259 BNC multifunction I/O device with device ID 7348.
    /// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(GALTAVO6259BNC_7348CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(2, 0x3923, 0x7348)]
	[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
	public class GALTAVO6259BNC_7348CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
        /// <summary>
		/// Catalog identity.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6259BNC_7348", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		#region ICatalogItemExport<MSeriesUSBDeviceKind> Members
		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// The same device helper instance creates the root here and attaches the connector at
			// the end.
			var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The fourth argument matches the local name of Name, "GALTAVO6259BNC_7348"; keep the
			// two in step when renaming.
			var instrument = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6259BNC_7348", null);
			// The panel identifiers are written as IEnumerable<string>; the other lists use
			// IReadOnlyList<string>.
			builder.SetValue<IEnumerable<string>>(instrument, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// The 32 analog input names, ai0 to ai31, are sorted as strings, so the order runs
			// ai0, ai1, ai10 … ai19, ai2, ai20 and so on.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.AIChannels, new string[] {"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
			// The 17 internal channels include one "_aoN_vs_aognd" entry for each of ao0 to ao3,
			// which matches the four outputs on the next line.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.AIInternalChannels, new string[] {"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.AOChannels, new string[] {"ao0", "ao1", "ao2", "ao3"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
			// The counter outputs add "freqout" to the two counters used for input.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
			// There are 48 lines in total. port0 has 32 lines, sorted as strings (line0, line1,
			// line10 …), and port1 and port2 have 8 each. The output line list below has the same
			// names in the same order.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// Only three port names are listed, even though port0 alone holds 32 of the lines.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DIPorts, new string[] {"port0", "port1", "port2"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DOPorts, new string[] {"port0", "port1", "port2"});
			// Unlike the input and output line lists, these 48 names are in numeric order (line0,
			// line1, line2 … line31), so their positions do not match positions in DILines or
			// DOLines.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// There are 48 entries, all Tristate, which equals the count of power-up state lines
			// above; adding a line to one list without the other would make the counts differ.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(instrument, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
			// This flag is set to true together with the two power-up lists above.
			builder.SetValue<bool>(instrument, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test support are written as the int 1, and self-calibration below as
			// a bool.
			builder.SetValue<int>(instrument, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(instrument, DiscoverySymbols.SupportsSelfCalibration, true);

			var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector kind is named in the common SystemModel namespace, with its display
			// name taken from UsbConnectorCatalogItem and the instance name "USB".
			var connector0 = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
			// The direction is set to Upstream before AddConnector, so the connector is attached
			// with its direction already set.
			connectorHighLevelHelper.SetConnectorDirection(connector0, ConnectorDirection.Upstream);
			deviceHighLevelHelper.AddConnector(instrument, connector0);
		}
		#endregion
    }
}
