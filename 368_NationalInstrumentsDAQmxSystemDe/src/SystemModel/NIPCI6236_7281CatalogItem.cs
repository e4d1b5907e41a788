/*
 * Registers a catalog item for a PCI multifunction device under the M-series PCI module kind.
 * Build takes the module helper from the builder and creates the root node. It then sets on that
 * node the soft front panels, the analog, counter and digital resource names, digital power-up
 * defaults and discovery flags. Last, it adds one accessory slot. Unlike the PXI items, no module
 * connector is added, and the class carries no WithModuleMetadata attribute.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6236_7281CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29313)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDetected)]
    public class NIPCI6236_7281CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI6236_7281", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var process = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6236_7281");

            builder.SetValue(process,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            builder.SetValue(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3" });

            // These internal channel names come beside the four user channels. They include ao0 to
            // ao3 against aognd, matching the four AO channels set next.
            builder.SetValue(process,
                DAQmxSymbols.AIInternalChannels,
                new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });

            builder.SetValue(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1", "ao2", "ao3" });

            builder.SetValue(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });

            // Counter output lists freqout in addition to the two counters that are also used for
            // input.
            builder.SetValue(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });

            // Digital input and output sit on separate ports: six input lines on port0 and four
            // output lines on port1.
            builder.SetValue(process, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });

            builder.SetValue(process, DAQmxSymbols.DIPorts, new [] { "port0" });

            builder.SetValue(process, DAQmxSymbols.DOLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });

            builder.SetValue(process, DAQmxSymbols.DOPorts, new [] { "port1" });

            // These are the same four port1 output lines set above, and the next array holds one
            // state for each of them, all tristate.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });

            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });

            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);

            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);

            // Self-calibration is reported as supported, while reset and self-test modes are each
            // set to 1.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // One accessory slot, named Connector0 at index 0, accepts only the 37-Pin TB
            // accessory type.
            highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new [] { "37-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
