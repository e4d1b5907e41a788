/*
 * Describes one PCIe analog output device to the system model when the catalog calls Build. Build
 * creates a root process under the AO series PCIe module kind, then sets its soft front panels,
 * internal analog input channels, 32 analog outputs, four counters, 10 digital lines on two ports
 * with their power-up states, and maintenance capabilities. Unlike a multifunction item it sets no
 * user analog input channels and lists no analog input front panel. It finishes by adding one
 * connector slot through the cast helper.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the <see cref="ICatalogItem"/> for the NIPCIe6738_7988C4C4 PCIe device.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6738_7988C4C4CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 2039006404)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPCIe6738_7988C4C4CatalogItem : ICatalogItemExport<AOSeriesPCIeModuleKind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6738_7988C4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the model according to the given builder.
        /// </summary>
        /// <param name="builder">The builder used to build the system model.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper fetched here creates the root and, once cast, adds the accessory slot at
            // the end.
            IModuleHighLevelHelper rootModuleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later SetValue writes to this process, so it comes first; the label is the
            // analog output device string, and the third argument matches the local name of Name.
            IProcess process = rootModuleHighLevelHelper.CreateRoot(AOSeriesPCIeModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCIe6738_7988C4C4", null, 1);

            // Set support for new SFPs
            builder.SetValue(process, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                            "NationalInstruments.InstrumentFramework.AnalogOutput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
            "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            // Only internal analog input channels are set, seven entries, and no AIChannels list
            // is written for this device.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_aignd_vs_aignd",
            "_aignd_vs_calSrcHi",
            "_ao0_vs_calSrcHi",
            "_boardTempSensor_vs_aignd",
            "_calSrcHi_vs_aignd",
            "_calref_vs_aignd",
            "_calref_vs_calSrcHi",
            });

            // 32 channels, ao0 to ao31, listed in string order rather than numeric order: ao1 is
            // followed by ao10 to ao19, then ao2.
            builder.SetValue(process, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
 "ao1",
 "ao10",
 "ao11",
 "ao12",
 "ao13",
 "ao14",
 "ao15",
 "ao16",
 "ao17",
 "ao18",
 "ao19",
 "ao2",
 "ao20",
 "ao21",
 "ao22",
 "ao23",
 "ao24",
 "ao25",
 "ao26",
 "ao27",
 "ao28",
 "ao29",
 "ao3",
 "ao30",
 "ao31",
 "ao4",
 "ao5",
 "ao6",
 "ao7",
 "ao8",
 "ao9",
            });
            // Four counter input channels, ctr0 to ctr3.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
 "ctr1",
 "ctr2",
 "ctr3",
            });
            // Counter output has the same four counters and no freqout entry.
            builder.SetValue(process, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
 "ctr1",
 "ctr2",
 "ctr3",
            });
            // The ports differ in width: port0 has two lines and port1 has eight, giving 10 names.
            builder.SetValue(process, DAQmxSymbols.DILines, new[]
            {
                "port0/line0",
            "port0/line1",
            "port1/line0",
            "port1/line1",
            "port1/line2",
            "port1/line3",
            "port1/line4",
            "port1/line5",
            "port1/line6",
            "port1/line7",
            });
            builder.SetValue(process, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
            "port1",
            });
            // The same 10 names as the input lines, in the same order.
            builder.SetValue(process, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0",
            "port0/line1",
            "port1/line0",
            "port1/line1",
            "port1/line2",
            "port1/line3",
            "port1/line4",
            "port1/line5",
            "port1/line6",
            "port1/line7",
            });
            builder.SetValue(process, DAQmxSymbols.DOPorts, new[]
            { "port0", "port1"});
            // The same 10 line names in the same order, naming the lines whose power-up state
            // follows.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            { "port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // Ten Tristate values, one per line above; both arrays have to change together.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes take the literal 1, and the next line marks
            // self-calibration supported.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Throws InvalidCastException if the module helper does not also implement the
            // accessory connector interface.
            IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)rootModuleHighLevelHelper;
            // One slot, Connector0, accepting only the 68-Pin TB accessory.
            accessoryConnectorHelper.AddAccessorySlot(process, "Connector0", 0, new[] { "68-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
