/*
 * Registers an accessory catalog entry of DAQAccessoryKind. Build creates the root through the
 * accessory helper, then stores reset and self-test as None, cast to int, and self-calibration as
 * false. The item gets no channel names, front panels or slot connector.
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
    /// The two-entry license list and Specific detection match the other Specific accessory items.
    /// The accessory string is shared with NIRM4304_780ACatalogItem.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                               "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NITB4304_7807CatalogItem), AccessModifier = CatalogAccessModifier.FeatureToggle)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 30727)]
	
	[WithHardwareDetectionMetadata(HardwareDetection.Specific)]
	
	[WithAccessoryMetadata(new string[] { @"PXIe SC 32-chan filtered AI 42V" })]
	
	public class NITB4304_7807CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		// This name shares its namespace URI with every item in this document, so only the local
		// part NITB4304_7807 makes it unique.
		public static readonly XName Name = XName.Get(@"NITB4304_7807", @"http://www.hwvendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
            // The identifier string passed here repeats the local part of Name, and the returned
            // root receives every value below.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4304_7807", null);

            //DAQmx -- we don't allow resource reset for any accessories
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // DAQmx self-test & self-cal
            builder.SetValue<int>(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            builder.SetValue<bool>(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

}
