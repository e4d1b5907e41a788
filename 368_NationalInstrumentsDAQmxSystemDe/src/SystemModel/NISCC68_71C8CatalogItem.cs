/*
 * Builds the catalog description of the NISCC68_71C8 accessory. An accessory helper creates a root
 * of the DAQ accessory kind, and Build then writes onto it a CJC sensor that is present but
 * disabled, no reset or self-test mode, and no self-calibration.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for a NISCC68_71C8 accessory kind.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NISCC68_71C8CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [NationalInstruments.SystemModel.WithAccessoryMetadata(new[] { "68-Pin SC" })]
    [WithHardwareIdentifierMetadata(13, 0x1093, 0x71C8)]
    [WithHardwareDetectionMetadata(HardwareDetection.SystemSchemaData)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NISCC68_71C8CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Gets the name of the instrument model.
        /// </summary>
        public static readonly XName Name = XName.Get("NISCC68_71C8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Accessories use the accessory helper instead of the device helper, and no connector
            // is attached to them.
            var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

            // The root takes three positional arguments: the kind name, a localized category and
            // the local part of Name as the display name.
            var accessoryInstance = helper.CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                Name.LocalName);

            // Set CJC sensor
            builder.SetValue(accessoryInstance, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
            // The sensor is declared present (true) while the line above leaves it disabled
            // (false), so the two flags are set independently.
            builder.SetValue(accessoryInstance, DAQmxSymbols.AccessoryHasCJCSensor, true);

            // Set Supported Modes
            builder.SetValue(accessoryInstance, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
            // None is cast to int, in the same way as the reset mode on the line above.
            builder.SetValue(accessoryInstance, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
            // Self-calibration is a plain bool, false here as well.
            builder.SetValue(accessoryInstance, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
