/*
 * Registers an accessory catalog entry of DAQAccessoryKind. Build creates the root through the
 * accessory helper, then writes the reset and self-test modes as int casts of None and sets
 * self-calibration to false. The item carries no channel list or slot connector.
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
    /// The license list holds two identifiers, and detection is Specific. The accessory metadata
    /// string here is unlike any other in this document.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                               "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIRM4339C_77F8CatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 30712)]
	
	[WithHardwareDetectionMetadata(HardwareDetection.Specific)]
	
	[WithAccessoryMetadata(new string[] { @"PXIe SC 8-chan universal bridge" })]
	
	public class NIRM4339C_77F8CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		public static readonly XName Name = XName.Get(@"NIRM4339C_77F8", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
            // Only CreateRoot needs the helper, so it is not kept in a local. The root it returns
            // is the target of the writes below.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM4339C_77F8", null);

            //DAQmx -- we don't allow resource reset for any accessories
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // Self-calibration is false and is stored as a bool, while the two mode values above
            // are stored as ints.
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

}
