/*
 * Describes a larger multifunction data-acquisition device to the catalog in the same way as the
 * item above. Metadata attributes export the class, and Build creates a root process under
 * XSeriesPCIeModuleKind. Build then writes channel, line, power-up, reset, self-test and
 * calibration properties onto the root and adds two accessory connectors. Every SetValue and
 * AddAccessorySlot call needs the root returned by CreateRoot, so that call must stay first.
 * Compared with the item above, the lists are larger: 32 analog inputs, four analog outputs and a
 * 32-line first digital port.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Core;

using  NationalInstruments.SystemManagement.Catalog;
using  NationalInstruments.SystemManagement;

using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Caching;

using NationalInstruments.SystemModel.Catalog;
using NationalInstruments.SystemModel.Linking;

using  NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>Represents NIPCIe6353_7431C4C4CatalogItem.</summary>
	[ExportItemToCatalog(typeof(NIPCIe6353_7431C4C4CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 4243, 1949418692)]
	[WithHardwareDetectionMetadata(HardwareDetection.Available)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class NIPCIe6353_7431C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>	{
		/// <summary>The XName of the device.</summary>
		public static readonly XName Name = XName.Get("NIPCIe6353_7431C4C4", "http://www.instruments.example/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>Builds the catalog item.</summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The module helper is taken from the builder and is used both to create the root and
			// to add the connector slots at the end.
			IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Registers the root with the device identifier string, a localized multifunction I/O
			// label, null for the fourth argument and the DataAcquisition category.
			IProcess root = moduleHighLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6353_7431C4C4", null, DeviceGroupCategory.DataAcquisition);			
			// The soft front panel list is identical to the one in the item above.
			builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// Thirty-two analog input names, ai0 to ai31, in string order: ai1 is followed by ai10
			// to ai19, and ai2 by ai20 to ai29, so a position in this array is not the channel
			// number.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// Besides the internal channels of the smaller device, this list adds
			// _aignd_vs_aisense2 and aognd references for ao2 and ao3, giving one aognd entry for
			// each of the four analog outputs.
			builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue(root, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1", "ao2", "ao3" });
			builder.SetValue(root, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3" });
			// Output counters are the four input counters plus freqout.
			builder.SetValue(root, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
			// Port0 has 32 lines and port1 and port2 have eight each, 48 in all. They are listed
			// in string order, so port0/line10 comes right after port0/line1, and DOLines below
			// repeats this exact list.
			builder.SetValue(root, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DIPorts, new [] { "port0", "port1", "port2" });
			builder.SetValue(root, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DOPorts, new [] { "port0", "port1", "port2" });
			// Unlike DILines and DOLines, this list runs the port0 lines in numeric order, line0
			// to line31. Index 2 here is port0/line2, while index 2 in DILines is port0/line10, so
			// code that pairs entries by index gets different lines from the two lists.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// All entries are Tristate, so every line powers up in the same state whatever index
			// it is paired with.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			// Marks the power-up lists above as supported for this device.
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Enum values are cast to int before storing, so these symbols hold integers; both
			// reset and self-test use the Device mode.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)global::NationalInstruments.SystemManagement.SupportedResetModes.Device);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)global::NationalInstruments.SystemManagement.SupportedSelfTestModes.Device);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);		
													// Adds two connectors in slot order, Connector0 at
													// index 0 and Connector1 at index 1. Each accepts
													// the same five 68-pin accessory types and is
													// labelled with its own localized string. Both calls
													// share this line, and the second one ends Build.
													moduleHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);						moduleHighLevelHelper.AddAccessorySlot(root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);}
	}
}
