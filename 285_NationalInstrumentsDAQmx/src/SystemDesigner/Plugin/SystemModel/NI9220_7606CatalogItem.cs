/*
 * Describes a C Series voltage input module for the catalog. Build creates a CompactDAQModuleKind
 * root through the module helper and stores the module's channels, soft front panel and discovery
 * settings on it. It then adds a cSeries connector of the CompactDAQ definition type. Apart from
 * its name and hardware identifier, it records the same values as the NI9220DSUB_7616 item.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using DiscoverySymbols = NationalInstruments.SystemManagement.DiscoverySymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	// C Series Voltage Input
	[ExportItemToCatalog(typeof(NI9220_7606CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(9, 4243, 30214)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9220_7606CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// Catalog identity; the local name is repeated as the name argument of CreateRoot.
		public static readonly XName Name = XName.Get("NI9220_7606", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper catalogHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// Uses the same localized module label as the DSUB variant, so the two items show the
			// same display text.
			IProcess rootInstance = catalogHelper.CreateRoot(CompactDAQModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.CSeriesVoltageInputModule, "NI9220_7606", null, 1);
			
			
			builder.SetValue(rootInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {
				"NationalInstruments.InstrumentFramework.AnalogInput"
			});
			// Sixteen channel names in string sort order: ai0, ai1, then ai10 to ai15, then ai2 to
			// ai9.
			builder.SetValue(rootInstance, DAQmxSymbols.AIChannels, new [] {
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
			});
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
			// Self-calibration is recorded as false, like the other C Series module items.
			builder.SetValue(rootInstance, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// Declares the slot connector by the CompactDAQ definition type name, which the USB
			// chassis items also use for their Slot1 connector.
			catalogHelper.AddModuleConnector(rootInstance, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
	}
}
