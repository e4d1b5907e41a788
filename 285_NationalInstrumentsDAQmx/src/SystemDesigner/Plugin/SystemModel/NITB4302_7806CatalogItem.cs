/*
 * Registers an accessory catalog entry of DAQAccessoryKind. Build creates the root through the
 * accessory helper and writes reset None, self-test None and self-calibration false to it in that
 * order. Nothing else is attached, so the item has no channels or connector.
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
    /// The accessory string matches the one on NIRM4302_7809CatalogItem. The identifier number
    /// 30726 and the name keep the two entries apart.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                               "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NITB4302_7806CatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 30726)]
	
	[WithHardwareDetectionMetadata(HardwareDetection.Specific)]
	
	[WithAccessoryMetadata(new string[] { @"PXIe SC 32-chan filtered AI" })]
	
	public class NITB4302_7806CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		public static readonly XName Name = XName.Get(@"NITB4302_7806", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
            // The root is created first because each of the three SetValue calls below needs it as
            // its target.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4302_7806", null);

            //DAQmx -- we don't allow resource reset for any accessories
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // Ends Build after three writes. There is no connector step, since accessories here
            // have none.
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

}
