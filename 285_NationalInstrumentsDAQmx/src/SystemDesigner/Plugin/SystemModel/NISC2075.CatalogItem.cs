/*
 * Describes one accessory part for a catalog. Its attributes carry two license identifiers and the
 * accessory metadata "68-Pin SC", the same metadata as the NISC2062_46E item. Build creates the
 * root node through the builder's accessory helper and then writes three discovery values onto it.
 * The root must exist before those writes.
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
	/// The NISC2075 Accessory Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModel)]
    [ExportItemToCatalog(typeof(NISC2075_474CatalogItem))]
    [WithAccessoryMetadata("68-Pin SC")]
    [WithHardwareIdentifierMetadata(13, 4243, 1140)]
    public class NISC2075_474CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NISC2075_474", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name string matches the local name of the Name field but is a separate
            // literal. Keep the two equal, and note that the identifier is null.
            var modelRoot = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISC2075_474",
                identifier: null);


            // Reset modes and self-test modes are both 0, and self-calibration is false.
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
