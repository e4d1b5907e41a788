/*
 * Registers catalog entries for four pieces of hardware: two boards with analog, counter and
 * digital channels, one module with only analog input channels, and one accessory with no
 * channels. Each class is exported to the catalog through attributes that carry license,
 * hardware-identifier and detection metadata. Its Build method gets a high-level helper from the
 * ICatalogItemBuilder and creates a root element with it. It then attaches properties to that
 * element through builder.SetValue. The element returned by CreateRoot is the handle every later
 * call writes to, so it must be created first. The classes share no state and are linked only by
 * shared names, such as connector item names and accessory type strings.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Catalog item for the PCI-style board. Unlike the PXI item below, it declares no module
	/// metadata and adds no module connector, so its accessory slot is its only connection point.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCI6236_7281CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 4243, 29313)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fast)]
	public class NIPCI6236_7281CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
	{
		/// <summary>
		/// Name of the NIPCI6236_7281 xml element
		/// </summary>
		public static readonly XName Name = SystemDesignResourceServerContract.CreateName("NIPCI6236_7281");
		
		/// <inheritdoc cref="ICatalogItemExport.Build"/>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper type requested here decides which CreateRoot and connector calls are
			// available. The same instance is cast later to add accessory slots.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// CreateRoot returns the element that every SetValue call below writes to, so it has
			// to run before them. Its third argument is the same string passed to CreateName for
			// the Name field.
			var module = helper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6236_7281");

			// Stored as IEnumerable<string>, so it is read as a plain sequence, unlike the channel
			// lists below, which are stored as IReadOnlyList<string>.
			builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

			// Each channel list holds bare channel names. This device gets four analog inputs, ai0
			// to ai3, and a matching set of four analog outputs, ao0 to ao3.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
			// Internal channel names start with an underscore, which keeps them apart from the
			// user-visible names in AIChannels.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
			// The counter output list repeats ctr0 and ctr1 from the counter input list and adds
			// freqout, so the same counters appear under both symbols.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
			// All digital input lines are on port0 (six lines, line0 to line5) and all outputs are
			// on port1 (four lines). Each port list therefore holds a single entry that matches
			// the line prefixes.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[] { "port0" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[] { "port1" });

			// Power-up configuration covers exactly the four port1 output lines. The states array
			// that follows has one Tristate entry per line in the same order, so both arrays must
			// stay the same length when lines are added or removed.
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			// Set to true for both board items. The module and accessory items set no power-up
			// values at all.
			builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

			// Reset and self-test modes are stored as int casts of the enum values rather than as
			// the enums themselves.
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.Cold);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.Cached);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

			// Explicit cast of the same helper object. It throws InvalidCastException if the
			// helper returned by GetHighLevelHelper does not also implement
			// IAccessoryConnectorHighLevelHelper.
			var highLevelHelper = (IAccessoryConnectorHighLevelHelper)helper;
			// Adds one accessory slot named Connector0 at index 0 that lists "37-Pin TB" as its
			// accepted type. That string is also the tag in WithAccessoryMetadata on the accessory
			// item at the end of this file, so renaming one without the other breaks the match.
			highLevelHelper.AddAccessorySlot(module, "Connector0", 0, new[] { "37-Pin TB" }, LocalizedStrings.Connector0);
		}
    }

	/// <summary>
	/// PXI counterpart of the PCI item, with the same channel, power-up and discovery values. It
	/// also declares module metadata that references PxiHybridConnectorCatalogItem, and it carries
	/// one license identifier instead of two.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6236_7282CatalogItem))]
	[WithHardwareIdentifierMetadata(1, 4243, 29314)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fast)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI6236_7282CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
	{
		/// <summary>
		/// Name of the NIPXI6236_7282 xml element
		/// </summary>
		public static readonly XName Name = SystemDesignResourceServerContract.CreateName("NIPXI6236_7282");
		
		/// <inheritdoc cref="ICatalogItemExport.Build"/>
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			var module = helper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6236_7282");

			builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[] { "port0" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[] { "port1" });

			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
			builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.Cold);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.Cached);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

			// The connector named PXI points at PxiHybridConnectorCatalogItem.Name, the same type
			// named in this class's WithModuleMetadata attribute. The PCI item has no such call.
			helper.AddModuleConnector(module, new SlotConnectorInfo("PXI", PxiHybridConnectorCatalogItem.Name));
			var highLevelHelper = (IAccessoryConnectorHighLevelHelper)helper;
			// This slot lists a second accepted accessory type, "37-Pin TB PXI", besides the one
			// the PCI item's slot lists.
			highLevelHelper.AddAccessorySlot(module, "Connector0", 0, new[] { "37-Pin TB", "37-Pin TB PXI" }, LocalizedStrings.Connector0);
		}
    }

	/// <summary>
	/// Module item whose element gets analog input channels only. It has no output, counter or
	/// digital lists, no power-up settings and no accessory slot.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9237_7285CatalogItem))]
	[WithHardwareIdentifierMetadata(9, 4243, 29317)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fast)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9237_7285CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Name of the NI9237_7285 xml element
		/// </summary>
		public static readonly XName Name = SystemDesignResourceServerContract.CreateName("NI9237_7285");
		
		/// <inheritdoc cref="ICatalogItemExport.Build"/>
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			var module = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesStrainBridgeInputModule, "NI9237_7285");

			builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

			builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });

			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.Cold);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.Cached);
			// Self-calibration is false here, whereas both board items set it to true.
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

			// The cSeries connector points at CompactDAQDefinitionCatalogItem.Name, which matches
			// the type named in this class's WithModuleMetadata attribute.
			helper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
		}
    }

	/// <summary>
	/// Accessory item whose WithAccessoryMetadata tag "37-Pin TB" is the same string the board
	/// items list for their Connector0 slots. Its detection metadata is DriverIndependent, unlike
	/// the Fast value on the other three items.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NICB37FHVD_7286CatalogItem))]
	[WithHardwareIdentifierMetadata(13, 4243, 29318)]
    [WithHardwareDetectionMetadata(HardwareDetection.DriverIndependent)]
    [WithAccessoryMetadata(new[] { "37-Pin TB" })]
	public class NICB37FHVD_7286CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		/// <summary>
		/// Name of the NICB37FHVD_7286 xml element
		/// </summary>
		public static readonly XName Name = SystemDesignResourceServerContract.CreateName("NICB37FHVD_7286");
		
		/// <inheritdoc cref="ICatalogItemExport.Build"/>
		public void Build(ICatalogItemBuilder builder)
		{
			// This item requests IAccessoryHighLevelHelper instead of the module helper, and it
			// sets up no channels, connectors or slots.
			var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

			var accessory = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB37FHVD_7286");

			// Reset and self-test are stored as the None enum values cast to int, and
			// self-calibration as false, so the element advertises none of these operations.
			builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.None);
			builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.None);
			builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
    }
}
