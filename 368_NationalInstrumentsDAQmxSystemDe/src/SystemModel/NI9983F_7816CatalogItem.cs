/*
 * Registers one DAQ accessory in the catalog. The class attributes carry its hardware identifier,
 * Posted detection, license and accessory description, and Build fills in its properties. Build
 * gets the accessory helper, creates the root element and then sets three discovery properties on
 * it. Unlike the module items, it adds no channels, connectors or FPGA content.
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
    /// Implements the catalog item for the NI9983F_7816.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9983F_7816CatalogItem))]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(0x_0000_000D, 0x_0000_1093, 0x_0000_7816)]
    [WithHardwareDetectionMetadata(HardwareDetection.Posted)]
    [WithAccessoryMetadata("Front-mount Dsub 20mA Current")]
    public class NI9983F_7816CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name for the NI9983F_7816.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9983F_7816", SystemModelSymbols.Namespace.NamespaceName);

        /// <summary>
        /// Builds the NI9983F_7816 module.
        /// </summary>
        /// <param name="builder">The builder to build the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The third argument repeats the local name of Name, "NI9983F_7816", so keep both
            // literals equal when renaming the item.
            var accessory = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9983F_7816");
            
            // Reset and self-test are both marked NotSupported and stored as int values rather
            // than as the enum types.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)HardwareResetModes.NotSupported);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)HardwareSelfTestModes.NotSupported);
            // Self-calibration is set false here, just as in the module items.
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
