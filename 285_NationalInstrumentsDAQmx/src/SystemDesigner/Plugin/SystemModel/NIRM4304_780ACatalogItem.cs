/*
 * Registers an accessory catalog entry of DAQAccessoryKind. Build creates the root through the
 * accessory helper and stores three capability values on it: reset and self-test set to None, and
 * self-calibration set to false. No channels, front panels or connectors are attached.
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
    /// The accessory string matches the one on NITB4304_7807CatalogItem. The two items are told
    /// apart by class, name and the third identifier number, 30730 here against 30727 there.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                               "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NIRM4304_780ACatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 30730)]
	
	[WithHardwareDetectionMetadata(HardwareDetection.Specific)]
	
	[WithAccessoryMetadata(new string[] { @"PXIe SC 32-chan filtered AI 42V" })]
	
	public class NIRM4304_780ACatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		public static readonly XName Name = XName.Get(@"NIRM4304_780A", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
            // The identifier NIRM4304_780A repeats the local part of Name. Every SetValue call
            // below writes to this root.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM4304_780A", null);

            //DAQmx -- we don't allow resource reset for any accessories
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // Stored as an explicit false, like every accessory item in this document.
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

}
