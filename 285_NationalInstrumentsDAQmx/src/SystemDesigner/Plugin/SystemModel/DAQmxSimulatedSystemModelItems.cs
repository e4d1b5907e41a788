/*
 * Each of the three classes describes one simulated DAQmx device for the system model catalog. Its
 * attributes register it with the catalog and carry its hardware identifier, detection mode and
 * license identifiers. When the catalog asks, its Build method fills in the device. Build gets a
 * module helper from the builder, creates the root process for the device's module kind, and then
 * attaches values to that process: soft front panel names, channel, line and port names, and
 * discovery capabilities. It finishes by adding a slot or connector. Every later call targets the
 * process that CreateRoot returns, so the root has to be created first.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	#region NiPXI6511_70D3
	/// <summary>
	/// Defines a catalog item that represents a PXI-6511.
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPXI6511_70D3CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 4243, 28883)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class NIPXI6511_70D3CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>, ICatalogItemExport
	{
		/// <summary>
		/// The name for the item in the catalog.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI6511_70D3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// Build gets its helper from the builder it was given, so it works only inside the
			// builder's own catalog build and not on its own.
			IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The identifier string passed here matches the local name of the static Name field,
			// and the display text comes from LocalizedStrings. Keep the string and Name in step
			// if either is renamed.
			IProcess device = helper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6511_70D3", null, 1);
			// Only the digital input panel is listed, which matches this device, since it sets
			// input lines and ports but no output, analog or counter lists.
			builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput" });
			// The list holds 64 names: eight ports, port0 to port7, each with line0 to line7, in
			// port order and then line order.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new string[] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6",
				"port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
				"port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4",
				"port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3",
				"port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2",
				"port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1",
				"port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0",
				"port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7",
				"port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6",
				"port7/line7"
			});

			// Ten port names are listed: the eight single ports plus "port0_32" and "port4_32",
			// with each placed after the port its name starts with. No line names are tied to
			// these two entries in the line list above.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new string[] {
				"port0", "port0_32", "port1", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7"
			});

			// The reset and self-test mode values are plain integers passed through to the
			// discovery properties. All three devices here use the same value, 1.
			builder.SetValue<int>(device, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(device, DiscoverySymbols.SupportedSelfTestModes, 1);
			// This device reports no self-calibration, while the two PCI devices below set the
			// same property to true.
			builder.SetValue<bool>(device, DiscoverySymbols.SupportsSelfCalibration, false);

			// The string cast to XName uses the "{namespace}localname" form, so the namespace and
			// local name of the connector kind are read from it. This is the one device here that
			// gets a module connector, on slot type "PXI", rather than an accessory slot.
			helper.AddModuleConnector(device, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
	#endregion NiPXI6511_70D3

	#region NIPCI6722_70D4
	/// <summary>
	/// Defines a catalog item that represents a PCI-6722.
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI6722_70D4CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 4243, 28884)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class NIPCI6722_70D4CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>, ICatalogItemExport
	{
		/// <summary>
		/// The name of the item in the catalog.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6722_70D4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// This helper is used twice, first to create the root and then, under its accessory
			// interface, to add the connector slot.
			IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The root's kind is AOSeriesPCIModuleKind, the same type given as the generic
			// argument of ICatalogItemExport on this class, so the created process has the kind
			// the export declares.
			IProcess device = moduleHighLevelHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6722_70D4", null, 1);

			// The panel names listed here cover analog output, counter input and output, and
			// digital input and output. Each kind has a matching channel, line or port list set
			// below.
			builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { 
				"NationalInstruments.InstrumentFramework.AnalogOutput",

				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",

				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput",
			});

			// Eight analog output channels are listed, ao0 to ao7. This device sets no analog
			// input lists.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AOChannels, new string[] {
				"ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7"
			});

			// There are two counter input channels. The counter output list below repeats them and
			// adds "freqout", so it holds three entries.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.CIChannels, new string[] {
				"ctr0", "ctr1"
			});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.COChannels, new string[] {
				"ctr0", "ctr1", "freqout"
			});

			// The digital input and output lists are the same: one port, port0, with eight lines
			// each.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new string[] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
			});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new string[] {
				"port0"
			});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOLines, new string[] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
			});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOPorts, new string[] {
				"port0"
			});

			builder.SetValue<int>(device, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(device, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is reported as supported here, unlike the PXI device above.
			builder.SetValue<bool>(device, DiscoverySymbols.SupportsSelfCalibration, true);

			// Here the helper is only given a second interface type. The assignment compiles
			// because IModuleHighLevelHelper converts implicitly to
			// IAccessoryConnectorHighLevelHelper, and no cast or second lookup on the builder is
			// needed.
			IAccessoryConnectorHighLevelHelper accessoryHelper = moduleHighLevelHelper;

			// A single slot is added, named "Connector0" with index 0. It accepts either of the
			// two listed accessory names, and its display text is LocalizedStrings.Connector0.
			accessoryHelper.AddAccessorySlot(device, "Connector0", 0, new string[] { "68-Pin TB", "Base 68-Pin BNC"}, LocalizedStrings.Connector0);
		}
	}
	#endregion NIPCI6722_70D4

	#region NiPCI6224_70F2
	/// <summary>
	/// Defines a catalog item that represents a PCI-6224.
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI6224_70F2CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 4243, 28914)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class NIPCI6224_70F2CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>, ICatalogItemExport
	{
		/// <summary>
		/// The name of the item in the catalog.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCI6224_70F2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// The structure follows the PCI-6722 above, with analog input in place of analog
			// output and with digital power-up state data added.
			IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The root is created as MSeriesPCIModuleKind, matching this class's generic export
			// argument, and is labelled as a multifunction device.
			IProcess device = moduleHighLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6224_70F2", null, 1);

			builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { 
				"NationalInstruments.InstrumentFramework.AnalogInput",

				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",

				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput",
			});

			// The 32 channel names, ai0 to ai31, are in string order rather than numeric order, so
			// "ai10" comes before "ai2". New names must follow the same order to keep the list
			// consistent.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIChannels, new string[] {
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2",
				"ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31",
				"ai4", "ai5", "ai6", "ai7", "ai8", "ai9", });

			// Thirteen internal channel names are listed, kept apart from the user-facing
			// AIChannels list. Their order is alphabetical, with the lowercase "_calref" entries
			// placed after the "_calSrc" entries.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIInternalChannels, new string[] {
				"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd",
				"_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.CIChannels, new string[] {
				"ctr0", "ctr1"
			});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.COChannels, new string[] {
				"ctr0", "ctr1", "freqout"
			});

			// There are 48 lines: 32 on port0 and eight each on port1 and port2. Like the analog
			// channels, they are in string order, so "port0/line10" comes before "port0/line2".
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new string[] {
			"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16",
			"port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
			"port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4",
			"port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4",
			"port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new string[] {
				"port0", "port1", "port2"
			});

			// The digital output lines and ports repeat the input lists exactly, in the same
			// string order.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOLines, new string[] {
				"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16",
				"port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
				"port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4",
				"port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4",
				"port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOPorts, new string[] {
				"port0", "port1", "port2"
			});

			// This list holds the same 48 lines as the input and output lists, but in numeric
			// order, line0 to line31 on port0 and then the port1 and port2 lines.
			builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
				"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8",
				"port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17",
				"port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26",
				"port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0","port1/line1", "port1/line2", "port1/line3",
				"port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4",
				"port2/line5", "port2/line6", "port2/line7"});

			// The array holds 48 Tristate values, the same count as the power-up state line list
			// just above. Adding or removing a line there needs a matching change here so the two
			// lists keep equal length.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(device, DAQmxSymbols.DigitalPowerUpStates, new[] {
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
				DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});

			// Of the three devices here, only this one sets the power-up state support flag and
			// the two power-up lists.
			builder.SetValue<bool>(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue<int>(device, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(device, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(device, DiscoverySymbols.SupportsSelfCalibration, true);

			IAccessoryConnectorHighLevelHelper accessoryHelper = moduleHighLevelHelper;

			// Two slots are added, Connector0 at index 0 and Connector1 at index 1. Both accept
			// the same five accessory names, and each gets its own localized display text.
			accessoryHelper.AddAccessorySlot(device, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
			accessoryHelper.AddAccessorySlot(device, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
		}
	}
	#endregion NIPCI6224_70F2
}
