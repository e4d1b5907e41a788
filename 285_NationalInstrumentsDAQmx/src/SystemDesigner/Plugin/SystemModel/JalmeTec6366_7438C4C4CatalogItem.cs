/*
 * Describes a PXIe multifunction I/O module to the system catalog, following the same steps as the
 * analog-input item but setting many more properties. The attributes export the class with
 * hardware-identifier, detection, module and license metadata. Build uses the module helper to
 * create a root process. Through the builder it then sets analog, counter and digital resource
 * lists, digital power-up states and discovery settings on that root. It ends by adding the PXIe
 * slot connector and one accessory slot for 68-pin accessories.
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
	/// Only one license identifier is listed here, the same one that appears second in the
	/// analog-input item's list.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec6366_7438C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(1, 4243, 1949877444)]
	[WithHardwareDetectionMetadata(HardwareDetection.InjectedByOptimization)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class JalmeTec6366_7438C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>, ICatalogItemExport
	{
		// The values are fixed lists: seven soft front panel names, eight analog inputs ai0 to
		// ai7, two analog outputs, four counter inputs ctr0 to ctr3, and five counter outputs that
		// add freqout to those four counters. The digital lines are three ports of eight lines
		// each, so 3 × 8 = 24 names run from port0/line0 to port2/line7. The same 24 names are
		// listed for input, output and power-up state. Each array's declared size must equal its
		// initializer count, or the code does not compile.
		public void Build(ICatalogItemBuilder builder)
		{
			// The builder is cast to ICatalogBuilderHelper here and to IPropertyValueSetter for
			// each SetValue below, and the helper is cast to IAccessoryConnectorHighLevelHelper
			// before AddAccessorySlot. Each cast throws InvalidCastException at run time if the
			// object does not implement that interface. DigitalPowerUpStates holds 24 Tristate
			// values, as many as DigitalPowerUpStateLines has names. If the two lists are paired
			// by position, adding a line means adding a state at the same index.
			IModuleHighLevelHelper highLevelHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();
			// The last argument must match the local name of Name below. Both are
			// "JalmeTec6366_7438C4C4", and renaming one without the other splits the entry from its
			// identifier.
			IProcess process = highLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6366_7438C4C4");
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>)new string[8]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, (IReadOnlyList<string>)new string[2]
			{
				"ao0",
				"ao1"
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, (IReadOnlyList<string>)new string[24]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>)new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, (IReadOnlyList<string>)new string[24]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>)new string[3]
			{
				"port0",
				"port1",
				"port2"
			});
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>)new string[24]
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
			((IPropertyValueSetter)builder).SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>)new DigitalPowerUpStatesEnum[24]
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
			((IPropertyValueSetter)builder).SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			((IPropertyValueSetter)builder).SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			((IPropertyValueSetter)builder).SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			((IPropertyValueSetter)builder).SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// The connector name given here and the type named in WithModuleMetadata both refer to
			// the PXIe peripheral connector. The single accessory slot, index 0, offers six
			// accessory names, one more than each slot of the 48-line multifunction item.
			highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
			((IAccessoryConnectorHighLevelHelper)highLevelHelper).AddAccessorySlot(process, "Connector0", 0, (IEnumerable<string>)new string[6]
			{
				"68-Pin TB",
				"68-Pin SC",
				"Base 68-Pin BNC",
				"Extended 68-Pin BNC",
				"68-Pin MIO16",
				"TB Requires PXI VHDCI"
			}, LocalizedStrings.Connector0);
		}

		// As a static readonly field it is initialized before the class is first used, so
		// declaring it after Build does not change its value.
		public static readonly XName Name = XName.Get("JalmeTec6366_7438C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
