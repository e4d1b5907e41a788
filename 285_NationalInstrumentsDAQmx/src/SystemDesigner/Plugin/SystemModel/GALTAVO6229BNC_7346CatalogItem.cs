/*
 * Describes a larger multifunction USB DAQ device to the System Designer catalog. Build creates a
 * root process of MSeriesUSBDeviceKind and, through the builder, stores fixed arrays on it: 32
 * analog input channels, 4 analog outputs, two counters, and 48 digital lines across three ports
 * with a Tristate power-up state for each. It then sets the discovery settings and attaches an
 * upstream USB connector. The static Name's local part is the same identifier that Build passes to
 * CreateRoot.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the catalog item for an NI USB-6229 (BNC) DAQ Device.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO6229BNC_7346CatalogItem), AccessModifier = CatalogAccessModifier.Package)]
	[PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithHardwareIdentifierMetadata(2, 14627, 29510)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	public class GALTAVO6229BNC_7346CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
	{
		// All work goes through the builder and its helpers; every symbol value is set on the
		// single root created at the start, and no fields hold state.
		public void Build(ICatalogItemBuilder builder)
		{
			IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// The identifier text here must stay equal to the local part of Name below, because
			// both refer to this device entry.
			IProcess rootDevice = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6229BNC_7346", null);
			// Seven soft front panel type names, one per entry, stored as plain strings rather
			// than type references.
			builder.SetValue(rootDevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput",
			});
			// The 32 names ai0 to ai31 are in ordinal string order. For example, ai2 is followed
			// by ai20 through ai29 and only then by ai3.
			builder.SetValue(rootDevice, DAQmxSymbols.AIChannels, new string[]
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
				"ai9",
			});
			// Seventeen internal paths, with one _aoN_vs_aognd entry for each of the four outputs
			// ao0 to ao3.
			builder.SetValue(rootDevice, DAQmxSymbols.AIInternalChannels, new string[]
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
				"_calref_vs_calSrcHi",
			});
			// Four analog outputs, matching the four _vs_aognd output entries in the internal
			// channel list.
			builder.SetValue(rootDevice, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1",
				"ao2",
				"ao3",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1",
			});
			// freqout appears only for counter output, so COChannels has three entries and
			// CIChannels has two.
			builder.SetValue(rootDevice, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"freqout",
			});
			// There are 48 lines in all: port0 has 32 lines, line0 to line31, listed in ordinal
			// order, and port1 and port2 have eight each.
			builder.SetValue(rootDevice, DAQmxSymbols.DILines, new string[]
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
				"port2/line7",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.DIPorts, new string[]
			{
				"port0",
				"port1",
				"port2",
			});
			// Lists the same 48 names as DILines, in the same ordinal order.
			builder.SetValue(rootDevice, DAQmxSymbols.DOLines, new string[]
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
				"port2/line7",
			});
			builder.SetValue(rootDevice, DAQmxSymbols.DOPorts, new string[]
			{
				"port0",
				"port1",
				"port2",
			});
			// Lists the same 48 line names as DILines, but in numeric order, so line2 follows
			// line1 instead of line19.
			builder.SetValue(rootDevice, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
				"port2/line7",
			});
			// Forty-eight Tristate entries, one per name in DigitalPowerUpStateLines, so the two
			// lists keep equal counts.
			builder.SetValue(rootDevice, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
				DigitalPowerUpStatesEnum.Tristate,
			});
			builder.SetValue(rootDevice, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are stored as the integer 1, and self-calibration support
			// as true, directly on the root.
			builder.SetValue(rootDevice, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(rootDevice, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(rootDevice, DiscoverySymbols.SupportsSelfCalibration, true);
			// The connector helper comes from the same builder as the device helper, so the
			// connector it creates can be added to rootDevice.
			IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			IProcess connector5 = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			// The connector is marked Upstream before AddConnector attaches it, so it joins the
			// root already configured.
			connectorHighLevelHelper.SetConnectorDirection(connector5, ConnectorDirection.Upstream);
			deviceHighLevelHelper.AddConnector(rootDevice, connector5);
		}
		
		/// <summary>
		/// Xml name for the hardware model kind for an NI USB-6229 (BNC) DAQ Device.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6229BNC_7346", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
