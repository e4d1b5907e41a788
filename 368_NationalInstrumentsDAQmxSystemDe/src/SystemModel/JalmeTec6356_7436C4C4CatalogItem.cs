/*
 * Describes one PXIe multifunction I/O module to the catalog, entirely as data. The class
 * attributes carry its export, hardware identifier, module, detection and license metadata. Build
 * creates a root element and fills it with channel names, the digital line and port layout,
 * per-line power-up states, and reset, self-test and calibration support. It then attaches a PXIe
 * slot connector and one accessory connector. CreateRoot has to run first, because every later
 * SetValue and helper call writes onto the element it returns.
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
	/// The export attribute names this class itself. PartMetadata adds a LicenseIdentifier entry
	/// holding two GUID strings. The hardware identifier and module numbers are passed through
	/// unchanged.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec6356_7436C4C4CatalogItem))]
	[WithHardwareIdentifierMetadata(1U, 4243U, 0x7436C4C4U)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1U, 0U)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}"
	})]
	public class JalmeTec6356_7436C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The third argument is the same text as the local part of Name at the end of the
			// class, so a rename has to change both places.
			var process = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6356_7436C4C4", null, 1);
			// The generic argument on each SetValue sets the declared type stored under that key.
			// This soft front panel list uses IEnumerable<string>, while every channel, line and
			// port list below uses IReadOnlyList<string>.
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
			// Eight analog input channels, ai0 to ai7, listed in numeric order. The next call adds
			// two analog outputs.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new[]
			{
			    "ai0",
			    "ai1",
			    "ai2",
			    "ai3",
                "ai4",
                "ai5",
                "ai6",
			    "ai7"
			});
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new[]
			{
			    "ao0",
			    "ao1"
			});
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new[]
			{
			    "ctr0",
			    "ctr1",
			    "ctr2",
			    "ctr3"
			});
			// Counter output repeats the four counters from CIChannels and adds freqout, so this
			// list has five names against four for input.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new[]
			{
			    "ctr0",
			    "ctr1",
			    "ctr2",
			    "ctr3",
			    "freqout"
			});
			// Three ports of eight lines each give 24 names, port0/line0 to port2/line7. DOLines
			// below repeats this list entry for entry, and DIPorts and DOPorts name the same three
			// ports.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new[]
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
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new[]
			{
			    "port0",
			    "port1",
			    "port2"
			});
			// These are the same 24 line names, in the same order, as the DI and DO lists. The
			// state list that follows also has exactly 24 entries, so the two lists have equal
			// length.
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
			// Every line starts as Tristate. Because all 24 entries are equal, reordering the line
			// list above leaves each line with the same value.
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
			    DigitalPowerUpStatesEnum.Tristate
			});
			builder.SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test support are stored as the int value of SupportedModes.Device,
			// not the enum, so these keys hold an int.
			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, (int)SupportedModes.Device);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedModes.Device);
			// Self-calibration is a plain flag, set true here like the power-up state flag above.
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector type is written in the {namespace}localname form that XName parses.
            // Its PxiePeripheralConnector name also appears in the type given to the class's
            // module attribute.
            moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
			// One accessory slot, Connector0 at index 0, accepts six accessory names, including TB
			// Requires PXI VHDCI. It takes its display text from LocalizedStrings.Connector0.
			moduleHighLevelHelper.AddAccessorySlot(process, "Connector0", 0, new[]
			{
				"68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
                "TB Requires PXI VHDCI"
            }, LocalizedStrings.Connector0);

        }

		// Joins the local name passed to CreateRoot with the plugin's system model namespace. As a
		// static readonly field, it is created once for the type.
		public static readonly XName Name = XName.Get("JalmeTec6356_7436C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
