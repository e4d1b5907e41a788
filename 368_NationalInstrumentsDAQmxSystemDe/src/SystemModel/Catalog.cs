// Generated code.

#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using NationalInstruments.SourceModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof (NIcDAQ9179_77F4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(DigitalPersonalityProtocolCategory.MacAddress, 0x3923, 0x77F4)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	public class NIcDAQ9179_77F4CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
	{
		public static readonly XName Name = XName.Get("NIcDAQ9179_77F4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		// Build creates the chassis root first, because every later call takes the returned
		// chassis handle. It then stores the discovery capabilities, attaches one USB connector
		// and adds fourteen single-connector slots numbered 1 to 14.
		public void Build(ICatalogItemBuilder builder)
		{
			var chassisSetup = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
			// The third argument, "NIcDAQ9179_77F4", is the same local name that the static Name
			// field uses, so the root is tied to this catalog entry by that string.
			var chassis = chassisSetup.CreateRoot(CompactDAQUSBChassisKind.Name, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CompactDAQChassis,
				"NIcDAQ9179_77F4");
			// The enum values are cast to int before being stored, so the value is kept as an
			// integer. This holds for every reset and self-test mode set in this file.
			builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, (int)ResetMode.ResetCardOnly);
			builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.ResourceAvailabilityTest);
			builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

			var connectorSetup = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is given in "{namespace}local" form, which XName.Get splits into
			// a namespace and a local name. The display name comes from UsbConnectorCatalogItem
			// rather than from a literal string.
			var usbConnector = connectorSetup.CreateInstance(XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector"), UsbConnectorCatalogItem.DisplayName,
				"USB");
			// The direction is set on the connector before it is attached to the chassis, so it is
			// already configured when AddConnector receives it.
			connectorSetup.SetConnectorDirection(usbConnector, ConnectorDirection.Slave);
			chassisSetup.AddConnector(chassis, usbConnector);
			// Each slot gets its own list holding one SlotConnectorInfo. The connector is named
			// "Slot<n>Connector" and uses the CompactDAQDefinition type string, which is the same
			// string the module items below pass to AddModuleConnector for their "cSeries"
			// connector.
			var slots1 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			// The slot name, the integer index and the connector name all use the same number. For
			// example, "Slot1", 1 and "Slot1Connector" belong together, so renumbering a slot
			// means changing all three.
			chassisSetup.AddSlot(chassis, "Slot1", 1, slots1);
			var slots2 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot2Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot2", 2, slots2);
			var slots3 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot3Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot3", 3, slots3);
			var slots4 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot4Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot4", 4, slots4);
			var slots5 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot5Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot5", 5, slots5);
			var slots6 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot6Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot6", 6, slots6);
			var slots7 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot7Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot7", 7, slots7);
			var slots8 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot8Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot8", 8, slots8);
			var slots9 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot9Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot9", 9, slots9);
			var slots10 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot10Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot10", 10, slots10);
			var slots11 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot11Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot11", 11, slots11);
			var slots12 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot12Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot12", 12, slots12);
			var slots13 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot13Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			chassisSetup.AddSlot(chassis, "Slot13", 13, slots13);
			var slots14 = new System.Collections.Generic.List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot14Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
			};
			// Slot 14 is the last slot, so the chassis ends up with 14 slots. Adding or removing a
			// slot means repeating or deleting a whole list-and-AddSlot pair.
			chassisSetup.AddSlot(chassis, "Slot14", 14, slots14);
		}
	}

	/// <summary>
	/// The module items use the CompactDaqE21 identifier category with 0x1093 as the first number.
	/// The chassis above uses MacAddress with a different first number. In every item the last
	/// number equals the hex suffix of the class name, for example 0x77F6 here.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof (NI9246_77F6CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(DigitalPersonalityProtocolCategory.CompactDaqE21, 0x1093, 0x77F6)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9246_77F6CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// The local name "NI9246_77F6" must stay identical to the string passed to CreateRoot in
		// Build.
		public static readonly XName Name = XName.Get("NI9246_77F6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		// Build creates the module root, then sets the soft front panel list, the channel names
		// and the discovery values, and then adds the cSeries connector. The FPGA helper call
		// comes last, after the module's own values and connector are in place.
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleSetup = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The display text is the current-input resource string. The trailing null and 1 are
			// passed unchanged to CreateRoot, and the other module items in this file pass the
			// same two values.
			var module = moduleSetup.CreateRoot(CompactDAQModuleKind.Name, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesCurrentInputModule,
				"NI9246_77F6", null, 1);
			// The value is a one-element string array that names a single analog-input front
			// panel. The other two module items use the same array.
			builder.SetValue(module, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			// This module declares three analog-input channels, ai0 through ai2. The temperature
			// modules below declare eight, ai0 through ai7.
			builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2" });
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)ResetMode.ResetCardOnly);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.ResourceAvailabilityTest);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector name "cSeries" and the CompactDAQDefinition type string match the
			// definition the chassis slots are built with.
			moduleSetup.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

			// A new helper is built for each Build call from the same builder, so anything it adds
			// goes into the item under construction. The string "NI_9246" uses an underscore form
			// without the hex suffix, unlike the catalog name.
			CSeriesFpgaSdHelper fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
			fpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9246", DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesCurrentInputModule);
		}
	}

	/// <summary>
	/// The accessory items carry the same license metadata as the other items, use the Rm433x
	/// identifier category and add a WithAccessoryMetadata description. This item and the next one
	/// differ only in their names and in their last identifier number, 0x77F7 and 0x77F8.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof (NIRM4339B_77F7CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(DigitalPersonalityProtocolCategory.Rm433x, 0x1093, 0x77F7)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[WithAccessoryMetadata("PXIe SC 8-chan universal bridge")]
	public class NIRM4339B_77F7CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		public static readonly XName Name = XName.Get("NIRM4339B_77F7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// The accessory uses the accessory helper, not the chassis or module helper, and it
			// gets no connectors, slots or channels.
			var accessorySetup = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
			var accessory = accessorySetup.CreateRoot(DAQAccessoryKind.Name, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory,
				"NIRM4339B_77F7");
			// Accessories store ResetMode.None and SelfTestMode.None, whereas the chassis and
			// modules store ResetCardOnly and ResourceAvailabilityTest. Self-calibration is false
			// in every item in this file.
			builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
			builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
			builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof (NIRM4339C_77F8CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(DigitalPersonalityProtocolCategory.Rm433x, 0x1093, 0x77F8)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[WithAccessoryMetadata("PXIe SC 8-chan universal bridge")]
	public class NIRM4339C_77F8CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		// The local name "NIRM4339C_77F8" must match the string passed to CreateRoot below.
		public static readonly XName Name = XName.Get("NIRM4339C_77F8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var accessorySetup = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
			var accessory = accessorySetup.CreateRoot(DAQAccessoryKind.Name, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory,
				"NIRM4339C_77F8");
			// Same capability values as the previous accessory: no reset mode, no self-test mode
			// and no self-calibration.
			builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
			builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
			builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// The attributes match the current-input module except for the identifier number 0x77F9, which
	/// equals the class-name suffix.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof (NI9216DSUB_77F9CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(DigitalPersonalityProtocolCategory.CompactDaqE21, 0x1093, 0x77F9)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9216DSUB_77F9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		public static readonly XName Name = XName.Get("NI9216DSUB_77F9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var moduleSetup = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The display text is the temperature-input resource string. The same string is passed
			// again to the FPGA helper at the end of Build.
			var module = moduleSetup.CreateRoot(CompactDAQModuleKind.Name, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesTemperatureInputModule,
				"NI9216DSUB_77F9", null, 1);
			builder.SetValue(module, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			// The eight channel names run ai0 through ai7. Changing the module's channel count
			// means editing this array literal.
			builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)ResetMode.ResetCardOnly);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.ResourceAvailabilityTest);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
			// This uses the same connector name and definition string as the other modules, so all
			// module items in this file share one slot definition type.
			moduleSetup.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

			CSeriesFpgaSdHelper fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
			// "NI_9216" drops the "DSUB" and "_77F9" parts of the catalog name. The helper
			// receives it separately from the root name.
			fpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9216", DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesTemperatureInputModule);
		}
	}

	/// <summary>
	/// This item is identical to the previous module except for its names, its identifier number
	/// 0x77FA and the string it passes to the FPGA helper.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof (NI9226DSUB_77FACatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(DigitalPersonalityProtocolCategory.CompactDaqE21, 0x1093, 0x77FA)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9226DSUB_77FACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		public static readonly XName Name = XName.Get("NI9226DSUB_77FA", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var moduleSetup = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var module = moduleSetup.CreateRoot(CompactDAQModuleKind.Name, DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesTemperatureInputModule,
				"NI9226DSUB_77FA", null, 1);
			builder.SetValue(module, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			// Eight analog-input channels, ai0 through ai7, the same list as the previous
			// temperature module.
			builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
			builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)ResetMode.ResetCardOnly);
			builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.ResourceAvailabilityTest);
			builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
			moduleSetup.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

			CSeriesFpgaSdHelper fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
			// "NI_9226" is the only argument here that differs from the previous module's FPGA
			// call. The module handle and the display string follow the same pattern.
			fpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9226", DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesTemperatureInputModule);
		}
	}

	// Generated code.
}

#pragma warning restore 1591
