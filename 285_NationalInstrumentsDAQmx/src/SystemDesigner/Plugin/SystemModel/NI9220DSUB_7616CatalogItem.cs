/*
 * Describes a 16-channel C Series voltage input module for the catalog. Build gets the module
 * helper and creates a CompactDAQModuleKind root with it. It then records the module's analog
 * input channels, its single supported soft front panel, and its reset, self-test and
 * self-calibration settings. Finally it gives the module a connector of the CompactDAQ definition
 * type, the same type the USB chassis items use for their slot.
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
	// 16-Channel C Series Voltage Input Module
	[ExportItemToCatalog(typeof(NI9220DSUB_7616CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(9, 4243, 30230)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9220DSUB_7616CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		// Catalog identity; the local name matches the string given to CreateRoot below.
		public static readonly XName Name = XName.Get("NI9220DSUB_7616", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
			IModuleHighLevelHelper catalogHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess rootInstance = catalogHelper.CreateRoot(CompactDAQModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.CSeriesVoltageInputModule, "NI9220DSUB_7616", null, 1);
			
			
			builder.SetValue(rootInstance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {
				"NationalInstruments.InstrumentFramework.AnalogInput"
			});
			// Sixteen channels, ai0 to ai15, listed in string sort order, so ai10 through ai15
			// come right after ai1.
			builder.SetValue(rootInstance, DAQmxSymbols.AIChannels, new [] {
				"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
			});
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
			// Self-calibration is recorded as not supported for this module.
			builder.SetValue(rootInstance, DiscoverySymbols.SupportsSelfCalibration, false);
			
			// The connector is named cSeries, and its type name is the same one the USB chassis
			// items give their Slot1 connector.
			catalogHelper.AddModuleConnector(rootInstance, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
		}
	}
}
