/*
 * Describes a PXI sound and vibration module to the catalog. Unlike the two other items here, it
 * is exported without an internal access modifier and carries two license identifiers, plus module
 * metadata tied to the PXI hybrid connector catalog item. Build creates the module root, offers
 * only the analog input panel, lists sixteen analog input channels, sets discovery options and
 * adds a PXI slot connector. No counter, analog output or digital properties are set.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents a PXI-4495 device in the catalog.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI4495_7359CatalogItem))]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(1, 4243, 29529)]
	[WithHardwareDetectionMetadata(HardwareDetection.Field)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI4495_7359CatalogItem : ICatalogItemExport<DSAPXIModuleKind>
	{
		/// <summary>
		/// The unique name for this catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI4495_7359", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>
		/// Initializes a new instance of the NIPXI4495_7359CatalogItem class.
		/// </summary>
		public NIPXI4495_7359CatalogItem()
		{
		}
		
		/// <summary>
		/// Builds the item representing PXI-4495.
		/// </summary>
		/// <param name="builder">The item builder.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var system = moduleHelper.CreateRoot(
				DSAPXIModuleKind.Name,
				Resources.LocalizedStrings.PXISoundAndVibrationModule,
				"NIPXI4495_7359");
			// The panel list has a single entry, consistent with a module whose only channels are
			// analog inputs.
			builder.SetValue(
				system, 
				NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
				new string[] { 
					"NationalInstruments.InstrumentFramework.AnalogInput",
				});
			// Sixteen inputs in string sort order, with ai10 to ai15 following ai1.
			builder.SetValue(system, DAQmxSymbols.AIChannels, new string[] { "ai0" ,
				"ai1" ,
				"ai10" ,
				"ai11" ,
				"ai12" ,
				"ai13" ,
				"ai14" ,
				"ai15" ,
				"ai2" ,
				"ai3" ,
				"ai4" ,
				"ai5" ,
				"ai6" ,
				"ai7" ,
				"ai8" ,
				"ai9" });
			builder.SetValue(system, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(system, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(system, DiscoverySymbols.SupportsSelfCalibration, true);
			// The slot connector is named "PXI" and typed by a full XML name for the PXI hybrid
			// connector.
			moduleHelper.AddModuleConnector(
				system, 
				new SlotConnectorInfo("PXI",
					"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
}
