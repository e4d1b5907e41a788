using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Resources = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using SystemModel = NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for DAQmx NIPCI6519_7128 digital I/O device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6519_7128CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x7128)]
    [WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unspecified)]
    public class NIPCI6519_7128CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Post an operation to ICatalogBuilder which will build the catalog item of DAQmx NIPCI6519_7128.
        /// </summary>
        /// <param name="builder"><see cref="ICatalogItemBuilder"/> instance to operate on.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Only the module helper is requested, since nothing here adds an accessory slot or a
            // module connector.
            var provider = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // "NIPCI6519_7128" matches the local part of Name, so the two strings must be kept the
            // same.
            var hardwareElement = provider.CreateRoot(DigitalIOPCIModuleKind.Name, Resources.LocalizedStrings.DigitalIODevice, "NIPCI6519_7128");
            // Two panels are listed, digital input and digital output, in line with the
            // digital-only channel lists.
            builder.SetValue(hardwareElement, SoftFrontPanelSymbols.SupportedSoftFrontPanels , new string[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // The sixteen input lines run port0/line0 to port0/line7, then port1/line0 to
            // port1/line7.
            builder.SetValue(hardwareElement, DAQmxSymbols.DILines , new []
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
                "port1/line7"
            });
            // The port list includes "port0_16" next to port0 and port1; the string is used as
            // written.
            builder.SetValue(hardwareElement, DAQmxSymbols.DIPorts , new []
            {
                "port0",
                "port0_16",
                "port1"
            });
            // The output lines are on port2 and port3 only, separate from the input ports.
            builder.SetValue(hardwareElement, DAQmxSymbols.DOLines , new []
            {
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
                "port3/line7"
            });
            // Output ports follow the same pattern as the input ports, with "port2_16" added to
            // port2 and port3.
            builder.SetValue(hardwareElement, DAQmxSymbols.DOPorts , new []
            {
                "port2",
                "port2_16",
                "port3"
            });
            // The power-up line list is the same as DOLines, entry for entry, so only outputs get
            // a power-up state and an output line added above must also be added here.
            builder.SetValue(hardwareElement, DAQmxSymbols.DigitalPowerUpStateLines , new []
            {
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
                "port3/line7"
            });
            // Paired by index with DigitalPowerUpStateLines; both arrays have 16 entries, so index
            // 15 sets port3/line7 to Low, and edits must keep length and order aligned.
            builder.SetValue(hardwareElement, DAQmxSymbols.DigitalPowerUpStates , new []
            {
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low,
                DigitalPowerUpStatesEnum.Low
            });
            // The flag is set to true, next to the two power-up lists it accompanies.
            builder.SetValue(hardwareElement, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test values are literals; self-calibration is set to false here.
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportedResetModes , 1);
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportedSelfTestModes , 1);
            builder.SetValue(hardwareElement, DiscoverySymbols.SupportsSelfCalibration , false);
        }

        /// <summary>
        /// Name of associated exported service
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6519_7128", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
