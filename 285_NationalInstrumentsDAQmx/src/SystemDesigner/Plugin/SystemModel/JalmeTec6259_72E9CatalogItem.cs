/*
 * Registers a catalog entry for a PXIe multifunction I/O module whose hardware identifier ends in
 * 0x72E9. Build gets a module helper from the builder, creates the root entity, and then sets the
 * channel, line, port, power-up and discovery properties on that entity. Last, it adds a PXIe slot
 * connector and two accessory slots. Connector0, at index 0, accepts six accessory names.
 * Connector1, at index 1, accepts the same list without "TB Requires PXI VHDCI". Each property and
 * connector call depends on the entity that CreateRoot returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The attributes export the type publicly to the catalog and attach a license identifier
	/// string. The hardware identifier's final value, 0x72E9, matches the suffix in the class name,
	/// the CreateRoot string and Name. Detection is Undetermined, and module metadata references
	/// PxiePeripheralConnectorCatalogItem with 1 and 0.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(JalmeTec6259_72E9CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x72E9)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Undetermined)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec6259_72E9CatalogItem : ICatalogItemExport<MSeriesPXIeModuleKind>
	{
		// The method returns nothing: it only records the entity, its properties and its
		// connectors through the builder and the helper obtained from it.
		public void Build(ICatalogItemBuilder builder)
		{
			// This helper is later cast to IAccessoryConnectorHighLevelHelper twice. If it does
			// not implement that interface, the first cast throws InvalidCastException, and
			// neither accessory slot is added.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// Entity
			var module = moduleHelper.CreateRoot(MSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6259_72E9", null, 1);
			
			// The panel list is typed as IEnumerable<string>, while the channel and line lists
			// that follow are typed as IReadOnlyList<string>.
			builder.SetValue<IEnumerable<string>>(module, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });	
			// There are 32 names, ai0 to ai31, in ordinal string order. For example, "ai19" is
			// followed by "ai2" and then "ai20".
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
			// There are 18 internal names, including four that pair ao0 to ao3 with aognd, one for
			// each AO channel listed next.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			// There are four analog output channels, ao0 to ao3, matching the four ao entries in
			// the internal list above.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
			// The output counters repeat ctr0 and ctr1 from the input list and add "freqout".
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
			// There are 48 lines in total: port0 has line0 to line31 (32 lines), and port1 and
			// port2 have eight lines each. Within port0 the names are in ordinal order, so
			// "line10" follows "line1".
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
			// The DO lines are the same 48 names, in the same ordinal order as the DI list.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
			// The power-up lines cover the same 48 lines, but port0 is listed in numeric order,
			// line0, line1, line2 and so on, rather than the ordinal order used for DI and DO.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
			// The count of 48 equals the length of the power-up line list above, giving one
			// Tristate entry per line. The two values have to change together.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, Enumerable.Repeat(DigitalPowerUpStatesEnum.Tristate, 48).ToArray());
			builder.SetValue<bool>(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// The reset and self-test modes are stored as ints cast from the SystemDiagram.Design
			// enums.
			builder.SetValue(module, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
			builder.SetValue(module, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic));
			// After this flag come the unnumbered connector steps: the PXIe slot connector first,
			// then Connector0 and Connector1 at indices 0 and 1.
			builder.SetValue<bool>(module, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			// connector info
			moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
			
			// Accessory Slots
			((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(module, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
			((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(module, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
		}

		// The local name matches the string given to CreateRoot, and the namespace is the plugin's
		// SystemModel URI.
		public static readonly XName Name = XName.Get("JalmeTec6259_72E9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
