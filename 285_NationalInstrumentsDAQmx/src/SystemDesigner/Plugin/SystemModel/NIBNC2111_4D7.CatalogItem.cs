/*
 * Describes one accessory part for a catalog. Its attributes list two license identifiers, where
 * the Base BNC items list three, and give "Extended 68-Pin BNC" as the accessory metadata. Build
 * creates the root node through the builder's accessory helper and then writes three discovery
 * values onto it. The root has to exist first, because every later call writes to it.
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
	/// The NIBNC2111_4D7 Accessory Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModel)]
    [ExportItemToCatalog(typeof(NIBNC2111_4D7CatalogItem))]
    [WithAccessoryMetadata("Extended 68-Pin BNC")]
    [WithHardwareIdentifierMetadata(13, 4243, 1239)]
    public class NIBNC2111_4D7CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIBNC2111_4D7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name text matches the local name of the Name field. It is a separate
            // literal, so both must change together, and no identifier is supplied.
            var modelRoot = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NIBNC2111_4D7",
                identifier: null);


            // The values written here and below are reset modes 0, self-test modes 0 and
            // self-calibration false, all on the root just created.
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
