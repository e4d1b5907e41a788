/*
 * Builds the catalog entry for one temperature-input module. The attributes export the class and
 * attach module, hardware, detection and license metadata. Build creates a root process from a
 * module helper, then writes every setting and the connector onto that root, so the root must
 * exist first. Its cSeries connector carries the same definition string as the chassis slot
 * connectors in this document.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	
	[ExportItemToCatalog(typeof(NI9210miniTC_78B2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(9, 4243, 30898)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NI9210miniTC_78B2CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The third argument is the same identifier used as the local name of Name below, and
			// every setting that follows targets the returned process.
			IProcess rootProcess = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9210miniTC_78B2", null, 1);
			builder.SetValue<IEnumerable<string>>(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
			// Internal channels are kept in their own list, apart from the four user-facing
			// entries ai0 to ai3.
			builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.AIInternalChannels, new string[] { "_aignd_vs_aignd", "_calref_vs_aignd", "_cjtemp" });
			builder.SetValue<int>(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
			highLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			// Reuses the localized label given to CreateRoot, keyed by the NI_9210 string.
			new CSeriesFpgaSdHelper(builder).ConditionalAddFpgaContent(rootProcess, "NI_9210", LocalizedStrings.CSeriesTemperatureInputModule);
		}

		
		public static readonly XName Name = XName.Get("NI9210miniTC_78B2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
