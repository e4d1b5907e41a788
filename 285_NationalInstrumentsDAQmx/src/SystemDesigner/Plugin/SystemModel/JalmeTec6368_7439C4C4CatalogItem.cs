/*
 * Describes a larger PXIe multifunction I/O module to the system catalog, following the same steps
 * as the 24-line multifunction item. The attributes carry the export, hardware-identifier,
 * detection, module and license metadata. Build gets the module helper and creates the root
 * process. Through the builder it then sets soft front panel names, analog and counter channel
 * lists, 48 digital line names, power-up states and discovery settings. It then adds the PXIe slot
 * connector and two accessory slots, Connector0 and Connector1, each offering the same five 68-pin
 * accessory names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The detection, module and license metadata match the 24-line multifunction item; of the
	/// hardware-identifier values, only the third differs.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec6368_7439C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(1, 4243, 1949942980)]
	[WithHardwareDetectionMetadata(HardwareDetection.InjectedByOptimization)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class JalmeTec6368_7439C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>, ICatalogItemExport
	{
		// This item lists 16 analog inputs and four analog outputs ao0 to ao3, with the same
		// counter lists as the 24-line item. The digital input and output lists have 48 names:
		// port0 with 32 lines plus port1 and port2 with 8 each, so 32 + 8 + 8 = 48. These lists
		// follow ordinal string order, not numeric order. For example, "ai10" comes right after
		// "ai1" because, at the third character, '1' sorts before '2', and "ai2" follows "ai15".
		// Port0 lines likewise run 0, 1, 10 to 19, 2, 20 to 29, 3, 30, 31, 4 to 9.
		public void Build(ICatalogItemBuilder builder)
		{
			// DigitalPowerUpStateLines holds the same 48 names, but in numeric order: port0/line0
			// through port0/line31, then port1 and port2. DigitalPowerUpStates holds 48 Tristate
			// values, so the two lists have equal length. If they are matched by position, the
			// states follow this numeric order rather than the ordinal order of the input and
			// output lists, and a new line needs a state at the same index. As in the other items,
			// each cast of the builder or helper throws InvalidCastException at run time if the
			// object does not implement the target interface.
			IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			// The last argument must equal the local name of Name ("JalmeTec6368_7439C4C4") so that
			// the root and the exported name refer to the same card.
			IProcess process = highLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6368_7439C4C4");
			((IPropertyValueSetter)builder).SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>)new string[7]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>)new string[16]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, (IReadOnlyList<string>)new string[4]
			{
				"ao0",
				"ao1",
				"ao2",
				"ao3"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, (IReadOnlyList<string>)new string[4]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, (IReadOnlyList<string>)new string[5]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3",
				"freqout"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, (IReadOnlyList<string>)new string[48]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>)new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, (IReadOnlyList<string>)new string[48]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>)new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>)new string[48]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>)new DigitalPowerUpStatesEnum[48]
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
			((IPropertyValueSetter)builder).SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			((IPropertyValueSetter)builder).SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			((IPropertyValueSetter)builder).SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			((IPropertyValueSetter)builder).SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// Two accessory slots follow the module connector: index 0 goes with Connector0 and
			// index 1 with Connector1, and each is passed with its matching localized label. Both
			// slots offer the same five 68-pin names, which are the 24-line item's list without
			// its sixth entry.
			highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
			((IAccessoryConnectorHighLevelHelper)highLevelHelper).AddAccessorySlot(process, "Connector0", 0, (IEnumerable<string>)new string[5]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector0);
			((IAccessoryConnectorHighLevelHelper)highLevelHelper).AddAccessorySlot(process, "Connector1", 1, (IEnumerable<string>)new string[5]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16"
			}, LocalizedStrings.Connector1);
		}

		// As a static readonly field it is initialized before the class is first used, so its
		// place after Build does not affect the value; the namespace is the one all three catalog
		// items share.
		public static readonly XName Name = XName.Get("JalmeTec6368_7439C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
