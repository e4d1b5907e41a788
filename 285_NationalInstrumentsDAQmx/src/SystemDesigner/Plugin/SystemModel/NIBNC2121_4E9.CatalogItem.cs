/*
 * Describes one accessory part for a catalog. Its attributes list two license identifiers and give
 * "68-Pin TIO" as the accessory metadata. Build creates the part's root node through the builder's
 * accessory helper, then writes three discovery values onto it. The calls must run in this order,
 * since each write needs the returned root.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The NIBNC2121_4E9 Accessory Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModel)]
    [ExportItemToCatalog(typeof(NIBNC2121_4E9CatalogItem))]
    [WithAccessoryMetadata("68-Pin TIO")]
    [WithHardwareIdentifierMetadata(13, 4243, 1257)]
    public class NIBNC2121_4E9CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIBNC2121_4E9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name literal repeats the local name of the Name field. These two strings
            // are not linked, so a rename must update both, and the identifier is null.
            var modelRoot = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NIBNC2121_4E9",
                identifier: null);


            // The reset-mode count is 0 and the self-test count below is also 0. Self-calibration
            // is false.
            builder.SetValue(
			    modelRoot,
			    DiscoverySymbols.SupportedResetModes,
			    0);

            builder.SetValue(
			    modelRoot,
			    DiscoverySymbols.SupportedSelfTestModes,
			    0);

            builder.SetValue(
			    modelRoot,
			    DiscoverySymbols.SupportsSelfCalibration,
			    false);
        }
    }
}
