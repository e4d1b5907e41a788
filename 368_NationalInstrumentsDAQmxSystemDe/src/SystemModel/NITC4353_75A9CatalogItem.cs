/*
 * Describes one accessory for the system-model catalog; its attributes supply the hardware
 * identifier, automatic detection and accessory description. When called, Build creates the root
 * element and sets the reset and self-test modes to 0 and self-calibration to false.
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
    /// PXIe SC 32-chan thermocouple
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITC4353_75A9CatalogItem),
                         AccessModifier = CatalogAccessModifier.PlugInOnly)]
    [WithHardwareIdentifierMetadata(0x0D, 0x1093, 0x75A9)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithAccessoryMetadata("PXIe SC 32-chan thermocouple")]
    public class NITC4353_75A9CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <include file='..\..\..\..\..\..\build\NationalInstruments.DAQmx.SystemDesigner.Plugin\SystemModel\BuildSetDocs.xml' path='docs/member[@name="M:ICatalogItemExport.Build"]/*' />
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper is fetched from the builder and used once, to create the root
            // element.
            var accessoryHighLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The name passed here is the local part of Name, NITC4353_75A9, which ties the root's
            // name to that field.
            var root = accessoryHighLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, NITC4353_75A9CatalogItem.Name.LocalName);
            // Each value is written onto the root just created; the int casts keep both mode
            // values typed as int.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0);
            // Self-calibration is set false, as for the other accessory items.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly XName Name = XName.Get("NITC4353_75A9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
