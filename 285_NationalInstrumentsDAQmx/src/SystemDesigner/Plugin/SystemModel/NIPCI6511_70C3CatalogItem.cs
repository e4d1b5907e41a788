/*
 * Builds the catalog entry for a digital I/O PCI module of the DigitalIOPCIModuleKind kind. When
 * the catalog calls Build, it creates the module root through the high-level module helper. It
 * then sets the soft front panel list, 64 digital input lines, the port names, and the reset,
 * self-test and self-calibration settings. It sets no digital output, analog or counter values and
 * adds no accessory slot.
 */
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license identifiers and the hardware values here are fixed attribute data for the
    /// catalog loader and are not used inside Build.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(NIPCI6511_70C3CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70C3)]
    [WithHardwareDetectionMetadata(HardwareDetection.Planned)]
    public class NIPCI6511_70C3CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI6511_70C3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is needed only for CreateRoot, so its result is used directly and not
            // stored in a local.
            var moduleProcess = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(
                                                                                               DigitalIOPCIModuleKind.Name,
                                                                                               LocalizedStrings.DigitalIODevice,
                                                                                               "NIPCI6511_70C3");

            // Only the DigitalInput panel is listed, in line with the module having input lines
            // but no DOLines value.
            builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput"
                });
            // The list holds eight lines for each of port0 through port7, 64 in all, each named
            // port/line.
            builder.SetValue(moduleProcess, DAQmxSymbols.DILines, new string[]
            {
"port0/line0",
"port0/line1",
"port0/line2",
"port0/line3",
"port0/line4",
"port0/line5",
"port0/line6",
"port0/line7",
"port1/line0",
"port1/line1",
"port1/line2",
"port1/line3",
"port1/line4",
"port1/line5",
"port1/line6",
"port1/line7",
"port2/line0",
"port2/line1",
"port2/line2",
"port2/line3",
"port2/line4",
"port2/line5",
"port2/line6",
"port2/line7",
"port3/line0",
"port3/line1",
"port3/line2",
"port3/line3",
"port3/line4",
"port3/line5",
"port3/line6",
"port3/line7",
"port4/line0",
"port4/line1",
"port4/line2",
"port4/line3",
"port4/line4",
"port4/line5",
"port4/line6",
"port4/line7",
"port5/line0",
"port5/line1",
"port5/line2",
"port5/line3",
"port5/line4",
"port5/line5",
"port5/line6",
"port5/line7",
"port6/line0",
"port6/line1",
"port6/line2",
"port6/line3",
"port6/line4",
"port6/line5",
"port6/line6",
"port6/line7",
"port7/line0",
"port7/line1",
"port7/line2",
"port7/line3",
"port7/line4",
"port7/line5",
"port7/line6",
"port7/line7"
            });
            // There are ten port names: the eight ports used in the line list, plus port0_32 and
            // port4_32, which have no line entries of their own.
            builder.SetValue(moduleProcess, DAQmxSymbols.DIPorts, new string[]
                             {
"port0",
"port0_32",
"port1",
"port2",
"port3",
"port4",
"port4_32",
"port5",
"port6",
"port7",
                             });
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ClearSoftwareSettings);

            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);

            // Self-calibration is reported as unsupported for this module, while the other two
            // entries set true.
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
