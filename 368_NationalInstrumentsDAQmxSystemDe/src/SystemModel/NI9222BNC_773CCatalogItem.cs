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
	/// Generic catalog item for NI 9222BNC
	/// </summary>
	[PartMetadata("LicenseIdentifier", new String[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(NI9222BNC_773CCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(industry: Industry.NationalInstruments, family: Family.CompactDAQ, model: Model.NI9222BNC_773C)]
	[WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    [WithModuleMetadata(moduleKind: typeof(CompactDAQDefinitionCatalogItem))]
	public class NI9222BNC_773CCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// The unique namespace/identifier name of the CatalogItem
		/// </summary>
		public static readonly XName Name = SystemModelUtils.CreateHardwareItemXName("NI9222BNC_773C");

		/// <summary>
		/// This method gets called when a CatalogItem is being added.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The root and the slot connector both come from this helper, so it has to be fetched
			// before anything else is built.
			var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
            // This statement creates the root of the CatalogItem.
            IProcess root = moduleBuilder.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9222BNC_773C");

            // Property values can be set using the builder or directly on the returned elements.
            // The SetValue extension methods are available for all the common SD system symbols.
            // The system symbols are found in the following namespaces:
            // - NationalInstruments.SoftFrontPanel.SystemModel
            // - NationalInstruments.SystemManagement
            // - NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel

            builder.SetValue<IEnumerable<String>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			
			// Four analog input channels, ai0 to ai3, are listed, and unlike the 9244 and 9242
			// entries there is no "neutral" channel among them.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIChannels,
				new[] { "ai0", "ai1", "ai2", "ai3" });
				
			// Reset is the only reset mode, passed to the symbol as an int.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Reset));
			
			// Factory is the only self-test mode, also passed as an int.
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Factory));
			
			// The module is declared as not supporting self-calibration.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// Add the module connection point
			moduleBuilder.AddModuleConnector(root, new SlotConnectorInfo(connectorId: "cSeries", connectsToKind: CompactDAQDefinitionCatalogItem.Name));

			// Add the FPGA-based NI 9222BNC catalog item
			CSeriesFpgaSdHelper helper = new CSeriesFpgaSdHelper(builder);
			// The FPGA name is "NI_9222", which drops both the "BNC" variant and the "_773C"
			// suffix, so this entry shares the same FPGA identifier as any other 9222 variant.
			helper.ConditionalAddFpgaContent(root, "NI_9222", LocalizedStrings.CSeriesVoltageInputModule);
		}
	}
}
