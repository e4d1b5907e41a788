/*
 * Describes one PXIe multifunction I/O module to the catalog as data. The class attributes supply
 * its export, hardware identifier, module, detection and license metadata. Build creates a root
 * element and stores on it 16 analog inputs, 4 analog outputs, counters, a 48-line digital layout
 * with per-line power-up states, and reset, self-test and calibration support. It then attaches a
 * PXIe slot connector and two accessory connectors. CreateRoot has to run first, since every later
 * call writes onto the element it returns. The line lists come in two orders: string-sorted for DI
 * and DO, and numeric for power-up states.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// These attributes match those on JalmeTec6356_7436C4C4CatalogItem except for the exported
	/// type and the last hardware identifier value. PartMetadata attaches the same two
	/// LicenseIdentifier GUID strings.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec6358_7437C4C4CatalogItem))]
	[WithHardwareIdentifierMetadata(1U, 4243U, 0x7437C4C4U)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1U, 0U)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}"
	})]
	public class JalmeTec6358_7437C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The third argument equals the local part of Name at the end of the class, so the two
			// must change together.
			var process = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6358_7437C4C4", null, 1);
			// This list is typed IEnumerable<string>, while the channel, line and port lists below
			// are IReadOnlyList<string>. The generic argument on each SetValue fixes which type
			// goes under each key.
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// Sixteen channels, ai0 to ai15 with no gaps, listed in string sort order. That is why
			// ai10 to ai15 sit between ai1 and ai2.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new[]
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
			// Four analog output channels, twice as many as the JalmeTec6356_7436C4C4 item lists.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new[]
			{
				"ao0",
				"ao1",
				"ao2",
				"ao3"
			});
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3"
			});
			// Counter output repeats the four CIChannels counters and adds freqout, giving five
			// names against four.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3",
				"freqout"
			});
			// Port0 has 32 lines and port1 and port2 have 8 each, 48 names in all. Port0 is in
			// string order, so line1 is followed by line10 to line19, then line2, line20 to
			// line29, line3, line30, line31 and then line4 to line9. DOLines below repeats this
			// list exactly.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new[]
			{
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
				"port2/line7"
			});
			// The same three ports are listed for both digital input and output, matching the
			// prefixes used in the line names.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, new[]
			{
				"port0",
				"port1",
				"port2"
			});
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, new[]
			{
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
				"port2/line7"
			});
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new[]
			{
				"port0",
				"port1",
				"port2"
			});
			// This holds the same 48 lines as DILines and DOLines, but with port0 in numeric
			// order, so a line's index here can differ from its index there. For example,
			// port0/line2 is at index 2 here but at index 12 in DILines.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, new[]
			{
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
				"port2/line7"
			});
			// Exactly 48 Tristate entries, one for each name in the list above, so both lists have
			// the same length.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, new[]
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
			builder.SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test support are stored as the int value of SupportedModes.Device, so
			// these keys hold an int rather than the enum.
			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, (int)SupportedModes.Device);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedModes.Device);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
      // The connector type uses the {namespace}localname text form that XName parses. Its
      // PxiePeripheralConnector name also appears in the type given to the class's module
      // attribute.
      moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
			// Two accessory slots, Connector0 at index 0 and Connector1 at index 1, each accept
			// the same five accessory names. Unlike the JalmeTec6356_7436C4C4 item, neither lists
			// TB Requires PXI VHDCI.
			moduleHighLevelHelper.AddAccessorySlot(process, "Connector0", 0, new[]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector0);
			// This slot differs from the first only in its name, index and LocalizedStrings label.
			// Its accessory list is a separate array with the same five entries, so editing one
			// list does not change the other.
			moduleHighLevelHelper.AddAccessorySlot(process, "Connector1", 1, new[]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector1);
		}

		// Joins the CreateRoot local name with the plugin's system model namespace. As a static
		// readonly field, it is created once for the type.
		public static readonly XName Name = XName.Get("JalmeTec6358_7437C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
