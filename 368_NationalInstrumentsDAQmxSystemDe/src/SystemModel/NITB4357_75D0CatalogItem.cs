/*
 * Describes one accessory for the system-model catalog, exported through attributes that carry its
 * hardware identifier, automatic detection and accessory description. Build makes the root element
 * and records 0 for both reset and self-test modes and false for self-calibration.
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
    /// PXIe SC 20-chan RTD
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB4357_75D0CatalogItem),
                         AccessModifier = CatalogAccessModifier.PlugInOnly)]
    [WithHardwareIdentifierMetadata(0x0D, 0x1093, 0x75D0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithAccessoryMetadata("PXIe SC 20-chan RTD")]
    public class NITB4357_75D0CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <include file='..\..\..\..\..\..\build\NationalInstruments.DAQmx.SystemDesigner.Plugin\SystemModel\BuildSetDocs.xml' path='docs/member[@name="M:ICatalogItemExport.Build"]/*' />
        public void Build(ICatalogItemBuilder builder)
        {
            // Only the accessory helper is needed, and only to create the root; nothing is
            // attached afterward.
            var accessoryHighLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The root is created under the accessory kind with a localized label and the local
            // part of Name, NITB4357_75D0.
            var root = accessoryHighLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, NITB4357_75D0CatalogItem.Name.LocalName);
            // These SetValue calls all target the new root, so they depend on CreateRoot having
            // run first; the int casts make the value type explicit.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0);
            // Self-calibration is set false, the same as in the other accessory items.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly XName Name = XName.Get("NITB4357_75D0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
