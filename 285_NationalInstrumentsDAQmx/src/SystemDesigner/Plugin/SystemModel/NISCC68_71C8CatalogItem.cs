/*
 * Registers an accessory in the catalog and gives it CJC sensor settings and discovery values.
 * Build uses the accessory helper rather than the module helper. Its attributes declare the
 * "68-Pin SC" accessory type and use ServiceRequest detection instead of ServiceRequestOnly.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;

    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NISCC68_71C8CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithAccessoryMetadata(new string[] { "68-Pin SC" }), WithHardwareDetectionMetadata(HardwareDetection.ServiceRequest), WithHardwareIdentifierMetadata(13, 0x1093, 0x71c8)]
    public class NISCC68_71C8CatalogItem : ICatalogItemExport<DAQAccessoryKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("NISCC68_71C8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // This CreateRoot takes four arguments and has no trailing numeric argument, unlike
            // the module helper calls.
            IProcess process = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NISCC68_71C8", null);
            // The accessory reports that it has a CJC sensor but stores the sensor as not enabled.
            builder.SetValue<bool>(process, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
            builder.SetValue<bool>(process, DAQmxSymbols.AccessoryHasCJCSensor, true);
            // Reset and self-test modes are 0 here, against 1 on each of the four device items.
            builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
