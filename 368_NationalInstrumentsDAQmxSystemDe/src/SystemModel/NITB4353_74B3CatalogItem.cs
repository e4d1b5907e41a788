/*
 * Registers a thermocouple accessory in the catalog. Build creates a DAQ accessory root and stores
 * only its reset, self-test and self-calibration values on it, with no channels, connectors or
 * slots.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using static NationalInstruments.SystemManagement.DiscoverySymbols;

    [ExportItemToCatalog(typeof(NITB4353_74B3CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 29875)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("PXIe SC 32-chan thermocouple")]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NITB4353_74B3CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        public static readonly XName Name = XName.Get("NITB4353_74B3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

            // The identifier "NITB4353_74B3" matches the local name in Name, so the two must be
            // renamed together.
            var accessory = helper.CreateRoot(DAQAccessoryKind.Name, Resources.LocalizedStrings.DAQAccessory, "NITB4353_74B3", null);

            // Both reset and self-test hold the Reserved enum value as an int, and
            // self-calibration is false.
            builder.SetValue(accessory, SupportedResetModes, (int)ResetMode.Reserved);
            builder.SetValue(accessory, SupportedSelfTestModes, (int)SelfTestMode.Reserved);
            builder.SetValue(accessory, SupportsSelfCalibration, false);
        }
    }
}
