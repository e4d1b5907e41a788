/*
 * Describes a PXI M Series multifunction I/O module for the system catalog, found by hardware
 * detection with certainty and linked through module metadata to a PXI hybrid connector item.
 * Build follows the same path as the PCI entry: the module helper creates the root, and SetValue
 * calls on that root record soft front panels, 80 analog input channels, internal channels and
 * counters. They also record three 8-line digital ports that appear as both inputs and outputs,
 * tristate power-up defaults and capability flags. It then attaches a PXI module connector and two
 * accessory slots.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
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
	/// <summary>
	/// The metadata names PxiHybridConnectorCatalogItem, while Build separately adds a module
	/// connector by the PxiHybridConnector XName at its end.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI6255_71E1CatalogItem))]
	[WithHardwareDetectionMetadata(HardwareDetection.Certain)]
	[WithHardwareIdentifierMetadata(1, 4243, 29153)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NIPXI6255_71E1CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Uses the PXI module kind and its localized label. The third argument equals the
			// local name of the Name field.
			IProcess root = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6255_71E1", null, 1);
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
			// Sorted as text, so entries run ai0, ai1, ai10 to ai19, ai2, ai20 and so on. The list
			// holds ai0 through ai79, 80 channels in all, with none skipped.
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
				"ai32",
				"ai33",
				"ai34",
				"ai35",
				"ai36",
				"ai37",
				"ai38",
				"ai39",
				"ai4",
				"ai40",
				"ai41",
				"ai42",
				"ai43",
				"ai44",
				"ai45",
				"ai46",
				"ai47",
				"ai48",
				"ai49",
				"ai5",
				"ai50",
				"ai51",
				"ai52",
				"ai53",
				"ai54",
				"ai55",
				"ai56",
				"ai57",
				"ai58",
				"ai59",
				"ai6",
				"ai60",
				"ai61",
				"ai62",
				"ai63",
				"ai64",
				"ai65",
				"ai66",
				"ai67",
				"ai68",
				"ai69",
				"ai7",
				"ai70",
				"ai71",
				"ai72",
				"ai73",
				"ai74",
				"ai75",
				"ai76",
				"ai77",
				"ai78",
				"ai79",
				"ai8",
				"ai9"
			});
			// Besides the calibration-source and ground pairs, this list begins with a PXI SCXI
			// backplane channel. The underscore and "_vs_" form keeps these names apart from the
			// ai channels.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new string[]
			{
				"_PXI_SCXIbackplane_vs_aignd",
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
			// Counter output adds "freqout" to the two counters that also appear as inputs.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"freqout"
			});
			// Three ports of eight lines each, port0 to port2, make 24 lines. The DO list below
			// holds the same 24 names, so each line appears as both an input and an output.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[]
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
			// The port lists name the same three ports for input and output, matching the prefixes
			// used in the line lists.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]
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
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			// Power-up lines cover all 24 output lines. The following call supplies 24 Tristate
			// values, the same count, where the PCI entry uses Low.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
			// Declares the same capability values as the PCI entry: power-up states supported, one
			// reset mode, one self-test mode and self-calibration.
			builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds a module connector named "PXI", identified by the PxiHybridConnector XName in
			// the Pxi extensions namespace, before the accessory slots are added.
			moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// Connector0 at index 0 accepts six accessory kinds, among them "68-Pin TB", the kind
			// exported by NICB68LPR_71F7CatalogItem.
			moduleHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new string[]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16",
				"TB Requires PXI VHDCI"
			}, LocalizedStrings.Connector0);
			// Connector1 at index 1 accepts only two kinds: the 68-pin terminal block and the
			// extended analog-input accessory.
			moduleHighLevelHelper.AddAccessorySlot(root, "Connector1", 1, new string[]
			{
				"68-Pin TB",
				"68-Pin Extended AI"
			}, LocalizedStrings.Connector1);
		}
		// The local name matches the string passed to CreateRoot. The namespace is the same one
		// used by the other catalog items here.
		public static readonly XName Name = XName.Get("NIPXI6255_71E1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
