/*
 * Registers seven hardware entries in a system-model catalog: three accessories of
 * DAQAccessoryKind, three modules of CompactDAQModuleKind and one device of XSeriesUSBDeviceKind.
 * Each class pairs declarative attributes (MEF part metadata, a catalog export, a hardware
 * identifier and detection metadata) with a Build method that receives an ICatalogItemBuilder.
 * Build first gets a kind-specific high-level helper, creates the root process through it, and
 * then writes symbol values onto that root, so the root has to exist before any SetValue call. The
 * classes share no state; each one only exposes a static XName whose local part repeats the string
 * passed to CreateRoot, all under one namespace URI.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The LicenseIdentifier metadata is an array of GUID strings: the three accessories carry the
	/// same two, the modules add a third in front, and the last device uses a different pair. The
	/// export attribute names this same class through typeof, so renaming the class means editing
	/// that argument too. The hardware identifier triple differs among the accessories only in its
	/// last value (31122, 31123, 31124), and all three carry the same accessory-metadata string.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIRM24999A_7992CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(13, 4243, 31122)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	[NationalInstruments.SystemModel.WithAccessoryMetadata(new string[]
	{
		"PXIe SC 8-chan bridge"
	})]
	public class NIRM24999A_7992CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<DAQAccessoryKind>
	{
		// Returns nothing. Its whole effect is the root process created through the accessory
		// helper plus the three discovery values written onto it, so any new property must be set
		// on the same accessory reference after CreateRoot has run.
		public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// The string argument repeats the local part of Name below, but the two are written
			// separately, so a rename has to change both to keep them equal.
			NationalInstruments.SourceModel.IProcess accessory = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM24999A_7992", null);
			// The accessories store 0 for both reset and self-test modes, while every module and
			// the device below store 1.
			builder.SetValue<int>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			// SupportsSelfCalibration is false for every item in this file except the USB device
			// at the end.
			builder.SetValue<bool>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
		// XName.Get atomizes names, so equal local name and namespace pairs yield the same
		// instance, and comparing this field against other XNames built from the same strings
		// behaves consistently.
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIRM24999A_7992", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
	/// <summary>
	/// Same shape as the previous accessory; only the class name, the root string, the Name local
	/// part and the last hardware-identifier value (31123) change.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIRM24999B_7993CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(13, 4243, 31123)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	[NationalInstruments.SystemModel.WithAccessoryMetadata(new string[]
	{
		"PXIe SC 8-chan bridge"
	})]
	public class NIRM24999B_7993CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<DAQAccessoryKind>
	{
		// Matches the first accessory's Build except for the root name, so a change to the
		// discovery values here has to be repeated in the sibling accessories to keep them alike.
		public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			NationalInstruments.SourceModel.IProcess accessory = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM24999B_7993", null);
			builder.SetValue<int>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue<bool>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIRM24999B_7993", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
	/// <summary>
	/// Third accessory of the same shape, with 31124 as the last hardware-identifier value.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIRM24999C_7994CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(13, 4243, 31124)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	[NationalInstruments.SystemModel.WithAccessoryMetadata(new string[]
	{
		"PXIe SC 8-chan bridge"
	})]
	public class NIRM24999C_7994CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<DAQAccessoryKind>
	{
		// Identical steps to the other two accessory Build methods, apart from the root string
		// "NIRM24999C_7994".
		public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			NationalInstruments.SourceModel.IProcess accessory = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM24999C_7994", null);
			builder.SetValue<int>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue<bool>(accessory, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIRM24999C_7994", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
	/// <summary>
	/// Module items add WithModuleMetadata pointing at CompactDAQDefinitionCatalogItem with the
	/// integers 1 and 0. Their hardware identifier starts with 9 instead of the 13 used by the
	/// accessories.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9253_79C5CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 31173)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	[NationalInstruments.SystemModel.WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9253_79C5CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<CompactDAQModuleKind>
	{
		// Runs in a fixed order: helper, root, soft front panel list, channel names, discovery
		// values, and last the slot connector. Every step after CreateRoot targets the processData
		// it returned.
		public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			NationalInstruments.SystemModel.IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
			// The module helper's CreateRoot takes one more trailing integer (1 here) than the
			// accessory and device helpers. This item uses a different localized display string
			// from the other two modules.
			NationalInstruments.SourceModel.IProcess processData = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentInputModule, "NI9253_79C5", null, 1);
			// The generic argument depends on the symbol: IEnumerable<string> for soft front
			// panels and IReadOnlyList<string> for channel lists. Each symbol keeps the same type
			// across every item in this file.
			builder.SetValue<System.Collections.Generic.IEnumerable<string>>(processData, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput"
			});
			// Eight analog input names ai0 to ai7; with single-digit numbers, string order and
			// numeric order coincide.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.AIChannels, new string[]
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
			// Both modes are stored as an int, 1 here, matching the device and differing from the
			// accessories' 0.
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector target is built by explicit cast from the "{namespace}local" string
			// form. Its namespace equals the one used by the Name fields, and its local part,
			// CompactDAQDefinition, parallels the CompactDAQDefinitionCatalogItem named in the
			// module-metadata attribute.
			highLevelHelper.AddModuleConnector(processData, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", (System.Xml.Linq.XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
		// Name local part "NI9253_79C5" must stay in step with the CreateRoot string above.
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9253_79C5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
	/// <summary>
	/// Second module, the same as the first apart from its class name, root string, last
	/// hardware-identifier value (31177) and display string.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9252_79C9CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 31177)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	[NationalInstruments.SystemModel.WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9252_79C9CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<CompactDAQModuleKind>
	{
		public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			NationalInstruments.SystemModel.IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
			// Uses the voltage-input display string, which it shares with the DSUB variant below.
			NationalInstruments.SourceModel.IProcess processData = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9252_79C9", null, 1);
			builder.SetValue<System.Collections.Generic.IEnumerable<string>>(processData, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput"
			});
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.AIChannels, new string[]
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
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// Same connector kind and target as the other modules, so all three attach through the
			// same slot description.
			highLevelHelper.AddModuleConnector(processData, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", (System.Xml.Linq.XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9252_79C9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
	/// <summary>
	/// Third module, with last hardware-identifier value 31179. Its Build is the same as the
	/// previous item's apart from the root string.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9252DSUB_79CBCatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 31179)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	[NationalInstruments.SystemModel.WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9252DSUB_79CBCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<CompactDAQModuleKind>
	{
		public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			NationalInstruments.SystemModel.IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
			// Shares its display string and eight-channel list with the previous module and
			// differs only in the root name "NI9252DSUB_79CB".
			NationalInstruments.SourceModel.IProcess processData = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9252DSUB_79CB", null, 1);
			builder.SetValue<System.Collections.Generic.IEnumerable<string>>(processData, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput"
			});
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.AIChannels, new string[]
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
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			highLevelHelper.AddModuleConnector(processData, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", (System.Xml.Linq.XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9252DSUB_79CB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
	/// <summary>
	/// The device entry carries two license GUIDs, the first shared with the modules. Its hardware
	/// identifier (2, 14627, …) differs in the first two values from every other item, and it has
	/// no module or accessory metadata.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(GALTAVO6349_79F7CatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(2, 14627, 31223)]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	public class GALTAVO6349_79F7CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<XSeriesUSBDeviceKind>
	{
		// Writes the richest set of values: the soft front panel list, analog, counter and digital
		// channel names, digital power-up lines and states, discovery values, and then a USB
		// connector created and attached to the root.
		public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Device helper for the root; a separate connector helper is fetched later for the USB
			// connector.
			NationalInstruments.SystemModel.IDeviceHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IDeviceHighLevelHelper>();
			NationalInstruments.SourceModel.IProcess processData = highLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6349_79F7", null);
			builder.SetValue<System.Collections.Generic.IEnumerable<string>>(processData, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
			{
				"NationalInstruments.InstrumentFramework.AnalogInput",
				"NationalInstruments.InstrumentFramework.AnalogOutput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterInput",
				"NationalInstruments.InstrumentFramework.CounterOutput",
				"NationalInstruments.InstrumentFramework.DigitalInput",
				"NationalInstruments.InstrumentFramework.DigitalOutput"
			});
			// 32 names in string order rather than numeric order: index 0 is "ai0", index 1 "ai1",
			// index 2 "ai10", and "ai2" only appears at index 12. Code that looks up by position
			// must not treat the index as the channel number.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.AIChannels, new string[]
			{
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
				"ai9"
			});
			// Two analog output names, ao0 and ao1.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.AOChannels, new string[]
			{
				"ao0",
				"ao1"
			});
			// Counter inputs use the same four names, ctr0 to ctr3, that the counter output list
			// below starts with.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.CIChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3"
			});
			// Five counter output names: the four counters plus "freqout", which appears only
			// here.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.COChannels, new string[]
			{
				"ctr0",
				"ctr1",
				"ctr2",
				"ctr3",
				"freqout"
			});
			// 24 lines, 3 ports times 8 lines, ordered by port and then by line; the DO lines and
			// power-up lines below repeat exactly this list.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.DILines, new string[]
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
			// The port list matches the "portN" prefixes used in the line names above.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.DIPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.DOLines, new string[]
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
			// Same three ports as the DI ports list.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.DOPorts, new string[]
			{
				"port0",
				"port1",
				"port2"
			});
			// Same 24 names, in the same order, as the DI and DO line lists.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(processData, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
			// 24 High entries, one for each line in the list above by count. Adding or removing a
			// line there means changing this array by the same number to keep both lengths equal.
			builder.SetValue<System.Collections.Generic.IReadOnlyList<DigitalPowerUpStatesEnum>>(processData, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
				DigitalPowerUpStatesEnum.High
			});
			// Only this item sets the power-up flag and the power-up lists.
			builder.SetValue<bool>(processData, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// The only true SupportsSelfCalibration in this file; every other item writes false.
			builder.SetValue<bool>(processData, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			NationalInstruments.SystemModel.IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IConnectorHighLevelHelper>();
			// The connector type XName uses a different namespace URI from the plugin's own,
			// taking its display name from UsbConnectorCatalogItem and "USB" as the instance name.
			NationalInstruments.SourceModel.IProcess processData2 = connectorHighLevelHelper.CreateInstance((System.Xml.Linq.XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
			// Direction is set on the connector before it is attached to the device root below.
			connectorHighLevelHelper.SetConnectorDirection(processData2, NationalInstruments.SystemModel.ConnectorDirection.Upstream);
			// Attaches the USB connector to the device; the modules use AddModuleConnector with
			// slot info instead.
			highLevelHelper.AddConnector(processData, processData2);
		}
		// Local part "GALTAVO6349_79F7" repeats the CreateRoot string of this Build.
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("GALTAVO6349_79F7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
