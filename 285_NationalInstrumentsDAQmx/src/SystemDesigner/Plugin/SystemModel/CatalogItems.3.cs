/*
 * Describes hardware items for a system-model catalog, each as one exported class whose Build
 * method builds that item's model. Build gets a high-level helper from the builder and creates a
 * root process of the item's kind. It then stores channel lists and discovery capabilities on that
 * root through builder.SetValue and adds the item's connectors. The NIFD11634_7A1C device does not
 * build its banks itself: it adds two slots and fills each with a new instance of the
 * NIFD11634_7A1B item, found by that item's Name. Attributes on each class carry the license,
 * export, hardware-identifier and detection metadata, and module metadata for the slot-mounted
 * items.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using ComponentModel = System.ComponentModel;
#region Catalog items
#region GALTAVO6346BNC_7A08CatalogItem
/// <summary>
/// Exported with Standard access as a USB device kind; Build sets analog, counter and digital
/// channel lists plus digital power-up states, then adds one USB connector.
/// </summary>
[PartMetadata("LicenseIdentifier", new[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[ExportItemToCatalog(typeof(GALTAVO6346BNC_7A08CatalogItem), AccessModifier = CatalogAccessModifier.Standard)]
[WithHardwareIdentifierMetadata(2, 14627, 31240)]
[WithHardwareDetectionMetadata(HardwareDetection.None)]
public class GALTAVO6346BNC_7A08CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
{
	// The local part of this qualified name is the same string passed to CreateRoot below; other
	// items can instantiate this one through this field.
	public static readonly XName Name = XName.Get("GALTAVO6346BNC_7A08", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	public void Build(ICatalogItemBuilder builder)
	{
	// The device helper supplies both CreateRoot and AddConnector, so the same instance is kept
	// for the connector step at the end of Build.
	var helper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IDeviceHighLevelHelper>();
	var process = helper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6346BNC_7A08", null);
	// The identifiers in this list name the soft front panels offered for this device.
	builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>
	{
		"NationalInstruments.InstrumentFramework.AnalogInput",
		"NationalInstruments.InstrumentFramework.AnalogOutput",
		"NationalInstruments.InstrumentFramework.CounterInput",
		"NationalInstruments.InstrumentFramework.CounterInput",
		"NationalInstruments.InstrumentFramework.CounterOutput",
		"NationalInstruments.InstrumentFramework.DigitalInput",
		"NationalInstruments.InstrumentFramework.DigitalOutput",
	});
	// The analog and counter lists that follow give the physical channel names as plain strings;
	// counters ctr0 to ctr3 appear in both the input and output lists, and freqout appears only in
	// the output list.
	builder.SetValue(process, DAQmxSymbols.AIChannels, new List<string>
	{
		"ai0",
		"ai1",
		"ai2",
		"ai3",
		"ai4",
		"ai5",
		"ai6",
		"ai7",
	});
	builder.SetValue(process, DAQmxSymbols.AOChannels, new List<string>
	{
		"ao0",
		"ao1",
	});
	builder.SetValue(process, DAQmxSymbols.CIChannels, new List<string>
	{
		"ctr0",
		"ctr1",
		"ctr2",
		"ctr3",
	});
	builder.SetValue(process, DAQmxSymbols.COChannels, new List<string>
	{
		"ctr0",
		"ctr1",
		"ctr2",
		"ctr3",
		"freqout",
	});
	// Lines are written as port/line paths for three ports of eight lines each, giving 24 entries
	// that match the three ports listed under DIPorts.
	builder.SetValue(process, DAQmxSymbols.DILines, new List<string>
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
		"port2/line7",
	});
	builder.SetValue(process, DAQmxSymbols.DIPorts, new List<string>
	{
		"port0",
		"port1",
		"port2",
	});
	// The output lines repeat the input line set exactly, so the same 24 lines are usable in
	// either direction.
	builder.SetValue(process, DAQmxSymbols.DOLines, new List<string>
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
		"port2/line7",
	});
	builder.SetValue(process, DAQmxSymbols.DOPorts, new List<string>
	{
		"port0",
		"port1",
		"port2",
	});
	// This list of 24 lines has the same count as the power-up state list below; keep the two
	// lists in step when editing either one.
	builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new List<string>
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
		"port2/line7",
	});
	// One High entry for each of the 24 lines in the list above.
	builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum>
	{
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
		DigitalPowerUpStatesEnum.High,
	});
	// Marks the power-up lines and states above as supported for this device.
	builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
	builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
	// A separate connector helper creates the USB connector, and its direction is set before the
	// connector is attached to the root process.
	var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
	var connector0 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
	connectorHelper.SetConnectorDirection(connector0, ConnectorDirection.Provider);
	helper.AddConnector(process, connector0);
	}
}
#endregion

#region NIFD11614_7A09CatalogItem
/// <summary>
/// Exported with Internal access as a field bank module, with eight analog inputs and two internal
/// channels; its module metadata ties it to CompactDAQDefinitionCatalogItem.
/// </summary>
[PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[ExportItemToCatalog(typeof(NIFD11614_7A09CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
[WithHardwareIdentifierMetadata(9, 4243, 31241)]
[WithHardwareDetectionMetadata(HardwareDetection.None)]
[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
public class NIFD11614_7A09CatalogItem : ICatalogItemExport<FieldDAQBankKind>
{
	public static readonly XName Name = XName.Get("NIFD11614_7A09", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	public void Build(ICatalogItemBuilder builder)
	{
	// A module helper is used here instead of the device helper, and its CreateRoot takes an extra
	// trailing argument of 1.
	var helper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
	var process = helper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQTemperatureInputBank, "NIFD11614_7A09", null, 1);
	builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>
	{
		"NationalInstruments.InstrumentFramework.AnalogInput",
	});
	builder.SetValue(process, DAQmxSymbols.AIChannels, new List<string>
	{
		"ai0",
		"ai1",
		"ai2",
		"ai3",
		"ai4",
		"ai5",
		"ai6",
		"ai7",
	});
	// The internal channels are kept in their own list apart from AIChannels, and their names
	// start with an underscore.
	builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new List<string>
	{
		"_cjtemp0",
		"_cjtemp1",
	});
	// The hardware alias of this bank is read-only.
	builder.SetValue(process, DiscoverySymbols.IsHardwareAliasReadOnly, true);
	builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
	// The slot connector uses the cSeries name and the CompactDAQDefinition qualified name, the
	// same type named in the module metadata attribute.
	helper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
	}
}
#endregion

#region NIFD11634_7A1BCatalogItem
/// <summary>
/// Exported with Internal access; the NIFD11634_7A1C device below instantiates this bank by its
/// Name and places one copy in each of its two slots.
/// </summary>
[PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[ExportItemToCatalog(typeof(NIFD11634_7A1BCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
[WithHardwareIdentifierMetadata(9, 4243, 31259)]
[WithHardwareDetectionMetadata(HardwareDetection.None)]
[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
public class NIFD11634_7A1BCatalogItem : ICatalogItemExport<FieldDAQBankKind>
{
	public static readonly XName Name = XName.Get("NIFD11634_7A1B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	public void Build(ICatalogItemBuilder builder)
	{
	var helper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
	// Built with the same helper and CreateRoot pattern as the temperature bank, but with a sound
	// and vibration display string and four analog inputs.
	var process = helper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQSoundAndVibrationInputBank, "NIFD11634_7A1B", null, 1);
	builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>
	{
		"NationalInstruments.InstrumentFramework.AnalogInput",
	});
	builder.SetValue(process, DAQmxSymbols.AIChannels, new List<string>
	{
		"ai0",
		"ai1",
		"ai2",
		"ai3",
	});
	builder.SetValue(process, DiscoverySymbols.IsHardwareAliasReadOnly, true);
	builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
	helper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
	}
}
#endregion

#region NIFD11634_7A1CCatalogItem
/// <summary>
/// Exported with Standard access as a field device built from a chassis helper; it has an Ethernet
/// interface and two slots, each holding one NIFD11634_7A1B bank.
/// </summary>
[PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[ExportItemToCatalog(typeof(NIFD11634_7A1CCatalogItem), AccessModifier = CatalogAccessModifier.Standard)]
[WithHardwareIdentifierMetadata(6, 14627, 31260)]
[WithHardwareDetectionMetadata(HardwareDetection.None)]
public class NIFD11634_7A1CCatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
{
	public static readonly XName Name = XName.Get("NIFD11634_7A1C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	public void Build(ICatalogItemBuilder builder)
	{
	var helper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IChassisHighLevelHelper>();
	var process = helper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQSoundAndVibrationInputDevice, "NIFD11634_7A1C", null);
	builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
	// The network interface is added as a provider connector, and its returned connector is needed
	// at the next step to turn off network configuration.
	var ethernetConnector = builder.GetHighLevelHelper<NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper>().AddNetworkInterface(process, null, ConnectorDirection.Provider);
	builder.SetValue(ethernetConnector, NationalInstruments.SystemModel.NetworkConfigurationSymbols.SupportsConfiguration, false);
	// Each slot gets one connector that accepts CompactDAQDefinition items, which matches the
	// module connector the bank adds for itself.
	var slot1SubprocessInfos = new List<SlotConnectorInfo>{
		new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	};
	// AddSlot registers the slot under the name Slot1 with index 1; the lookup two lines down
	// depends on this exact name.
	helper.AddSlot(process, "Slot1", 1, slot1SubprocessInfos);
	// The bank comes from the catalog by its qualified Name and is cast to IProcess, which throws
	// InvalidCastException if the instance is not a process.
	var slot1_device0 = (IProcess)builder.InstantiateCatalogItem(NIFD11634_7A1BCatalogItem.Name, null);
	// First throws InvalidOperationException if no subprocess is named Slot1, so this lookup must
	// follow the AddSlot call.
	var slot1 = process.Subprocesses.First(p => p.Name == "Slot1");
	builder.AddSubprocess(slot1, slot1_device0);
	// Both banks take the device's display string as their alias, and Immovable keeps each one
	// fixed in its slot.
	builder.SetValue(slot1_device0, NationalInstruments.SystemModel.Symbols.AliasName, LocalizedStrings.FieldDAQSoundAndVibrationInputDevice);
	builder.SetValue(slot1_device0, NationalInstruments.SystemModel.Symbols.Immovable, true);
	// This repeats the Slot1 steps with the name Slot2 and index 2; a second bank instance is
	// created instead of reusing the first.
	var slot2SubprocessInfos = new List<SlotConnectorInfo>{
		new SlotConnectorInfo("Slot2Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	};
	helper.AddSlot(process, "Slot2", 2, slot2SubprocessInfos);
	var slot2_device0 = (IProcess)builder.InstantiateCatalogItem(NIFD11634_7A1BCatalogItem.Name, null);
	var slot2 = process.Subprocesses.First(p => p.Name == "Slot2");
	builder.AddSubprocess(slot2, slot2_device0);
	builder.SetValue(slot2_device0, NationalInstruments.SystemModel.Symbols.AliasName, LocalizedStrings.FieldDAQSoundAndVibrationInputDevice);
	builder.SetValue(slot2_device0, NationalInstruments.SystemModel.Symbols.Immovable, true);
	}
}
#endregion

#region NI9210_7A27CatalogItem
/// <summary>
/// Carries three license identifiers instead of two and is exported with Standard access as a
/// module; it has four analog inputs and three internal channels.
/// </summary>
[PartMetadata("LicenseIdentifier", new[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[ExportItemToCatalog(typeof(NI9210_7A27CatalogItem), AccessModifier = CatalogAccessModifier.Standard)]
[WithHardwareIdentifierMetadata(9, 4243, 31271)]
[WithHardwareDetectionMetadata(HardwareDetection.None)]
[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
public class NI9210_7A27CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
{
	public static readonly XName Name = XName.Get("NI9210_7A27", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

	public void Build(ICatalogItemBuilder builder)
	{
	var helper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
	var process = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9210_7A27", null, 1);
	builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>
	{
		"NationalInstruments.InstrumentFramework.AnalogInput",
	});
	builder.SetValue(process, DAQmxSymbols.AIChannels, new List<string>
	{
		"ai0",
		"ai1",
		"ai2",
		"ai3",
	});
	// The internal channel list has three names, each starting with an underscore.
	builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new List<string>
	{
		"_aignd_vs_aignd",
		"_calref_vs_aignd",
		"_cjtemp",
	});
	builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
	builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
	// The module connector is the same cSeries connector used by the field banks, so this module
	// fits the same CompactDAQDefinition slots.
	helper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
	}
}
#endregion
#endregion
}
