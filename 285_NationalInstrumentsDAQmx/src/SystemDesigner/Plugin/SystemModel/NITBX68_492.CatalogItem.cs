/*
 * Describes one accessory part for a catalog. It is the only item here whose accessory metadata
 * lists two entries, "68-Pin TB" and "68-Pin TIO", and its attributes carry three license
 * identifiers. Build creates the root node through the builder's accessory helper, then writes
 * three discovery values onto it. The root must be created before those writes.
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
	/// The NITBX68_492 Accessory Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModel)]
    [ExportItemToCatalog(typeof(NITBX68_492CatalogItem))]
    [WithAccessoryMetadata("68-Pin TB", "68-Pin TIO")]
    [WithHardwareIdentifierMetadata(13, 4243, 1170)]
    public class NITBX68_492CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NITBX68_492", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name literal matches the local name of the Name field. The two are
            // independent strings, so a rename must touch both, and no identifier is passed.
            var modelRoot = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NITBX68_492",
                identifier: null);


            // Reset modes and self-test modes are written as 0, and self-calibration as false,
            // matching the other accessory items.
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
