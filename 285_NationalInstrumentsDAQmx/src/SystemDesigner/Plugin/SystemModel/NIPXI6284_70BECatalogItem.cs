/*
 * Builds the catalog entry for a PXI multifunction I/O module. It follows the same pattern as the
 * PCI entry: attributes export the class with license, hardware identifier, detection and module
 * metadata, and Build fills a root process created under the M Series PXI module kind. Build
 * records soft front panels and analog input, counter and digital channel names, but no analog
 * output channels. It then records power-up defaults and capability flags. It ends with a PXI
 * hybrid module connector and two accessory slots. Every value is attached to the single root
 * process, so CreateRoot must come first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The WithModuleMetadata attribute names PxiHybridConnectorCatalogItem, the same connector
	/// kind that Build attaches by qualified name near its end.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI6284_70BECatalogItem))]
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(1, 4243, 28862)]
	[WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI6284_70BECatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
	{
		// The local part matches the model string given to CreateRoot; the namespace is the
		// plugin's SystemModel namespace.
		public static readonly XName Name = XName.Get("NIPXI6284_70BE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root is created under the PXI module kind with the PXI module display name;
			// everything below is stored on it.
			IProcess iProcess = highLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6284_70BE", null, 1);
			// The six panel identifiers include no AnalogOutput, which is consistent with no
			// AOChannels value being set in this method.
			builder.SetValue(iProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[6]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// The 32 names ai0 to ai31 are in ordinal string order, so for example ai19, ai2 and
			// ai20 appear consecutively.
			builder.SetValue(iProcess, DAQmxSymbols.AIChannels, new string[32]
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
			// 14 internal channels; unlike the PCI entry, this list adds
			// _PXI_SCXIbackplane_vs_aignd and has no ao-versus-aognd entries.
			builder.SetValue(iProcess, DAQmxSymbols.AIInternalChannels, new string[14]
			{
				"_PXI_SCXIbackplane_vs_aignd",
				"_ai0_vs_calSrcHi",
				"_ai8_vs_calSrcHi",
				"_aignd_vs_aignd",
				"_aignd_vs_aisense",
				"_aignd_vs_aisense2",
				"_aignd_vs_calSrcHi",
				"_boardTempSensor_vs_aignd",
				"_calSrcHi_vs_aignd",
				"_calSrcHi_vs_calSrcHi",
				"_calSrcLo_vs_aignd",
				"_calSrcMid_vs_aignd",
				"_calref_vs_aignd",
				"_calref_vs_calSrcHi"
			});
			builder.SetValue(iProcess, DAQmxSymbols.CIChannels, new string[2]
			{
				"ctr0",
				"ctr1"
			});
			// freqout appears only among outputs, so outputs have three entries against two
			// inputs.
			builder.SetValue(iProcess, DAQmxSymbols.COChannels, new string[3]
			{
				"ctr0",
				"ctr1",
				"freqout"
			});
			// The 48 names break down as 32 + 8 + 8: port0 has line0 to line31, and port1 and
			// port2 have line0 to line7. Within port0 the lines are in ordinal string order, so
			// line10 follows line1.
			builder.SetValue(iProcess, DAQmxSymbols.DILines, new string[48]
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
			builder.SetValue(iProcess, DAQmxSymbols.DIPorts, new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			// Output lines repeat the 48 input line names in the same order.
			builder.SetValue(iProcess, DAQmxSymbols.DOLines, new string[48]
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
			builder.SetValue(iProcess, DAQmxSymbols.DOPorts, new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			// This list holds the same 48 names, but port0 is in numeric order, so positions
			// differ from DILines. For example, index 2 is port0/line2 here but port0/line10 in
			// DILines.
			builder.SetValue(iProcess, DAQmxSymbols.DigitalPowerUpStateLines, new string[48]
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
			// There are 48 values, one per position in DigitalPowerUpStateLines. Because every
			// value is Tristate, each line gets the same default whichever position it holds.
			builder.SetValue(iProcess, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[48]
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
			builder.SetValue(iProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// As in the PCI entry, reset and self-test modes are the integer 1, stored without
			// interpretation.
			builder.SetValue(iProcess, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(iProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(iProcess, DiscoverySymbols.SupportsSelfCalibration, true);
			// The connector type uses {namespace}localname XName notation to point at the
			// PxiHybridConnector definition, under the "PXI" label.
			highLevelHelper.AddModuleConnector(iProcess, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
			// Connector0, at index 0, accepts the five 68-pin accessory types that Connector1
			// accepts, plus "TB Requires PXI VHDCI".
			highLevelHelper.AddAccessorySlot(iProcess, "Connector0", 0, new string[6]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16",
				"TB Requires PXI VHDCI"
			}, LocalizedStrings.Connector0);
			// Connector1, at index 1, takes the same five types as the PCI entry's single slot,
			// without the VHDCI entry.
			highLevelHelper.AddAccessorySlot(iProcess, "Connector1", 1, new string[5]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector1);
		}
	}
}
