/*
 * Defines two hardware catalog entries that describe the same set of channels: one is a PXIe
 * module attached under a PXIe peripheral connector, and one is a PCIe device with no module
 * connector. Each class is found through its export attributes. When its Build method runs, it
 * asks the builder for a module helper, creates a single root element, and attaches fixed property
 * values to that root: soft front panels, analog, counter and digital channel names, digital
 * power-up states and discovery capabilities. Every SetValue call targets the root, so CreateRoot
 * must come first, and the connector and accessory slots are added last through the same helper.
 * The two Build bodies repeat the same lists, so an edit to one device's channels has to be made
 * in both classes to keep the entries alike.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The attributes register this item with CatalogOnly access, whereas the PCIe entry below is
	/// Public. Its hardware identifier differs from that entry's only in the third argument.
	/// WithModuleMetadata ties this item to the PXIe peripheral connector catalog item, which
	/// matches the connector that Build adds near its end.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec6323_7428C4C4CatalogItem), AccessModifier = CatalogAccessModifier.CatalogOnly)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7428C4C4)]
	[WithHardwareDetectionMetadata(HardwareDetection.Indirect)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class JalmeTec6323_7428C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{
		
		/// <summary>An <see cref="System.Xml.Linq.XName" /> value that indicates the unique name of the item at build-time.</summary>
		public static readonly XName Name = XName.Get("JalmeTec6323_7428C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>Populates the workspace of the target ICatalogItemBuilder instance with any source model processes 
		///    and property values required to represent this catalog item.</summary>
		/// <remarks>
		/// This function is called exactly once on each instance of the catalog item type. This function can be called at both design time and 
		///    run time in different contexts.
		/// </remarks>
		/// <param name="builder">The item that defines the workspace this function populates with source model processes and property values.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// Structural calls (CreateRoot, AddModuleConnector, AddAccessorySlot) go through this
			// helper. Property values go through the builder directly, always with the root
			// returned below as their target.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The module kind passed here is XSeriesPXIeModuleKind.Name, the same type used as the
			// generic argument of ICatalogItemExport. The third argument is the same literal as
			// the local name of the Name field, so a rename must change both.
			var root = helper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6323_7428C4C4", null, 1);
			
			// The explicit type argument stores the array as IEnumerable<string>, while the
			// channel lists below use IReadOnlyList<string>. Without it, C# would infer string[]
			// and the value's declared type would differ. The list holds seven entries.
			builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
				new[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput",
				});
			// Thirty-two names, ai0 through ai31, listed in ordinal string order, so "ai10" to
			// "ai19" come before "ai2" and "ai30", "ai31" come before "ai4". A new name keeps the
			// pattern only if it goes where an ordinal sort places it.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, 
				new[] {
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
					"ai9",
				});
			// Sixteen internal names, each of the form "_X_vs_Y" with a leading underscore, kept
			// in a separate property from the plain channels above. They are also in ordinal
			// order, which puts every "_calSrc" entry before "_calref" because uppercase letters
			// sort first.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, 
				new[] {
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
					"_calSrcMid_vs_aignd",
					"_calref_vs_aignd",
					"_calref_vs_calSrcHi",
				});
			// Four output channels, ao0 to ao3. The internal list above has one "_aoN_vs_aognd"
			// entry for each of these four.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, 
				new[] {
					"ao0",
					"ao1",
					"ao2",
					"ao3",
				});
			// The counter input list has four counters, ctr0 to ctr3.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, 
				new[] {
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3",
				});
			// The output list repeats the four counters and adds "freqout", which has no entry on
			// the input side, so this list has five names against four for input.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, 
				new[] {
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3",
					"freqout",
				});
			// Forty-eight lines: port0 has line0 to line31 in ordinal order (32 + 8 + 8 = 48), and
			// port1 and port2 each have line0 to line7. Every prefix before the slash is one of
			// the three ports set next.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, 
				new[] {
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
					"port2/line7",
				});
			// Three ports, one for each distinct prefix in the line list above.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, 
				new[] {
					"port0",
					"port1",
					"port2",
				});
			// The output line list matches the input line list entry for entry, including the same
			// ordinal order inside port0.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, 
				new[] {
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
					"port2/line7",
				});
			// The output ports are the same three names as the input ports.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, 
				new[] {
					"port0",
					"port1",
					"port2",
				});
			// The same 48 line names as the input and output lists, but here port0 runs in numeric
			// order (line2 follows line1 directly) rather than ordinal order.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, 
				new[] {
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
					"port2/line7",
				});
			// Forty-eight Tristate values, one for each name in the power-up line list just above,
			// so both lists have the same length. Adding or removing a line in one list without
			// the other leaves them unequal.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, 
				new[] {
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
					DigitalPowerUpStatesEnum.Tristate,
				});
			// This flag is set to true alongside the two power-up lists above. The PCIe entry sets
			// the same three power-up properties.
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// The reset and self-test values below are plain integers set to 1, and the PCIe entry
			// sets identical values. These properties live under DiscoverySymbols rather than
			// DAQmxSymbols like the lists above.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			// This is the last property value. Only structural calls through the helper follow.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			
			// The second argument names the PXIe peripheral connector type in the braced
			// namespace-then-local-name form used by XName. It is the same type that
			// WithModuleMetadata points to. The PCIe entry makes no such call.
			helper.AddModuleConnector(root, 
				new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
			
			// The first accessory slot pairs the key "Connector0" with index 0, accepts five
			// accessory names, and shows a localized label.
			helper.AddAccessorySlot(root, "Connector0", 0, new[] {
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16",
			}, 
				LocalizedStrings.Connector0);
			
			// The second slot uses key "Connector1", index 1 and the same five accessory names.
			// The key, index and label move together, so a third slot would follow the same
			// pattern with 2.
			helper.AddAccessorySlot(root, "Connector1", 1, new[] {
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16",
			}, 
				LocalizedStrings.Connector1);
			
		}
	}
	
	/// <summary>
	/// This entry is Public rather than CatalogOnly and carries no WithModuleMetadata. It lists two
	/// license identifiers, and the second is the same value as the PXIe item's only one. Its
	/// hardware identifier differs from the PXIe item's only in the third argument.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCIe6323_7429C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7429C4C4)]
	[WithHardwareDetectionMetadata(HardwareDetection.Indirect)]
	[PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NIPCIe6323_7429C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
	{
		
		/// <summary>An <see cref="System.Xml.Linq.XName" /> value that indicates the unique name of the item at build-time.</summary>
		public static readonly XName Name = XName.Get("NIPCIe6323_7429C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>Populates the workspace of the target ICatalogItemBuilder instance with any source model processes 
		///    and property values required to represent this catalog item.</summary>
		/// <remarks>
		/// This function is called exactly once on each instance of the catalog item type. This function can be called at both design time and 
		///    run time in different contexts.
		/// </remarks>
		/// <param name="builder">The item that defines the workspace this function populates with source model processes and property values.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// This follows the same helper pattern as the PXIe entry: structure goes through the
			// helper, and values go through the builder onto the root.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The module kind here is XSeriesPCIeModuleKind.Name, matching this class's generic
			// argument. The display string is LocalizedStrings.MultifunctionIODevice instead of
			// the PXI module string. The third argument again equals the local name of Name.
			var root = helper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6323_7429C4C4", null, 1);
			
			// The same seven soft front panel entries as the PXIe item, again declared as
			// IEnumerable<string>.
			builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
				new[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput",
				});
			// The same 32 analog input names in the same ordinal order as the PXIe item.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, 
				new[] {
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
					"ai9",
				});
			// The same 16 internal channel names as the PXIe item.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, 
				new[] {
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
					"_calSrcMid_vs_aignd",
					"_calref_vs_aignd",
					"_calref_vs_calSrcHi",
				});
			// The same four analog outputs. The internal list above covers each one.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, 
				new[] {
					"ao0",
					"ao1",
					"ao2",
					"ao3",
				});
			// The same four input counters.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, 
				new[] {
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3",
				});
			// The five output names again include "freqout" in addition to the four counters.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, 
				new[] {
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3",
					"freqout",
				});
			// The same 48 input lines, with port0 in ordinal order.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, 
				new[] {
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
					"port2/line7",
				});
			// The same three input ports.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, 
				new[] {
					"port0",
					"port1",
					"port2",
				});
			// The output lines are identical to the input lines above, entry for entry.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, 
				new[] {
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
					"port2/line7",
				});
			// The same three output ports.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, 
				new[] {
					"port0",
					"port1",
					"port2",
				});
			// The same 48 names in numeric order, paired with the state list that follows.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, 
				new[] {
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
					"port2/line7",
				});
			// Forty-eight Tristate values, one for each power-up line name above, matching the
			// PXIe item's count.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, 
				new[] {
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
					DigitalPowerUpStatesEnum.Tristate,
				});
			// This flag is set to true, as in the PXIe item.
			builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// The same integer value 1 as the PXIe item for reset and, on the next line, for
			// self-test.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			// This is the last property value for this device.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
			
			// This entry makes no AddModuleConnector call, so the accessory slots follow the
			// property values directly. The slot arguments match the PXIe item's.
			helper.AddAccessorySlot(root, "Connector0", 0, new[] {
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16",
			}, 
				LocalizedStrings.Connector0);
			
			// The second slot uses "Connector1" and index 1, with the same five accessory names as
			// the first slot.
			helper.AddAccessorySlot(root, "Connector1", 1, new[] {
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16",
			}, 
				LocalizedStrings.Connector1);
			
		}
	}
}
