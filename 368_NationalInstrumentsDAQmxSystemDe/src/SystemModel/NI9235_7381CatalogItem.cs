/*
 * Describes a C Series strain bridge input module for the catalog, exported with AccessModifier
 * NonPublic and tied by WithModuleMetadata to the CompactDAQ definition item. Build creates the
 * root module node and records on it one soft front panel, eight analog input channels and
 * discovery settings. It then adds a cSeries slot connector and passes the node to
 * CSeriesFpgaSdHelper. All later calls depend on the node from CreateRoot, so that call must come
 * first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Class to build the catalog item for the cSeries Strain module  NI9235_7381.
	/// </summary>
	[ExportItemToCatalog(typeof(NI9235_7381CatalogItem), AccessModifier = CatalogAccessModifier.NonPublic)]
	[WithHardwareIdentifierMetadata(vendorId: 9, productId: 4243, revision: 29569)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndDynamic)]
	[PartMetadata("LicenseIdentifier", X3.Licensing.LicensingConstants.Feature_Digital_RT_HSDIO)]
	[PartMetadata("LicenseIdentifier", X3.Licensing.LicensingConstants.Feature_SystemDesignerBase)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9235_7381CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Name of the cSeries strain module type.
		/// </summary>
		public static readonly XName Name = XName.Get("NI9235_7381", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build the system model definition for the cSeries strain module.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// CSeriesStrainBridgeInputModule is both the display name here and the name handed to
			// the FPGA helper at the end.
			var moduleSystemModel = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, Resources.LocalizedStrings.CSeriesStrainBridgeInputModule, "NI9235_7381", null, 1);
			builder.SetValue(moduleSystemModel,
				NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput"
				});
			// Eight channels, ai0 to ai7, twice as many as the voltage input module items in this
			// program.
			builder.SetValue(moduleSystemModel, DAQmxSymbols.AIChannels,
				new string[]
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
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is false here, as in the other module items, in contrast to the
			// multifunction device item.
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector target shares the namespace URI of this class's Name field, with the
			// local name CompactDAQDefinition.
			moduleHighLevelHelper.AddModuleConnector(moduleSystemModel, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			var cHelper = new CSeriesFpgaSdHelper(builder);
			// The helper is built from the same builder and gets the module node, the string
			// NI_9235 and the display name from CreateRoot.
			cHelper.ConditionalAddFpgaContent(moduleSystemModel, "NI_9235", Resources.LocalizedStrings.CSeriesStrainBridgeInputModule);
		}
	}
}
