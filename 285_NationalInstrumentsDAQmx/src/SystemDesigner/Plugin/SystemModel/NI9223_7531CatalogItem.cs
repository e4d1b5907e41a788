using NationalInstruments.Controls;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // 9223 Definition
    [PartMetadata("LicenseIdentifier", new string[] {
	    "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
	    "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	    "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9223_7531CatalogItem), AccessModifier = CatalogAccessModifier.PrivateCatalog)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithHardwareIdentifierMetadata(9, 0x1093, 30001)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]

    public class NI9223_7531CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// Qualified name of this entry; its local part must stay equal to the name given to
		// CreateRoot below.
		public static readonly XName Name = XName.Get("NI9223_7531",
			"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// Same voltage input description as the 7530 entry; only the name and the hardware
			// identifier differ.
			IProcess moduleInstance = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
				LocalizedStrings.CSeriesVoltageInputModule, "NI9223_7531");

			builder.SetValue<IEnumerable<string>>(moduleInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

			// Four analog input channels, ai0 through ai3, as in the 7530 entry.
			builder.SetValue<IReadOnlyList<string>>(moduleInstance, DAQmxSymbols.AIChannels,
				new string[] { "ai0", "ai1", "ai2", "ai3" });

			// Reset and self-test modes are set to 1, with no self-calibration support.
			builder.SetValue<int>(moduleInstance, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(moduleInstance, DiscoverySymbols.SupportedSelfTestModes, 1);

			builder.SetValue<bool>(moduleInstance, DiscoverySymbols.SupportsSelfCalibration,
				false);

			// Add module Connector to CompactDAQDefinition Connector to make it visible to user
			moduleHelper.AddModuleConnector(moduleInstance, new SlotConnectorInfo(
				"cSeries",
				"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}

	}


}
