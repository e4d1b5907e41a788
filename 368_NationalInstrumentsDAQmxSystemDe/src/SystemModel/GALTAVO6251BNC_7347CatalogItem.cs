/*
 * Declares the catalog entry for one multifunction I/O device that connects over USB. Attributes
 * export the class to the catalog with a hardware identifier and a detectable flag, and Build
 * fills the supplied builder. Build creates a root instance of MSeriesUSBDeviceKind and then
 * stores on it the soft front panels, the analog, counter and digital channel, line and port
 * names, the digital power-up defaults and the discovery capabilities. It ends by attaching one
 * upstream USB connector. Every SetValue call writes one symbol on the object returned by
 * CreateRoot, so that call has to come first.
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
	/// Represents a USB-6251 BNC multifunction I/O device with device ID 7347.
    /// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(GALTAVO6251BNC_7347CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(2, 0x3923, 0x7347)]
	[WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
	public class GALTAVO6251BNC_7347CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
        /// <summary>
		/// Catalog identity.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6251BNC_7347", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		#region ICatalogItemExport<MSeriesUSBDeviceKind> Members
		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// The device helper is kept for the whole method because the last step uses it again
			// to attach the connector.
			var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The third argument, "GALTAVO6251BNC_7347", is the same text as the local part of
			// Name, and the last argument is passed as null.
			var instrument = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6251BNC_7347", null);
			// The panel identifiers are stored as IEnumerable<string>, while every channel list
			// below is stored as IReadOnlyList<string>; the type argument of SetValue sets the
			// value type written for the symbol.
			builder.SetValue<IEnumerable<string>>(instrument, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// The 16 analog input names are sorted as strings, so "ai10" to "ai15" come before
			// "ai2"; the digital line lists below are sorted the same way.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.AIChannels, new string[] {"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
			// Each of the 15 internal channel names starts with an underscore and has the form
			// "x_vs_y". Both ao0 and ao1 appear here, matching the two analog outputs listed next.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.AIInternalChannels, new string[] {"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.AOChannels, new string[] {"ao0", "ao1"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
			// The counter output list holds the two counters from the input list plus "freqout",
			// which has no counter input entry.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
			// The 24 names are 8 lines on each of port0, port1 and port2; the same 24 names appear
			// again for output lines and power-up state lines.
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DIPorts, new string[] {"port0", "port1", "port2"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DOPorts, new string[] {"port0", "port1", "port2"});
			builder.SetValue<IReadOnlyList<string>>(instrument, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
			// There are 24 entries, all Tristate, which is the same count as the power-up state
			// lines above.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(instrument, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
			builder.SetValue<bool>(instrument, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test support are stored as the int 1, while self-calibration support
			// is a bool.
			builder.SetValue<int>(instrument, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(instrument, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(instrument, DiscoverySymbols.SupportsSelfCalibration, true);

			var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector kind's XName uses the common SystemModel namespace, not the plugin
			// namespace used by Name. Its display name comes from UsbConnectorCatalogItem and its
			// instance name is "USB".
			var connector0 = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
			// The direction is set before the connector is added, so it is already Upstream when
			// attached to the instrument.
			connectorHighLevelHelper.SetConnectorDirection(connector0, ConnectorDirection.Upstream);
			deviceHighLevelHelper.AddConnector(instrument, connector0);
		}
		#endregion
    }
}
