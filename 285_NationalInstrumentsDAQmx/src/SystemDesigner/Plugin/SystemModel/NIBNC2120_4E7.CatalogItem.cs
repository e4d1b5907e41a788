/*
 * Describes one accessory part for a catalog. Unlike the other accessory items here, Build also
 * records cold-junction-compensation (CJC) sensor settings on the node. Build creates the root
 * through the builder's accessory helper, writes the two CJC values, and then writes the same
 * three discovery values the other accessories use. Every SetValue call writes to the returned
 * root, so creation must come first.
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
	/// The NIBNC2120_4E7 Accessory Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModel)]
    [ExportItemToCatalog(typeof(NIBNC2120_4E7CatalogItem))]
    [WithAccessoryMetadata("Base 68-Pin BNC")]
    [WithHardwareIdentifierMetadata(13, 4243, 1255)]
    public class NIBNC2120_4E7CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIBNC2120_4E7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name is a literal that matches the local name of the Name field. Keep both
            // in step on a rename. The identifier is null.
            var modelRoot = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NIBNC2120_4E7",
                identifier: null);

            // The CJC sensor is set as not enabled here, while the next call records that the
            // sensor exists. As built, the node therefore describes a sensor that is present but
            // switched off.
            builder.SetValue(
			    modelRoot,
			    DAQmxSymbols.AccessoryCJCSensorEnabled,
			    false);

            builder.SetValue(
			    modelRoot,
			    DAQmxSymbols.AccessoryHasCJCSensor,
			    true);

            // These are the shared accessory values: 0 reset modes, 0 self-test modes and no
            // self-calibration.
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
