/*
 * Describes a four-channel C Series sound and vibration input module for the catalog. Build
 * creates a one-slot module root under CompactDAQModuleKind and records its analog input channels
 * and discovery settings. It then declares the slot connector the module fits and hands the module
 * to an FPGA content helper.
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
    /// <summary>
    /// The license metadata is an array of two GUIDs, the second being the one on the USB device
    /// entries. WithModuleMetadata relates the module to CompactDAQDefinitionCatalogItem with the
    /// values 1 and 0.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NI9234_7263CatalogItem), AccessModifier = CatalogAccessModifier.System)]
	[WithHardwareIdentifierMetadata(9, 4243, 29283), WithHardwareDetectionMetadata(HardwareDetection.ConfigurationOnly)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9234_7263CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		public static readonly XName Name = XName.Get("NI9234_7263", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
		    var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier is null, and numberOfSlotsTaken 1 means the module occupies a single
            // slot.
            var moduleProcess = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9234_7263", identifier: null, numberOfSlotsTaken: 1);
		    builder.SetValue<IEnumerable<string>>(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
		    builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });
		    builder.SetValue(moduleProcess, DiscoverySymbols.SupportedResetModes, 1);
		    builder.SetValue(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
		    // Unlike the USB devices, this module reports no self-calibration support.
		    builder.SetValue(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, false);
		    // The slot connector "cSeries" references the CompactDAQDefinition XName, the same
		    // definition named in WithModuleMetadata.
		    moduleHelper.AddModuleConnector(moduleProcess, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));

		    var cSeriesFpgaSdContentHelper = new CSeriesFpgaSdHelper(builder);
		    // The helper wraps the same builder and receives "NI_9234", a different form from the
		    // catalog name "NI9234_7263". Whether any content is added is decided inside
		    // CSeriesFpgaSdHelper.
		    cSeriesFpgaSdContentHelper.ConditionalAddFpgaContent(moduleProcess, "NI_9234", LocalizedStrings.CSeriesSoundAndVibrationInputModule);
		}
	}
}
