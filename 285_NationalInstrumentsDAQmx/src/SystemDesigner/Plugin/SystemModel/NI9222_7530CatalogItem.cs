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
    /// <summary>
    /// Catalog entry for a C Series voltage input module; it is exported only to the private
    /// catalog and detected by plug and play.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {
	    "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
	    "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	    "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9222_7530CatalogItem), AccessModifier = CatalogAccessModifier.PrivateCatalog)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithHardwareIdentifierMetadata(9, 0x1093, 30000)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    
    //Module
    public class NI9222_7530CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// Qualified name of this entry; the local part matches the hardware name passed to
		// CreateRoot below.
		public static readonly XName Name = XName.Get("NI9222_7530",
			"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The module root is created first because every value below is set on this process.
			IProcess moduleInstance = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
				LocalizedStrings.CSeriesVoltageInputModule, "NI9222_7530");

			builder.SetValue<IEnumerable<string>>(moduleInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });

			// Four analog input channels, ai0 through ai3; the names are channel names that appear
			// to the user.
			builder.SetValue<IReadOnlyList<string>>(moduleInstance, DAQmxSymbols.AIChannels,
				new string[] { "ai0", "ai1", "ai2", "ai3" });

			// Reset and self-test modes are both set to 1 here, while the terminal block entry
			// sets them to 0.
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
