/*
 * Describes a C Series voltage input module for the catalog, exported with AccessModifier
 * NonPublic and linked by WithModuleMetadata to the CompactDAQ definition item. Build creates the
 * root module node and records on it an analog input soft front panel, four channels and discovery
 * settings. It then adds a cSeries slot connector and passes the node to CSeriesFpgaSdHelper. The
 * node from CreateRoot is what every later call writes to, so that call comes first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Class to build the catalog item for the C Series voltage input module  NI9239BNC_737B.
	/// </summary>
	[ExportItemToCatalog(typeof(NI9239BNC_737BCatalogItem), AccessModifier = CatalogAccessModifier.NonPublic)]
	[WithHardwareIdentifierMetadata(vendorId: 9, productId: 4243, revision: 29563)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndDynamic)]
	[PartMetadata("LicenseIdentifier", X3.Licensing.LicensingConstants.Feature_Digital_RT_HSDIO)]
	[PartMetadata("LicenseIdentifier", X3.Licensing.LicensingConstants.Feature_SystemDesignerBase)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9239BNC_737BCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Name of the C Series voltage input module type.
		/// </summary>
		public static readonly XName Name = XName.Get("NI9239BNC_737B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build the system model definition for the C Series voltage input module.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// CSeriesVoltageInputModule is used both here and in the FPGA helper call at the end,
			// keeping the two names the same.
			var moduleSystemModel = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, Resources.LocalizedStrings.CSeriesVoltageInputModule, "NI9239BNC_737B", null, 1);
			builder.SetValue(moduleSystemModel,
				NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[]
				{
					"NationalInstruments.InstrumentFramework.AnalogInput"
				});
			// Four analog input channels, ai0 to ai3.
			builder.SetValue(moduleSystemModel, DAQmxSymbols.AIChannels,
				new string[]
				{
				"ai0",
					"ai1",
					"ai2",
					"ai3"
				});
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is false, as in the other module items, while the multifunction
			// device item sets it to true.
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector target uses this class's namespace URI, the same one as the Name
			// field, with the local name CompactDAQDefinition.
			moduleHighLevelHelper.AddModuleConnector(moduleSystemModel, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			var cHelper = new CSeriesFpgaSdHelper(builder);
			// The helper uses the same builder and receives the module node, the string NI_9239
			// and the display name passed to CreateRoot.
			cHelper.ConditionalAddFpgaContent(moduleSystemModel, "NI_9239", Resources.LocalizedStrings.CSeriesVoltageInputModule);
		}
	}
}
