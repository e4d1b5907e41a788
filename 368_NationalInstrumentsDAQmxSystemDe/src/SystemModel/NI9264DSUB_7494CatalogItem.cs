/*
 * Describes a C Series voltage-output module to the catalog. Build creates a root module node and
 * sets its soft front panel, analog output channels and discovery flags on that node. It then adds
 * a slot connector carrying the CompactDAQDefinition name, the name the chassis items give their
 * slot connectors. Last, it passes the module to CSeriesFpgaSdHelper for conditional FPGA content.
 * The module metadata attribute ties this item to CompactDAQDefinitionCatalogItem.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The export attribute gives no access modifier, and the license metadata lists two
    /// identifiers rather than one.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9264DSUB_7494CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 0x7494)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9264DSUB_7494CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9264DSUB_7494", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Adds catalog entries for the NI9264DSUB_7494 device.
        /// </summary>
        /// <param name="builder">Received from SystemModel catalog builder chain.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // add top level (root) module
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The node returned here is the target of every later SetValue call, of the connector
            // call and of the FPGA helper call. The named argument is passed through as given.
            var module = moduleHelper.CreateRoot(
                CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesVoltageOutputModule,
                Name.LocalName,
                defaultCSeriesConnectorBehavior:1);

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
                        {
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    });

            // Sixteen channels, ao0 to ao15, in text order, so ao10 through ao15 come right after
            // ao1 and before ao2.
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[] {
                "ao0",
                "ao1",
                "ao10",
                "ao11",
                "ao12",
                "ao13",
                "ao14",
                "ao15",
                "ao2",
                "ao3",
                "ao4",
                "ao5",
                "ao6",
                "ao7",
                "ao8",
                "ao9"
            });
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Unlike the USB multifunction device, this module sets self-calibration support to
            // false.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector is named cSeries and carries the CompactDAQDefinition name, the same
            // name each chassis item puts on its Slot1Connector through Slot8Connector entries.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));

            // Add FPGA TargetClass
            CSeriesFpgaSdHelper sdHelper = new CSeriesFpgaSdHelper(builder);
            // This call runs after the module is fully described. The helper's own check decides
            // whether FPGA content is added, using NI_9264 and the same display string given to
            // the root.
            sdHelper.ConditionalAddFpgaContent(module, "NI_9264", LocalizedStrings.CSeriesVoltageOutputModule);
        }
    }
}
