/*
 * Builds a catalog item for an X Series PXIe multifunction module, exported through class
 * attributes with a hardware identifier, PXIe peripheral module metadata, no hardware detection
 * and one license identifier. Build creates the root node through a module helper. It stores
 * analog input, analog output, counter and digital channel lists on that node, together with
 * per-line digital power-up states and the discovery values. It then adds a PXIe module connector
 * and two accessory slots. The digital lists share one port/line naming scheme, and the power-up
 * lists line up position by position.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.Xml.Linq;
	using System.ComponentModel.Composition;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SystemModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.Pxi.SystemModel;
	using NationalInstruments.SoftFrontPanel.SystemModel;

	/// <summary>
	/// This class is a catalog item for the SC Express device JalmeTec6349_763DC4C4.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec6349_763DC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x763DC4C4)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class JalmeTec6349_763DC4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{
		/// <summary>
		/// Defines a type for this catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec6349_763DC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Builds a new SystemModel tree with the catalog item.
		/// </summary>
		/// <param name="builder">The builder used to build the catalog item.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper is needed both to create the root and to add the connector and the two
			// slots, so it is fetched first.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The kind passed here is XSeriesPXIeModuleKind, the same type the class names in
			// ICatalogItemExport. Name.LocalName gives the node the same local name as the static
			// Name field.
			var device = helper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, Name.LocalName, null, 1);
			// Lists the soft front panels for analog input and output, counter input and output,
			// and digital input and output.
			builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			// Holds 32 analog input names, ai0 to ai31, sorted as strings, so ai10 to ai19 follow
			// ai1 and ai2 comes after ai19.
			builder.SetValue(device, DAQmxSymbols.AIChannels, new [] {
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
			});
			// Two analog output channels, ao0 and ao1.
			builder.SetValue(device, DAQmxSymbols.AOChannels, new [] {
				"ao0", "ao1"
			});
			// Counter inputs are ctr0 to ctr3, the same counter names that the output list below
			// reuses.
			builder.SetValue(device, DAQmxSymbols.CIChannels, new [] {
				"ctr0", "ctr1", "ctr2", "ctr3"
			});
			// The output list repeats the four counters and adds freqout as a fifth entry, which
			// does not appear among the counter inputs.
			builder.SetValue(device, DAQmxSymbols.COChannels, new [] {
				"ctr0", "ctr1", "ctr2", "ctr3", "freqout"
			});
			// Holds 24 lines, made of three ports times eight lines. Each name has the form
			// portN/lineM, with N from 0 to 2 and M from 0 to 7.
			builder.SetValue(device, DAQmxSymbols.DILines, new [] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});
			// These three port names are exactly the prefixes used in the line names above.
			builder.SetValue(device, DAQmxSymbols.DIPorts, new [] {
				"port0", "port1", "port2"
			});
			// The digital output lines are the same 24 port/line names as the input lines.
			builder.SetValue(device, DAQmxSymbols.DOLines, new [] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});
			// The output ports repeat the three input ports, matching the output line prefixes.
			builder.SetValue(device, DAQmxSymbols.DOPorts, new [] {
				"port0", "port1", "port2"
			});
			// The same 24 line names again, in the same order. Each position here is paired with
			// the entry at that position in the states list that follows.
			builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new [] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
			});
			// Holds 24 states, laid out in three rows of eight to match port0, port1 and port2 in
			// the line list above, and every entry is Tristate. For example, the ninth entry
			// belongs to port1/line0. Both lists have to stay the same length and in the same
			// order.
			builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new [] {
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
			});
			// Marks power-up state as supported, which goes with the two power-up lists just set.
			builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
			// This item sets self-calibration to true, while each SC Express item in these files
			// sets it to false.
			builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);
			helper.AddModuleConnector(device, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			// The first accessory slot is Connector0 at index 0 and accepts five accessory names.
			helper.AddAccessorySlot(device, "Connector0", 0, new [] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
			// The second slot steps both its name and its index to Connector1 and 1, uses the
			// matching localized label, and accepts two accessory names.
			helper.AddAccessorySlot(device, "Connector1", 1, new [] { "68-Pin TB", "68-Pin Extended AI" }, LocalizedStrings.Connector1);
		}
	}
}
