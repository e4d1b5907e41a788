/*
 * Describes a C Series voltage output module for the catalog, exported with AccessModifier Public,
 * unlike the other module items in this program, and tied by WithModuleMetadata to the CompactDAQ
 * definition item. Build creates the root module node and records on it an analog output soft
 * front panel, four output channels and discovery settings. It then adds a cSeries slot connector
 * and passes the node to CSeriesFpgaSdHelper. CreateRoot must run first because every later call
 * writes to its node.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Class to build the catalog item for C Series voltage output module  NI9263BNC_737C.
	/// </summary>
	[ExportItemToCatalog(typeof(NI9263BNC_737CCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(vendorId: 9, productId: 4243, revision: 29564)]
	[WithHardwareDetectionMetadata(HardwareDetection.AutomaticAndDynamic)]
	[PartMetadata("LicenseIdentifier", X3.Licensing.LicensingConstants.Feature_Digital_RT_HSDIO)]
	[PartMetadata("LicenseIdentifier", X3.Licensing.LicensingConstants.Feature_SystemDesignerBase)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9263BNC_737CCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// Name of the C Series voltage output module type.
		/// </summary>
		public static readonly XName Name = XName.Get("NI9263BNC_737C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Build the system model definition for the C Series voltage output module.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// CSeriesVoltageOutputModule is reused as the display name in the FPGA helper call at
			// the end.
			var moduleSystemModel = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, Resources.LocalizedStrings.CSeriesVoltageOutputModule, "NI9263BNC_737C", null, 1);
			builder.SetValue(moduleSystemModel,
				NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[]
				{
					"NationalInstruments.InstrumentFramework.AnalogOutput"
				});
			// This is an output module, so its channels go under AOChannels, and Build sets no
			// AIChannels value.
			builder.SetValue(moduleSystemModel, DAQmxSymbols.AOChannels,
				new string[]
				{
				"ao0",
					"ao1",
					"ao2",
					"ao3"
				});
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is false, matching the other module items.
			builder.SetValue(moduleSystemModel, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector target uses the Name field's namespace URI, with the local name
			// CompactDAQDefinition.
			moduleHighLevelHelper.AddModuleConnector(moduleSystemModel, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
			var cHelper = new CSeriesFpgaSdHelper(builder);
			// The helper uses the same builder and receives the module node, the string NI_9263
			// and the display name from CreateRoot.
			cHelper.ConditionalAddFpgaContent(moduleSystemModel, "NI_9263", Resources.LocalizedStrings.CSeriesVoltageOutputModule);
		}
	}
}
