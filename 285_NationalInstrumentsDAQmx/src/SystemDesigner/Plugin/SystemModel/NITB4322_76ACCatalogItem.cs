/*
 * Describes a DAQ accessory for a catalog. Attributes supply license, hardware identifier,
 * detection and accessory metadata, and Build creates the root through the accessory helper and
 * writes only discovery settings, with no channels, lines or connectors.
 */
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using System.Security.Permissions;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB4322_76ACCatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(13, 0x1093, 0x76AC)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithAccessoryMetadata(new string[] { "PXIe SC 8-chan analog output" })]
    public class NITB4322_76ACCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            var product = accessoryHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4322_76AC");

            // Reset and self-test modes are set to 0 here, where the device and module items use
            // 1.
            builder.SetValue(product, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(product, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(product, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        // The local part of this static name equals the string passed to CreateRoot above.
        public static readonly XName Name = XName.Get("NITB4322_76AC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
