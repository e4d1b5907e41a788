/*
 * Registers a temperature-input module catalog entry that fits a CompactDAQDefinitionCatalogItem
 * chassis slot. Its Build runs the same sequence as the other module items: fetch the module
 * helper, create the root, write the soft front panel, the eight AI channel names, and the reset,
 * self-test and calibration values onto that root, then add the slot connector.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The catalog reads these attributes as static metadata. WithModuleMetadata and the connector
    /// added in Build both refer to the same chassis item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                               "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                               "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NI9226DSUB_77FACatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
	[WithHardwareIdentifierMetadata(9, 4243, 30714)]
	[WithHardwareDetectionMetadata(HardwareDetection.Specific)]
	[WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
	
	public class NI9226DSUB_77FACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
	{
		
		// The local name matches the NI9226DSUB_77FA identifier passed to CreateRoot.
		public static readonly XName Name = XName.Get(@"NI9226DSUB_77FA", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
            var moduleHighHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The channel list set below is ordered, so index n maps to the name ai followed by n;
            // for example, index 5 gives ai5.
            var accessory = moduleHighHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9226DSUB_77FA", null, 1);
			
			// For Analog Input, we only care about instrument services for main device body.
			builder.SetValue<IEnumerable<string>>(accessory, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {@"NationalInstruments.InstrumentFramework.AnalogInput"});
			
			// Set DAQmx AI channels for the device
			builder.SetValue< IReadOnlyList<string>>(accessory, DAQmxSymbols.AIChannels, new string[] {@"ai0",@"ai1",@"ai2",@"ai3",@"ai4",@"ai5",@"ai6",@"ai7"});
			
			//DAQmx -- resource reset is supported for chassis attached cDAQ modules
			builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			
			// DAQmx self-test & self-cal
			builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
			// This is an explicit false, even though the self-test mode set just before it is
			// Basic.
			builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
			
			//Specify the connector information for this piece of hardware
            moduleHighHelper.AddModuleConnector(accessory, new SlotConnectorInfo(@"cSeries", CompactDAQDefinitionCatalogItem.Name));
		}
	}

}
