/*
 * Registers one DAQ accessory in the catalog. The class attributes carry its hardware identifier,
 * detection set to None, license and accessory description, and Build fills in its properties.
 * Build gets the accessory helper, creates the root element and then sets three discovery
 * properties on it. Unlike the module items, it adds no channels, connectors or FPGA content.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Implements the catalog item for the NIRM4304_780A.
    /// </summary>
    [ExportItemToCatalog(typeof(NIRM4304_780ACatalogItem))]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(0x_0000_000D, 0x_0000_1093, 0x_0000_780A)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithAccessoryMetadata("PXIe SC 32-chan filtered AI 42V")]
    public class NIRM4304_780ACatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name for the NIRM4304_780A.
        /// </summary>
        public static readonly XName Name = XName.Get("NIRM4304_780A", SystemModelSymbols.Namespace.NamespaceName);

        /// <summary>
        /// Builds the NIRM4304_780A module.
        /// </summary>
        /// <param name="builder">The builder to build the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The third argument repeats the local name of Name, "NIRM4304_780A", so keep both
            // literals equal when renaming the item.
            var accessory = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM4304_780A");
            
            // Reset and self-test are both marked NotSupported and stored as int values rather
            // than as the enum types.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.NotSupported);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.NotSupported);
            // Self-calibration is set false here, just as in the module items.
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
