/*
 * Describes two related multifunction PCIe data-acquisition boards as catalog items, one class per
 * board, each exported through MEF attributes together with hardware identifier and detection
 * metadata. When the catalog calls Build, each class gets a module helper from the builder,
 * creates one root module of the XSeriesPCIeModuleKind kind, then attaches fixed property values
 * to it: supported soft front panels, channel and line name lists, digital power-up settings,
 * reset, self-test and self-calibration support, and one accessory connector slot. The two Build
 * methods follow the same steps in the same order; the second board adds analog output.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DataManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.Core;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// PCIe multifunction DAQ board data.
	/// </summary>


	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(NIPCIe6320_7425C4C4CatalogItem))]
	[WithHardwareIdentifierMetadata(0x1, 0x1093, 0x7425C4C4)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	public class NIPCIe6320_7425C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
	{
		/// <summary>
		/// Namespace-qualified XML name for this catalog item; its local part is the same string
		/// passed to CreateRoot in Build.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCIe6320_7425C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Called by the catalog with a builder; all state lives in the builder and the module it
		/// returns, and the class keeps no fields beyond Name.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper must be fetched before anything else, because every later step needs the
			// module that CreateRoot returns.
			var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root module of the X Series PCIe kind with a localized display string
			// and this item's identifier; every SetValue below targets this module.
			var module = highLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6320_7425C4C4", null, 1);
			// Lists the soft front panel types offered for this board: analog input, counter
			// input, counter output and digital input and output, with no analog output panel.
			builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
                "NationalInstruments.InstrumentFramework.AnalogInput" ,
                "NationalInstruments.InstrumentFramework.CounterInput" ,
                "NationalInstruments.InstrumentFramework.CounterInput" ,
                "NationalInstruments.InstrumentFramework.CounterOutput" ,
                "NationalInstruments.InstrumentFramework.DigitalInput" ,
                "NationalInstruments.InstrumentFramework.DigitalOutput" ,
            });
			// Sixteen analog input channel names, kept in string order rather than numeric order,
			// so "ai10" through "ai15" come before "ai2".
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[]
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
                "ai9", 
            });
			// Internal analog input channels that are not among the sixteen user channels; none
			// refers to an analog output, matching a board with no AO channels.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[]
			{
                "_ai0_vs_calSrcHi", 
                "_ai8_vs_calSrcHi", 
                "_aignd_vs_aignd", 
                "_aignd_vs_aisense", 
                "_aignd_vs_calSrcHi", 
                "_boardTempSensor_vs_aignd", 
                "_calSrcHi_vs_aignd", 
                "_calSrcHi_vs_calSrcHi", 
                "_calSrcMid_vs_aignd", 
                "_calref_vs_aignd", 
                "_calref_vs_calSrcHi", 
            });
			// Four counter input channels, ctr0 to ctr3.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[]
			{
                "ctr0", 
                "ctr1", 
                "ctr2", 
                "ctr3", 
            });
			// Counter output channels are the same four counters plus "freqout", giving five
			// entries against four for counter input.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[]
			{
                "ctr0", 
                "ctr1", 
                "ctr2", 
                "ctr3", 
                "freqout", 
            });
			// Twenty-four digital input lines: three ports of eight lines each, written as
			// port/line paths.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[]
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
                "port2/line7", 
            });
			// The three digital input ports whose lines are listed above.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[]
			{
                "port0", 
                "port1", 
                "port2", 
            });
			// Digital output lines are the same 24 port/line paths as the input lines, so every
			// line can serve either direction.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[]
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
                "port2/line7", 
            });
			// The same three ports as for digital input.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[]
			{
                "port0", 
                "port1", 
                "port2", 
            });
			// Names the 24 lines that take a power-up state, the same set as the input and output
			// lines.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
                "port2/line7", 
            });
			// Twenty-four power-up states, all Tristate, the same count as the line list above, so
			// each position here lines up with the same position there.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
            });
			// Marks the power-up state lists above as supported for this module.
			builder.SetValue<bool>(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Stores the soft reset mode as an int because the property type is int, so the enum's
			// numeric value is what is kept.
			builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, (int) (XSeriesResetModes.Soft));
			// Self-test support, stored the same way as the reset mode.
			builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, (int) (XSeriesSelfTestModes.SelfTest));
			// Marks the board as supporting self-calibration.
			builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds one accessory slot named "Connector0" at index 0 that accepts any of the five
			// listed 68-pin accessories, shown under a localized connector label; this is the last
			// step and nothing follows on the module.
			highLevelHelper.AddAccessorySlot(module, "Connector0", 0, new string[]
			{
                "68-Pin TB", 
                "68-Pin SC", 
                "Base 68-Pin BNC", 
                "Extended 68-Pin BNC", 
                "68-Pin MIO16", 
            }, LocalizedStrings.Connector0);
		}
	}

	/// <summary>
	/// PCIe multifunction DAQ board data.
	/// </summary>


	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(NIPCIe6321_7427C4C4CatalogItem))]
	[WithHardwareIdentifierMetadata(0x1, 0x1093, 0x7427C4C4)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	public class NIPCIe6321_7427C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
	{
		/// <summary>
		/// Namespace-qualified XML name for the second board's catalog item, whose local part
		/// matches the identifier given to CreateRoot below.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCIe6321_7427C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Builds the second board the same way as the first; the differences are analog output
		/// support and the matching extra panel and internal channels.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// Gets the module helper from the builder; the calls below all depend on the module it
			// creates.
			var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates this board's root module of the same X Series PCIe kind, identified by the
			// same string as the local part of Name.
			var module = highLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6321_7427C4C4", null, 1);
			// The panel list here adds analog output, which the first board lacks; the rest of the
			// list is the same.
			builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
                "NationalInstruments.InstrumentFramework.AnalogInput" ,
                "NationalInstruments.InstrumentFramework.AnalogOutput" ,
                "NationalInstruments.InstrumentFramework.CounterInput" ,
                "NationalInstruments.InstrumentFramework.CounterInput" ,
                "NationalInstruments.InstrumentFramework.CounterOutput" ,
                "NationalInstruments.InstrumentFramework.DigitalInput" ,
                "NationalInstruments.InstrumentFramework.DigitalOutput" ,
            });
			// The same sixteen analog input channel names in string order as the first board.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[]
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
                "ai9", 
            });
			// The first board's internal channels plus two entries for the analog outputs,
			// "_ao0_vs_aognd" and "_ao1_vs_aognd", sorted among the others.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[]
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
                "_calSrcMid_vs_aignd", 
                "_calref_vs_aignd", 
                "_calref_vs_calSrcHi", 
            });
			// Two analog output channels, ao0 and ao1, a property the first board never sets.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[]
			{
                "ao0", 
                "ao1", 
            });
			// Four counter input channels, as on the first board.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[]
			{
                "ctr0", 
                "ctr1", 
                "ctr2", 
                "ctr3", 
            });
			// Four counters plus "freqout" for counter output, five entries in all.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[]
			{
                "ctr0", 
                "ctr1", 
                "ctr2", 
                "ctr3", 
                "freqout", 
            });
			// Twenty-four digital input lines over three ports of eight.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[]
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
                "port2/line7", 
            });
			// The three digital input ports.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[]
			{
                "port0", 
                "port1", 
                "port2", 
            });
			// The same 24 lines as for digital input.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[]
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
                "port2/line7", 
            });
			// The same three ports as for digital input.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[]
			{
                "port0", 
                "port1", 
                "port2", 
            });
			// The 24 lines that take a power-up state, identical to the digital line lists.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
                "port2/line7", 
            });
			// Twenty-four Tristate entries, the same count as the line list above; a line added to
			// one list needs an entry at the same position in the other to keep the lists aligned.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
            });
			// Marks power-up state configuration as supported for this board.
			builder.SetValue<bool>(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Soft reset is the reset mode, stored as its int value.
			builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, (int) (XSeriesResetModes.Soft));
			// Self-test mode, stored as its int value.
			builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, (int) (XSeriesSelfTestModes.SelfTest));
			// Self-calibration is supported, as on the first board.
			builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, true);
			// Adds the single accessory slot "Connector0" at index 0 with the same five accessory
			// options and localized label as the first board.
			highLevelHelper.AddAccessorySlot(module, "Connector0", 0, new string[]
			{
                "68-Pin TB", 
                "68-Pin SC", 
                "Base 68-Pin BNC", 
                "Extended 68-Pin BNC", 
                "68-Pin MIO16", 
            }, LocalizedStrings.Connector0);
		}
	}
}
