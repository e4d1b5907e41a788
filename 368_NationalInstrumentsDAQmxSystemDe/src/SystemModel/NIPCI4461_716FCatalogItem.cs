/*
 * A two-channel sound and vibration PCI device is defined here as an exported catalog item. Its
 * Build method creates a DSA PCI root module and sets properties on it through the builder.
 * Compared with the multifunction entries, it sets only analog input and output channels and front
 * panels. It adds no counters, digital lines, internal channels or accessory slots, but keeps the
 * same reset, self-test and self-calibration settings.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item class for National Instruments 4461-716F device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI4461_716FCatalogItem))]
    [WithHardwareIdentifierMetadata(NIVendor.NIVendorId, NIDevicesDeviceIds.NIPCI4461_716F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPCI4461_716FCatalogItem : ICatalogItemExport<DSAPCIModuleKind>
    {
        /// <summary>
        /// Gets the name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI4461_716F", Xmlns.DaqmxXmlns);

        /// <inheritdoc cref="ICatalogItemExport.Build(ICatalogItemBuilder)"/>
        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string equals the local name of Name, and every later SetValue
            // targets the module returned here.
            var modelModule = helper.CreateRoot(DSAPCIModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.SoundAndVibrationDevice, "NIPCI4461_716F");

            builder.SetValue(modelModule, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.AnalogInput,
                    NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.AnalogOutput
                });
            builder.SetValue(modelModule, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1" });
            builder.SetValue(modelModule, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            // The reset and self-test masks go in as int casts of a single enum member each,
            // alongside the self-calibration flag.
            builder.SetValue(modelModule, DiscoverySymbols.SupportedResetModes, (int)ResetModesMask.RunSelfCalibration);
            builder.SetValue(modelModule, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModesMask.RunCalibrationSelfTest);
            builder.SetValue(modelModule, DiscoverySymbols.SupportsSelfCalibration, true);
        }
    }
}
