#pragma warning disable 0436
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Framework;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SemanticEditing.ObjectModel;

using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.MCIO;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.IO;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The attributes carry hardware identifier and detection metadata, license identifiers and an
	/// accessory description. They also export the class to the catalog with the DumpOnly access
	/// modifier, which every entry in this file uses.
	/// </summary>
	[WithHardwareIdentifierMetadata(13, 4243, 31123)]
	[WithHardwareDetectionMetadata(HardwareDetection.DisplayInHardwareBrowserOnly)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithAccessoryMetadata("PXIe SC 8-chan bridge")]

	[ExportItemToCatalog(typeof(NIRM24999B_7993CatalogItem), AccessModifier = CatalogAccessModifier.DumpOnly)]
	public class NIRM24999B_7993CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		// The local name matches the string later passed to CreateRoot, so renaming one without
		// the other leaves the exported name and the root identifier out of step. Every Name here
		// uses the same XML namespace as the connector target built in the module entries.
		public static readonly XName Name = XName.Get("NIRM24999B_7993", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// The accessory helper comes from the builder, so it applies to the catalog item
			// currently being built rather than to any shared instance.
			var existenceHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

			// The returned root is the node that every following SetValue call targets, so it has
			// to exist before they run.
			var root = existenceHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM24999B_7993");
			// Accessories pass 0 for reset and self-test modes, while the module entries below
			// pass 1.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// Matches the previous accessory in everything but its hardware identifier and its name
	/// string.
	/// </summary>
	[WithHardwareIdentifierMetadata(13, 4243, 31124)]
	[WithHardwareDetectionMetadata(HardwareDetection.DisplayInHardwareBrowserOnly)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithAccessoryMetadata("PXIe SC 8-chan bridge")]

	[ExportItemToCatalog(typeof(NIRM24999C_7994CatalogItem), AccessModifier = CatalogAccessModifier.DumpOnly)]
	public class NIRM24999C_7994CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		public static readonly XName Name = XName.Get("NIRM24999C_7994", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// The same sequence as the first accessory: fetch the helper, create the root, then
			// write the three discovery values onto it.
			var existenceHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

			var root = existenceHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM24999C_7994");
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// Module entries differ from the accessories in the identifier's first argument and in using
	/// WithModuleMetadata. That attribute ties them to CompactDAQDefinitionCatalogItem, the same
	/// item named by the connector added in Build.
	/// </summary>
	[WithHardwareIdentifierMetadata(9, 4243, 31128)]
	[WithHardwareDetectionMetadata(HardwareDetection.DisplayInHardwareBrowserOnly)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

	[ExportItemToCatalog(typeof(NI9262_7998CatalogItem), AccessModifier = CatalogAccessModifier.DumpOnly)]
	public class NI9262_7998CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		public static readonly XName Name = XName.Get("NI9262_7998", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// Modules use the module helper, which also supplies AddModuleConnector further down.
			var existenceHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The localized category passed here is passed again to the FPGA helper at the end of
			// Build, so the two should be kept the same.
			var root = existenceHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9262_7998", null, 1);
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });
			// Six analog output channels, named ao0 through ao5.
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5" });
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector's target name is built from the same namespace and local name as the
			// chassis item given in WithModuleMetadata, which links the slot to that chassis.
			existenceHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			// A new helper is built around the current builder on each Build call. Its content is
			// added only after the root's values and connector are in place.
			var fpgaHelper = new CSeriesFpgaSdHelper(builder);
			fpgaHelper.ConditionalAddFpgaContent(root, "NI_9262", LocalizedStrings.CSeriesVoltageOutputModule);
		}
	}

	[WithHardwareIdentifierMetadata(9, 4243, 31173)]
	[WithHardwareDetectionMetadata(HardwareDetection.DisplayInHardwareBrowserOnly)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

	[ExportItemToCatalog(typeof(NI9253_79C5CatalogItem), AccessModifier = CatalogAccessModifier.DumpOnly)]
	public class NI9253_79C5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// Same layout as the NI9262 entry, but with analog input in place of analog output.
		public static readonly XName Name = XName.Get("NI9253_79C5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var existenceHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			var root = existenceHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentInputModule, "NI9253_79C5", null, 1);
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			// Eight analog input channels, ai0 through ai7, where the NI9262 entry has six output
			// channels.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			existenceHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			var fpgaHelper = new CSeriesFpgaSdHelper(builder);
			fpgaHelper.ConditionalAddFpgaContent(root, "NI_9253", LocalizedStrings.CSeriesCurrentInputModule);
		}
	}

	[WithHardwareIdentifierMetadata(9, 4243, 31177)]
	[WithHardwareDetectionMetadata(HardwareDetection.DisplayInHardwareBrowserOnly)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

	[ExportItemToCatalog(typeof(NI9252_79C9CatalogItem), AccessModifier = CatalogAccessModifier.DumpOnly)]
	public class NI9252_79C9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		public static readonly XName Name = XName.Get("NI9252_79C9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var existenceHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The same steps as the NI9253 entry; only the category string, the root name and the
			// FPGA identifier change.
			var root = existenceHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9252_79C9", null, 1);
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			existenceHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			var fpgaHelper = new CSeriesFpgaSdHelper(builder);
			fpgaHelper.ConditionalAddFpgaContent(root, "NI_9252", LocalizedStrings.CSeriesVoltageInputModule);
		}
	}

	[WithHardwareIdentifierMetadata(9, 4243, 31179)]
	[WithHardwareDetectionMetadata(HardwareDetection.DisplayInHardwareBrowserOnly)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

	[ExportItemToCatalog(typeof(NI9252DSUB_79CBCatalogItem), AccessModifier = CatalogAccessModifier.DumpOnly)]
	public class NI9252DSUB_79CBCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// This variant shares the NI9252 entry's hardware category, channel list and FPGA
		// identifier.
		public static readonly XName Name = XName.Get("NI9252DSUB_79CB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var existenceHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// Only this root string and the Name field tell it apart from the NI9252 entry.
			var root = existenceHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9252DSUB_79CB", null, 1);
			builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			existenceHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			var fpgaHelper = new CSeriesFpgaSdHelper(builder);
			// Passes "NI_9252", the same identifier the NI9252 entry uses, so both items request
			// the same FPGA content.
			fpgaHelper.ConditionalAddFpgaContent(root, "NI_9252", LocalizedStrings.CSeriesVoltageInputModule);
		}
	}
}
#pragma warning restore 0436
