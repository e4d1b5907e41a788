/*
 * Describes one multifunction data-acquisition device to the system catalog. The attributes export
 * the class with hardware-identifier, detection and license metadata, and Build fills in the
 * device's capabilities when the catalog asks for them. Build first gets the module helper from
 * the builder and creates the root process. It then writes every property onto that root with
 * builder.SetValue and finally adds the single accessory connector. The root must exist before any
 * SetValue or AddAccessorySlot call, since each one targets it.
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
	/// <summary>Represents NIPCIe6351_742FC4C4CatalogItem.</summary>
	[ExportItemToCatalog(typeof(NIPCIe6351_742FC4C4CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 4243, 1949287620)]
	[WithHardwareDetectionMetadata(HardwareDetection.Available)]
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	public class NIPCIe6351_742FC4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>	{
		/// <summary>The XName of the device.</summary>
		public static readonly XName Name = XName.Get("NIPCIe6351_742FC4C4", "http://www.instruments.example/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>Builds the catalog item.</summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper comes from the same builder, so both root creation and slot creation act
			// on the item this Build call is constructing.
			IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Creates the root under the XSeriesPCIeModuleKind kind with a localized display
			// label, the device's own identifier string and the DataAcquisition category; the
			// fourth argument is passed as null.
			IProcess root = moduleHighLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6351_742FC4C4", null, DeviceGroupCategory.DataAcquisition);			
			// Lists the soft front panel types offered for this device, each given as a full
			// type-name string.
			builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// Analog input names are stored in string order rather than numeric order, so ai10
			// through ai15 sit between ai1 and ai2; each of the sixteen names ai0 to ai15 appears
			// once.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// Internal analog input channels begin with an underscore and pair a source with a
			// reference, such as ai0 against calSrcHi, which keeps them apart from the user
			// channels above.
			builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			// Two analog outputs; the internal list above has a matching aognd entry for each of
			// ao0 and ao1.
			builder.SetValue(root, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1" });
			builder.SetValue(root, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3" });
			// Counter output reuses the four counter names from counter input and adds freqout,
			// which has no input counterpart.
			builder.SetValue(root, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
			// Three ports of eight lines each give 24 digital input lines, named port/line;
			// DOLines below repeats this exact list, so every line is offered in both directions.
			builder.SetValue(root, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DIPorts, new [] { "port0", "port1", "port2" });
			builder.SetValue(root, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue(root, DAQmxSymbols.DOPorts, new [] { "port0", "port1", "port2" });
			// Holds the same 24 entries in the same order as DILines, because with no more than
			// eight lines per port, string order and numeric order agree.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// Every value is Tristate, so each line gets the same power-up state no matter how
			// positions are paired.
			builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are stored as int casts of the enum values, so readers of
			// these symbols get an integer, here the Device value.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)global::NationalInstruments.SystemManagement.SupportedResetModes.Device);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)global::NationalInstruments.SystemManagement.SupportedSelfTestModes.Device);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);		
													// Adds one accessory connector at slot index 0,
													// named Connector0, which accepts any of five 68-pin
													// accessory types and is labelled with a localized
													// string.
													moduleHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);}
	}
}
