/*
 * Builds the catalog entry for a current-output module in the same shape as the temperature-input
 * entry. Attributes export the class, and a root process created by a module helper receives the
 * panel, channel and discovery settings, a cSeries connector and FPGA content. Unlike that entry,
 * it lists output channels only and sets no internal channel list.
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
	
	[ExportItemToCatalog(typeof(NI9266_78B5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(9, 4243, 30901)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NI9266_78B5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess rootProcess = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentOutputModule, "NI9266_78B5", null, 1);
			builder.SetValue<IEnumerable<string>>(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogOutput" });
			// Eight output channels, ao0 to ao7, paired with the AnalogOutput soft front panel set
			// just above.
			builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7" });
			// Reset and self-test modes are 1 here, as in the other module and chassis entries,
			// while the accessory entries use 0.
			builder.SetValue<int>(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
			highLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			new CSeriesFpgaSdHelper(builder).ConditionalAddFpgaContent(rootProcess, "NI_9266", LocalizedStrings.CSeriesCurrentOutputModule);
		}
		
		// Its local name equals the identifier string passed to CreateRoot, under the same
		// namespace as the connector definition strings.
		public static readonly XName Name = XName.Get("NI9266_78B5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
