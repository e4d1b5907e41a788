/*
 * Registers an accessory catalog entry rather than a chassis module. It is exported for
 * DAQAccessoryKind, uses the accessory helper, and sets only reset, self-test and calibration
 * values, all of them switched off. Unlike the module items, it adds no AI channels, soft front
 * panels or slot connector.
 */
using System.Xml.Linq;
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Detection is Fixed here, while the other accessory items use Specific. The accessory
    /// metadata carries a single descriptive string.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                               "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                               "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NI9982F_7815CatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 30741)]
	
	[WithHardwareDetectionMetadata(HardwareDetection.Fixed)]
	
	[WithAccessoryMetadata(new string[] { @"Front-mount Dsub Screw Terminal" })]
	
	public class NI9982F_7815CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		public static readonly XName Name = XName.Get(@"NI9982F_7815", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper is called inline because only CreateRoot needs it. Every later call
			// writes to the root this returns.
			var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9982F_7815", null);
			
			//DAQmx -- we don't allow resource reset for any accessories
			builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
			
			// DAQmx self-test & self-cal
			builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
			// All three capability values are written even though each one is off, so the root
			// holds an explicit value for every symbol.
			builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

}
