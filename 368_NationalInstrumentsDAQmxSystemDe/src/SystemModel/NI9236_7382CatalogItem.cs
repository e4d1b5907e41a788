/*
 * Supplies the catalog model for a C Series strain and bridge input module placed in a CompactDAQ
 * definition slot. Build creates the module root, sets its analog input panel, eight channels and
 * discovery values, adds a cSeries slot connector aimed at the CompactDAQDefinition kind, and then
 * hands the finished node to an FPGA helper.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the default model content for NI 9236 + 7382.
	/// </summary>
	[ExportItemToCatalog(typeof(NI9236_7382CatalogItem))]
	[WithHardwareIdentifier(9, 0x1093, 0x7382)]
	[WithHardwareDetection(HardwareDetection.None)]
	[WithModule(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NI9236_7382CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		///<summary>Returns the identifier for the NI 9236 + 7382 catalog item.</summary>
		public static readonly XName Name = XName.Get("NI9236_7382", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		/// <summary>
		/// Populates the model content item that appears in the catalog.
		/// </summary>
		/// <param name="builder">
		/// An <see cref="ICatalogItemBuilder"/> that contains helper methods to
		/// create model content.
		/// </param>
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The root is created through the module helper under the CompactDAQ module kind, with
			// the local part of Name as its last argument.
			var node=highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesStrainBridgeInputModule, "NI9236_7382");
			builder.SetValue(node, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {InstrumentFramework.InstrumentFrameworkTypeNames.AnalogInput});
			// Eight analog input channels, ai0 to ai7; below ten names, ordinal and numeric order
			// agree.
			builder.SetValue(node, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
			builder.SetValue(node, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(node, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is reported as unsupported, while reset and self-test are each set
			// to 1.
			builder.SetValue(node, DiscoverySymbols.SupportsSelfCalibration, false);
			// Adds the cSeries connector that refers to the CompactDAQDefinition kind by its
			// namespace-qualified name.
			highLevelHelper.AddModuleConnector(node, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			// Created from the same builder once the node and connector are in place.
			CSeriesFpgaSdHelper fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
			// Receives the node, the NI_9236 key and the same localized label given to the root.
			fpgaSdHelper.ConditionalAddFpgaContent(node, "NI_9236", LocalizedStrings.CSeriesStrainBridgeInputModule);
		}
	}
}
