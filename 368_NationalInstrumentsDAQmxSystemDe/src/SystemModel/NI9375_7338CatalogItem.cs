/*
 * Describes a C Series digital module for CompactDAQ to the system model catalog. The class is
 * exported with license, module and hardware metadata, and Build fills the builder's definition.
 * Build creates the module root through the module helper and sets soft front panel and digital
 * line and port values on it, with input on port0 and output on port1. It adds reset and self-test
 * settings and turns off self-calibration. Build then adds a cSeries slot connector tied to the
 * CompactDAQ definition type, and finally passes the module root to a C Series FPGA helper.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    /// <summary>A catalog item representing the NI 9375 C Series Digital module.</summary>
    /// <remarks>
    /// This catalog item is visible in the Toolbox in the System Editor and is used to populate the Processes
    /// shown in the System Definition.
    /// </remarks>
    [ExportItemToCatalog(typeof(NI9375_7338CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 0x7338)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    public class NI9375_7338CatalogItem : ICatalogItemExport<CompactDAQModuleKind> {
        
        /// <summary>The name of this item.</summary>
        public static readonly XName Name = XName.Get("NI9375_7338", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder) {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root is typed as a CompactDAQ module, and its identifier string matches the
            // local part of the static Name.
            var moduleSd = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9375_7338");
            builder.SetValue(moduleSd, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
            });


            // Input uses only port0, with its sixteen lines listed in string-sort order.
            builder.SetValue(moduleSd, DAQmxSymbols.DILines,
                new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2",
                    "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9" });
            builder.SetValue(moduleSd, DAQmxSymbols.DIPorts,
                new string[] { "port0" });
            // Output lines are all on port1, so input and output lines on this module never share
            // a port.
            builder.SetValue(moduleSd, DAQmxSymbols.DOLines,
                new string[] { "port1/line0", "port1/line1", "port1/line10", "port1/line11", "port1/line12", "port1/line13", "port1/line14", "port1/line15", "port1/line2",
                    "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port1/line8", "port1/line9" });
            builder.SetValue(moduleSd, DAQmxSymbols.DOPorts,
                new string[] { "port1" });
            builder.SetValue(moduleSd, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(moduleSd, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is set to false for this module, while reset and self-test modes
            // are still set above.
            builder.SetValue(moduleSd, DiscoverySymbols.SupportsSelfCalibration, false);

            // The slot connector is named "cSeries" and names the CompactDAQ definition type.
            moduleHelper.AddModuleConnector(moduleSd, new SlotConnectorInfo(
                "cSeries",
                "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // The FPGA helper wraps the same builder and runs last, taking the module root created
            // above together with the "NI_9375" identifier and the localized module label.
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            fpgaHelper.ConditionalAddFpgaContent(moduleSd, "NI_9375", LocalizedStrings.CSeriesDigitalModule);
        }
    }
}
