/*
 * Describes one PCI card for the catalog. Build gets the module helper from the builder and
 * creates a root process of the DSA PCI module kind. It then stores on that root the soft front
 * panel identifiers, two analog input and two analog output channel names, a reset mode, a
 * self-test mode and a self-calibration flag. Every SetValue call depends on the root returned
 * first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog export, the two license identifiers, hardware matching by PCI/PXI bus type with two
    /// numeric values, and default detection are all declared as attributes rather than in code.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCI4461_716FCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 29039)]
    [WithHardwareDetectionMetadata(HardwareDetection.ByDefault)]
    public class NIPCI4461_716FCatalogItem : ICatalogItemExport<DSAPCIModuleKind>
    {
        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI4461_716F",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The third argument repeats the local part of Name, so renaming the item means
            // changing both strings.
            IProcess daqCardRoot = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DSAPCIModuleKind.Name, LocalizedStrings.SoundAndVibrationDevice, "NIPCI4461_716F");
            builder.SetValue(daqCardRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput"
            });
            builder.SetValue(daqCardRoot, DAQmxSymbols.AIChannels, new[]
            {
                "ai0", "ai1"
            });
            builder.SetValue(daqCardRoot, DAQmxSymbols.AOChannels, new[]
            {
                "ao0", "ao1"
            });
            // The enum values are cast to int here, so the stored reset and self-test modes are
            // plain integers.
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.SelfTest);
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportsSelfCalibration, true);
        }
    }
}
