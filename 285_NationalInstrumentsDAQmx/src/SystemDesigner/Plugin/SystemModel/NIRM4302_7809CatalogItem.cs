/*
 * Registers an accessory catalog entry of DAQAccessoryKind. Its Build creates the root through the
 * accessory helper, then marks reset and self-test as None and self-calibration as false. It sets
 * no channel list and adds no connector, so the item carries only these capability values.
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
    /// Two license identifiers are listed here, one fewer than on the module items, and detection
    /// is Specific.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                               "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIRM4302_7809CatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 30729)]
	
	[WithHardwareDetectionMetadata(HardwareDetection.Specific)]
	
	[WithAccessoryMetadata(new string[] { @"PXIe SC 32-chan filtered AI" })]
	
	public class NIRM4302_7809CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		public static readonly XName Name = XName.Get(@"NIRM4302_7809", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
            // The accessory CreateRoot takes four arguments, without the trailing 1 that the
            // module helper gets. All SetValue calls below write to the returned root.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM4302_7809", null);

            //DAQmx -- we don't allow resource reset for any accessories
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // The last write closes Build; no connector follows, unlike the module items.
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

}
