/*
 * Describes one catalog entry for a multifunction I/O PCI module. The class is exported to the
 * catalog with hardware identifier and detection metadata, and its Build method fills in the
 * defaults for the module's node. Build gets a module high-level helper from the builder and
 * creates the root node under MSeriesPCIModuleKind, using the local part of the static Name. It
 * then writes the soft front panel, channel, line, port, power-up and discovery values onto that
 * node through builder.SetValue. It ends by adding two accessory connector slots through the same
 * helper. Every later call targets the node that CreateRoot returns, so the root must be created
 * before anything else.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Net.Discovery;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Sockets;
using NationalInstruments.SourceModel.Validation;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier;
using NationalInstruments.ComponentModel;
using NationalInstruments.SourceModel.Sockets.Reflection;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Dependencies;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Symbols;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemDesign;
using NationalInstruments.SystemManagement.Implementation;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.HighLevelHelpers;
using NationalInstruments.Pxi.Design.Plugin;
using NationalInstruments.Pxi.Design.Plugin.Dependencies;
using NationalInstruments.SourceModel.Symbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// This class represents the node that composes all of the parts that are added to the NIPCI6229_70AA node.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(NIPCI6229_70AACatalogItem), AccessModifier = default(AccessModifier))]
	[WithHardwareIdentifierMetadata(1, 4243, 28842)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	public class NIPCI6229_70AACatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		/// <summary>
		/// Build the items and assign default values.
		/// </summary>
		/// <param name="builder">The builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper is kept in a local because this same instance creates the root here and
			// also adds both accessory slots at the end of Build.
			var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The third argument is the local part of Name, "NIPCI6229_70AA", without its XML
			// namespace. The returned node is the target of every later SetValue and
			// AddAccessorySlot call, so this step must come first.
			var nIPCI6229_70AA = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, NIPCI6229_70AACatalogItem.Name.LocalName, null, 1);
			// Names the soft front panels this device offers, as full dotted identifiers, for
			// analog input, analog output, counter input, counter output, digital input and
			// digital output.
			builder.SetValue(nIPCI6229_70AA, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// The 32 analog input names, ai0 through ai31, are in ordinal string order rather than
			// numeric order, so ai10 to ai19 sit between ai1 and ai2.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// Internal channels are stored in a value separate from AIChannels. Each name starts
			// with an underscore and joins two signal names with "_vs_", for example the board
			// temperature sensor against aignd.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			// There are four analog outputs, ao0 to ao3. The internal channel list above also
			// names each of them against aognd.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
			// Both counters are listed for input; the output list on the next line repeats them
			// and adds one more name.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
			// The counter output list is the counter input list plus "freqout".
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
			// Input lines are 32 lines on port0 and 8 lines each on port1 and port2, 48 in all.
			// The port0 lines follow the same ordinal string order as the analog names.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// The three ports here are the same ports whose lines make up DILines.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
			// This list matches DILines entry for entry, so the same 48 lines are offered for both
			// input and output on this device.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
			// Holds the same 48 lines as DOLines, but in numeric order within each port (line2
			// follows line1). Any code that compares the two lists cannot rely on identical
			// ordering.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// Every entry is Tristate. The trailing comma before the closing brace is legal C# and
			// adds no element.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, });
			// Flags digital power-up state as supported, alongside the power-up lines and states
			// set just above.
			builder.SetValue(nIPCI6229_70AA, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are given as plain integers rather than enum members; both
			// are 1 on this device.
			builder.SetValue(nIPCI6229_70AA, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(nIPCI6229_70AA, DiscoverySymbols.SupportedSelfTestModes, 1);
			// This multifunction device sets self calibration to true, while the two digital I/O
			// catalog items alongside it set it to false.
			builder.SetValue(nIPCI6229_70AA, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds the first accessory slot, named "Connector0" at index 0. It accepts any of five
			// 68-pin accessory names and shows a localized display name.
			highLevelHelper.AddAccessorySlot(nIPCI6229_70AA, "Connector0", 0, new[] { "68-Pin TB"
				, "68-Pin SC"
				, "Base 68-Pin BNC"
				, "Extended 68-Pin BNC"
				, "68-Pin MIO16" }, LocalizedStrings.Connector0);
			// Adds the second slot, "Connector1" at index 1, with the same five accessory names,
			// so both connectors accept the same accessories.
			highLevelHelper.AddAccessorySlot(nIPCI6229_70AA, "Connector1", 1, new[] { "68-Pin TB"
				, "68-Pin SC"
				, "Base 68-Pin BNC"
				, "Extended 68-Pin BNC"
				, "68-Pin MIO16" }, LocalizedStrings.Connector1);
		}

		/// <summary>
		/// Exported name of the catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6229_70AA", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
