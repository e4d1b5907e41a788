/*
 * Describes a larger multifunction I/O module to the catalog by the same steps as its sibling
 * items. Build creates a root node of the X Series PCIe module kind through the module helper,
 * then sets literal values on it: soft front panels, 32 analog inputs, 4 analog outputs, counters,
 * 48 digital lines on three ports, their power-up states and discovery capabilities. It ends by
 * adding two accessory connector slots. All values are fixed in code, and nothing is stored on the
 * instance.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item representing the NIPCIe-6353 Hardware.
    /// </summary>
	[ExportItemToCatalog(typeof(NIPCIe6353_7431C4C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(1, 4243, 1949418692)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
	public class NIPCIe6353_7431C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
	{
		// Qualified catalog name. Build passes its local part to CreateRoot as a separate literal,
		// so both must change together.
		public static readonly XName Name = XName.Get("NIPCIe6353_7431C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		// Every SetValue and AddAccessorySlot call below targets the node returned by CreateRoot,
		// so the root is created first and the helper is fetched before that.
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root under the X Series PCIe module kind with the localized
			// multifunction I/O label. The third argument matches the local part of Name.
			var process = helper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6353_7431C4C4", null, 1);
			// Soft front panel types offered for this module, one group for each channel family
			// set below.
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
			// Thirty-two analog input channels, ai0 to ai31, in string order, so ai2 comes after
			// ai19 and ai3 after ai29. An index into this array does not equal the channel number.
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
			// Internal analog input paths. Compared with a sixteen-channel layout, this list adds
			// a second sense path and loopbacks for ao2 and ao3 to match the four outputs below.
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
			// Four analog output channels, ao0 to ao3. Each has a matching "_aoN_vs_aognd" entry
			// in the internal list above.
			builder.SetValue(process, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1",
				"ao2",
				"ao3"
			});
			builder.SetValue(process, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3"
			});
			// Counter output has the same four counters as counter input plus freqout, giving five
			// entries against four.
			builder.SetValue(process, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3",
				"freqout"
			});
			// Forty-eight digital input lines: port0 has 32 (line0 to line31) and port1 and port2
			// have eight each. Within port0 the lines are in string order, so line10 follows
			// line1.
			builder.SetValue(process, DAQmxSymbols.DILines, new string[]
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
			builder.SetValue(process, DAQmxSymbols.DIPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			// The output lines repeat the input list exactly, including its string ordering of
			// port0.
			builder.SetValue(process, DAQmxSymbols.DOLines, new string[]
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
			builder.SetValue(process, DAQmxSymbols.DOPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			// Power-up lines hold the same 48 paths as DILines but in numeric order (line2 follows
			// line1). An index into DILines or DOLines therefore does not point at the same line
			// here once past port0/line1.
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
			// Forty-eight Tristate values, matching the 48 entries of DigitalPowerUpStateLines in
			// count. The two arrays line up with each other, not with the string-ordered DILines
			// list.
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
			// Turns on the power-up state setting that the two arrays above describe.
			builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// First accessory slot, Connector0 at index 0. It accepts any of the five listed
			// 68-pin accessory types.
			helper.AddAccessorySlot(process, "Connector0", 0, new string[]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector0);
			// Second accessory slot, Connector1 at index 1. It offers the same five accessory
			// types and uses its own localized label.
			helper.AddAccessorySlot(process, "Connector1", 1, new string[]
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
