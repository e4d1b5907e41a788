/*
 * Describes one accessory part for a catalog. The class attributes attach export, license,
 * hardware-detection and hardware-identifier metadata, and Build fills in the part's model node.
 * Build first asks the builder for its accessory helper to create the root node, then stores three
 * discovery values on that node. Each SetValue call takes the returned root as its target, so the
 * root must be created before any of them run.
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
	/// The NIBNC2110_4D8 Accessory Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModel)]
    [ExportItemToCatalog(typeof(NIBNC2110_4D8CatalogItem))]
    [WithAccessoryMetadata("Base 68-Pin BNC")]
    [WithHardwareIdentifierMetadata(13, 4243, 1240)]
    public class NIBNC2110_4D8CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIBNC2110_4D8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name passed here is the same text as the local name of the Name field. They
            // are two separate literals, so renaming the part means changing both to keep them
            // equal. No identifier is given, so null is passed.
            var modelRoot = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NIBNC2110_4D8",
                identifier: null);


            // The three values written below are 0 reset modes, 0 self-test modes and false for
            // self-calibration. Each call writes one symbol on the root node built above.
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
