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
    // 9232 Definition
    [PartMetadata("LicenseIdentifier", new string[] {
	    "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
	    "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	    "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9232_7559CatalogItem), AccessModifier = CatalogAccessModifier.PrivateCatalog)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithHardwareIdentifierMetadata(9, 0x1093, 30041)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9232_7559CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// Qualified name for the sound and vibration module entry, in the same namespace as the
		// other entries.
		public static readonly XName Name = XName.Get("NI9232_7559",
			"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// Uses the sound and vibration description rather than the voltage input one.
			IProcess moduleInstance = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
				LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9232_7559");

			builder.SetValue<IEnumerable<string>>(moduleInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

			// Only three analog input channels here, ai0 through ai2, unlike the four on the
			// voltage modules.
			builder.SetValue<IReadOnlyList<string>>(moduleInstance, DAQmxSymbols.AIChannels,
				new string[] { "ai0", "ai1", "ai2" });

			// Reset and self-test modes are 1 and self-calibration is off, the same as the other
			// modules.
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
