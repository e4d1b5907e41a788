/*
 * Describes a PCI M Series multifunction I/O device for the system catalog, found by hardware
 * detection with certainty. Build gets the module helper and creates the root process. It then
 * stores on that root the soft front panels, the channel and line names for analog, counter and
 * digital I/O, the digital power-up defaults, and the reset, self-test and calibration
 * capabilities. Last, it adds one accessory slot. Every later call targets the root returned by
 * CreateRoot, so that call must come first.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NIPCI6233_7209CatalogItem))]
	[WithHardwareDetection(HardwareDetection.Certain)]
	[WithHardwareIdentifier(1, 4243, 29193)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class NIPCI6233_7209CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The third argument equals the local name of the Name field below.
			IProcess root = moduleHighLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6233_7209", null, 1);
			// Soft front panel identifiers covering analog, counter and digital input and output,
			// stored as an enumerable on the root.
			builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// Names are in text order, not numeric order: "ai10" through "ai15" fall after "ai1"
			// and before "ai2". The list holds 16 channels, ai0 to ai15, with none skipped.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new string[]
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
			// Internal channels begin with an underscore and join two signal names with "_vs_".
			// They are kept in a list of their own, apart from the user channels above.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new string[]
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
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1"
			});
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1"
			});
			// Counter output lists the same two counters as counter input, plus "freqout".
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"freqout"
			});
			// Digital input uses only port0 with six lines, while digital output uses only port1
			// with four lines, so no line appears in both lists.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[]
			{
				"port0/line0",
				"port0/line1",
				"port0/line2",
				"port0/line3",
				"port0/line4",
				"port0/line5"
			});
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[] { "port0" });
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]
			{
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3"
			});
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[] { "port1" });
			// The power-up lines repeat the four port1 output lines. The next call supplies four
			// Low values, the same count as these lines.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
			{
				"port1/line0",
				"port1/line1",
				"port1/line2",
				"port1/line3"
			});
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
			{
				DigitalPowerUpStatesEnum.Low,
				DigitalPowerUpStatesEnum.Low,
				DigitalPowerUpStatesEnum.Low,
				DigitalPowerUpStatesEnum.Low
			});
			// Power-up states are marked supported, and one reset mode, one self-test mode and
			// self-calibration are declared, unlike the accessory's 0, 0 and false.
			builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds one accessory slot, Connector0 at index 0, that lists only "37-Pin TB". The
			// "68-Pin TB" kind exported by the accessory entry is therefore not among its kinds.
			moduleHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "37-Pin TB" }, LocalizedStrings.Connector0);
		}
		public static readonly XName Name = XName.Get("NIPCI6233_7209", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
