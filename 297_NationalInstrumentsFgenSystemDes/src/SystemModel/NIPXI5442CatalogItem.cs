/*
 * Builds the catalog entry for one PXI waveform generator module of the DAQmx module kind. Build
 * first creates a root process through the module helper, then records discovery capabilities on
 * it, adds a single hybrid slot connector and lists the supported soft front panels.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Fgen.SystemDesign.Resources;


namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
	/// <summary>
	/// A catalog item for the NI PXI-5442.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI5442CatalogItem))]
	[WithHardwareDetectionMetadata]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5442", 1, 4243, 28947)]
	public class NIPXI5442CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
	{
		/// <summary>
		/// The element name for this catalog item.
		/// </summary>
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPXI5442", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		/// <summary>
		/// Invoked to construct a catalog item.
		/// </summary>
		/// <param name="builder">The builder used to construct the catalog item.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// Every later SetValue and AddModuleConnector call targets this returned root, so it
			// must be created before them.
			IProcess root = helper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5442", null, 1);
			builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);

			// The connector's XName lives in the PXI framework namespace, not this plug-in's
			// namespace.
			helper.AddModuleConnector(root, new SlotConnectorInfo("PxiHybridConnector", System.Xml.Linq.XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

			// The soft front panel list comes from a shared constant, so edits belong in
			// CatalogItemConstants.
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}
	}
}
