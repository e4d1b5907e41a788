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
	/// Generic catalog item for NI 9223BNC
	/// </summary>
	[PartMetadata("LicenseIdentifier", new String[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[ExportItemToCatalog(typeof(NI9223BNC_773DCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(industry: Industry.NationalInstruments, family: Family.CompactDAQ, model: Model.NI9223BNC_773D)]
	[WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    [WithModuleMetadata(moduleKind: typeof(CompactDAQDefinitionCatalogItem))]
	public class NI9223BNC_773DCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		/// <summary>
		/// The unique namespace/identifier name of the CatalogItem
		/// </summary>
		public static readonly XName Name = SystemModelUtils.CreateHardwareItemXName("NI9223BNC_773D");

		/// <summary>
		/// This method gets called when a CatalogItem is being added.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// Both the root and the slot connector depend on this helper, which is why it is
			// fetched first.
			var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
            // This statement creates the root of the CatalogItem.
            IProcess root = moduleBuilder.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9223BNC_773D");

            // Property values can be set using the builder or directly on the returned elements.
            // The SetValue extension methods are available for all the common SD system symbols.
            // The system symbols are found in the following namespaces:
            // - NationalInstruments.SoftFrontPanel.SystemModel
            // - NationalInstruments.SystemManagement
            // - NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel

            builder.SetValue<IEnumerable<String>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			
			// Four analog input channels are listed, ai0 to ai3, with no "neutral" channel.
			builder.SetValue<IReadOnlyList<String>>(root, DAQmxSymbols.AIChannels,
				new[] { "ai0", "ai1", "ai2", "ai3" });
				
			// Reset is the only reset mode, stored as an int.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.Reset));
			
			// Factory is the only self-test mode, stored as an int.
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.Factory));
			
			// Self-calibration is reported as unsupported.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// Add the module connection point
			moduleBuilder.AddModuleConnector(root, new SlotConnectorInfo(connectorId: "cSeries", connectsToKind: CompactDAQDefinitionCatalogItem.Name));

			// Add the FPGA-based NI 9223BNC catalog item
			CSeriesFpgaSdHelper helper = new CSeriesFpgaSdHelper(builder);
			// The FPGA name "NI_9223" leaves out both "BNC" and "_773D", so this entry uses the
			// plain 9223 FPGA identifier.
			helper.ConditionalAddFpgaContent(root, "NI_9223", LocalizedStrings.CSeriesVoltageInputModule);
		}
	}
}
