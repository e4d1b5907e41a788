/*
 * Describes one multifunction I/O module to the catalog. Build gets a module helper from the
 * builder and creates a root node of the X Series PCIe module kind. It then sets fixed values on
 * that node: soft front panels, analog and counter channels, digital lines and ports, digital
 * power-up states, and reset, self-test and self-calibration capabilities. Finally it adds one
 * accessory connector slot. Every value is a literal, so Build reads nothing but the builder, and
 * the class holds no instance state.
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
    /// Catalog item representing the NIPCIe-6351 Hardware.
    /// </summary>
	[ExportItemToCatalog(typeof(NIPCIe6351_742FC4C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(1, 4243, 1949287620)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
	public class NIPCIe6351_742FC4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
	{
		// Qualified name of this catalog item. Its local part is the same text that Build passes
		// as a literal to CreateRoot, so a rename has to change both places.
		public static readonly XName Name = XName.Get("NIPCIe6351_742FC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		// The builder must be able to supply an IModuleHighLevelHelper. Every later SetValue and
		// AddAccessorySlot call targets the node returned by CreateRoot, so the root has to be
		// created before anything else is set.
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root under the X Series PCIe module kind with the localized
			// multifunction I/O label. The third argument repeats the local part of Name.
			var process = helper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6351_742FC4C4", null, 1);
			// Names the soft front panel types offered for this module, covering the same channel
			// families that are set below.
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
			// Sixteen analog input channels, ai0 to ai15, kept in string order rather than numeric
			// order (ai10 follows ai1). Code reading this array cannot assume that index i holds
			// ai<i>.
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
			// Internal analog input paths, each named as a source "_vs_" a reference. They are set
			// under their own symbol, apart from the user channels above.
			builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new string[]
			{
				"_ai0_vs_calSrcHi",
				"_ai8_vs_calSrcHi",
				"_aignd_vs_aignd",
				"_aignd_vs_aisense",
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
			builder.SetValue(process, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1"
			});
			// Counter input uses ctr0 to ctr3, while the counter output list below adds freqout as
			// a fifth entry.
			builder.SetValue(process, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3"
			});
			builder.SetValue(process, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3",
				"freqout"
			});
			// Twenty-four digital input lines, eight in each of port0 to port2, written as
			// port/line paths. The ports themselves are set separately in DIPorts.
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
				"port2/line7"
			});
			builder.SetValue(process, DAQmxSymbols.DIPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			// The output lines repeat the input list entry for entry, so the same 24 paths appear
			// under both directions.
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
				"port2/line7"
			});
			builder.SetValue(process, DAQmxSymbols.DOPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			// The lines whose power-up state can be configured, listing the same 24 paths in the
			// same order again.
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
				"port2/line7"
			});
			// Holds 24 Tristate values, one for each entry of DigitalPowerUpStateLines. The two
			// arrays are kept the same length and order, so a line added to one list would need a
			// value at the same position here.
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
				DigitalPowerUpStatesEnum.Tristate
			});
			// Marks the power-up state setting, which the two arrays above describe, as supported.
			builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds a single accessory slot, Connector0 at index 0. It accepts any of the five
			// listed 68-pin accessory types and shows the localized Connector0 label.
			helper.AddAccessorySlot(process, "Connector0", 0, new string[]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector0);
		}
	}
}
