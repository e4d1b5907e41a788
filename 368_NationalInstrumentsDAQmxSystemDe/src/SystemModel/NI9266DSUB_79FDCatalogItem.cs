/*
 * Describes a C Series current output module as a catalog entry. Build creates a module root at
 * the PreRelease development version, gives it eight analog output channels and capability
 * settings, and adds a "cSeries" slot connector keyed to the CompactDAQ definition. It then hands
 * the module to an FPGA helper as the last step.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// WithModuleMetadata names the same CompactDAQ definition and PreRelease version that Build
    /// passes to CreateRoot. The two places only agree while both are changed together.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string [] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9266DSUB_79FDCatalogItem))]
    [WithHardwareIdentifierMetadata(ProductIdentifiers.NI9266, 4243, 31229)]
    [WithHardwareDetectionMetadata(HardwareDetection.Partial)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), (double)CSeriesDevelopmentVersion.PreRelease, 0)]
    public class NI9266DSUB_79FDCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9266DSUB_79FD", NamespaceStrings.DAQmxPluginNamespace);

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The arguments after the identifier are null and the PreRelease version cast to
            // double.
            var module = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentOutputModule, "NI9266DSUB_79FD", null, (double)CSeriesDevelopmentVersion.PreRelease);

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { AnalogOutput.FullName });

            // There are eight channels, ao0 to ao7. All have one digit, so string order and
            // numeric order coincide.
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
                "ao4",
                "ao5",
                "ao6",
                "ao7",
            });

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)DeviceCapabilityModes.All);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)DeviceCapabilityModes.All);
            // Self-calibration is false here, unlike the USB device.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector is named "cSeries" and keyed by CompactDAQDefinitionCatalogItem.Name,
            // the same definition name the field device gives its slot connectors.
            moduleHighLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));

            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // This runs after the connector is added and receives the module, the string "NI_9266"
            // and the module's display string.
            fpgaHelper.ConditionalAddFpgaContent(module, "NI_9266", LocalizedStrings.CSeriesCurrentOutputModule);
        }
    }
}
