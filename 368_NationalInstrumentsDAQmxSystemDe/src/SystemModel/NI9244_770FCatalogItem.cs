using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Resources;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Generic catalog item for NI 9244
	/// </summary>
	[PartMetadata("LicenseIdentifier", new String[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(NI9244_770FCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(industry: Industry.NationalInstruments, family: Family.CompactDAQ, model: Model.NI9244_770F)]
	[WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    [WithModuleMetadata(moduleKind: typeof(CompactDAQDefinitionCatalogItem))]
	public class NI9244_770FCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// The unique namespace/identifier name of the CatalogItem
		/// </summary>
		public static readonly XName Name = SystemModelUtils.CreateHardwareItemXName("NI9244_770F");

		/// <summary>
		/// This method gets called when a CatalogItem is being added.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The root is created through the module helper, and every SetValue call below writes
			// onto that root.
			var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
            // This statement creates the root of the CatalogItem.
            IProcess root = moduleBuilder.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9244_770F");

            // Property values can be set using the builder or directly on the returned elements.
            // The SetValue extension methods are available for all the common SD system symbols.
            // The system symbols are found in the following namespaces:
            // - NationalInstruments.SoftFrontPanel.SystemModel
            // - NationalInstruments.SystemManagement
            // - NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel

            builder.SetValue<IEnumerable<String>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			
			// Three channels are numbered ai0 to ai2, and the fourth is called "neutral" instead
			// of ai3, so any code that expects ai0 to ai3 on this module will not find ai3.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIChannels,
				new[] { "ai0", "ai1", "ai2", "neutral" });
				
			// The reset mode is written as an int cast from the enum, and Reset is the only mode
			// listed.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Reset));
			
			// Factory is the only self-test mode listed, and it is stored as an int.
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Factory));
			
			// Self-calibration is declared unsupported, so only reset and self-test are available
			// for this module.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// Add the module connection point
			moduleBuilder.AddModuleConnector(root, new SlotConnectorInfo(connectorId: "cSeries", connectsToKind: CompactDAQDefinitionCatalogItem.Name));

			// Add the FPGA-based NI 9244 catalog item
			CSeriesFpgaSdHelper helper = new CSeriesFpgaSdHelper(builder);
			// The FPGA name "NI_9244" leaves out the "_770F" suffix that the catalog Name carries,
			// so the two identifiers cannot be swapped for each other.
			helper.ConditionalAddFpgaContent(root, "NI_9244", LocalizedStrings.CSeriesVoltageInputModule);
		}
	}
}
