/*
 * Describes one accessory part for a catalog. Its attributes list two license identifiers, though
 * not the same pair as the SC and BNC2111 items, and give "TB Requires PXI HD68" as the accessory
 * metadata. Build creates the root through the builder's accessory helper, then writes three
 * discovery values onto it. Creation must come first, since every write needs the returned root.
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
	/// The NITB2705_4EC Accessory Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModel)]
    [ExportItemToCatalog(typeof(NITB2705_4ECCatalogItem))]
    [WithAccessoryMetadata("TB Requires PXI HD68")]
    [WithHardwareIdentifierMetadata(13, 4243, 1260)]
    public class NITB2705_4ECCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2705_4EC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name literal repeats the local name of the Name field. Both strings must be
            // changed together, and the identifier is null.
            var modelRoot = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NITB2705_4EC",
                identifier: null);


            // The values written are reset modes 0, self-test modes 0 and self-calibration false.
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
