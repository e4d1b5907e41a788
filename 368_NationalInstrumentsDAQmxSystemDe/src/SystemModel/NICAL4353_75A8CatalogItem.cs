/*
 * Describes one accessory for the system-model catalog. The attributes export it with a hardware
 * identifier, automatic detection and an accessory description. Build creates the root element,
 * then writes 0 for the reset and self-test modes and false for self-calibration.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// PXIe SC 32-chan thermocouple calibration
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NICAL4353_75A8CatalogItem),
                         AccessModifier = CatalogAccessModifier.PlugInOnly)]
    [WithHardwareIdentifierMetadata(0x0D, 0x1093, 0x75A8)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithAccessoryMetadata("PXIe SC 32-chan thermocouple calibration")]
    public class NICAL4353_75A8CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <include file='..\..\..\..\..\..\build\NationalInstruments.DAQmx.SystemDesigner.Plugin\SystemModel\BuildSetDocs.xml' path='docs/member[@name="M:ICatalogItemExport.Build"]/*' />
        public void Build(ICatalogItemBuilder builder)
        {
            // An accessory uses the accessory helper rather than the device helper, and needs it
            // only to create the root.
            var accessoryHighLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The third argument is the local part of Name, NICAL4353_75A8, so renaming Name also
            // renames this root.
            var root = accessoryHighLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, NICAL4353_75A8CatalogItem.Name.LocalName);
            // Each of these values is written onto the root returned above, so these calls must
            // follow CreateRoot; the explicit int casts keep the mode values typed as int.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly XName Name = XName.Get("NICAL4353_75A8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
