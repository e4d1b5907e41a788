/*
 * Describes one M Series PCI multifunction I/O device to the system catalog. The class attributes
 * export it publicly, gate it by two license identifiers, give its hardware identifier values and
 * mark it as found through the driver. Build creates the root process through the module helper
 * and stores values on it with SetValue: soft front panels, named analog, counter and digital
 * channels, digital power-up defaults and discovery values. It then adds one accessory slot.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Unlike the accessory item, detection here is Driver rather than None, and no accessory
    /// metadata is attached.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6233_7209CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithHardwareIdentifierMetadata(1, 4243, 29193)]
    [WithHardwareDetectionMetadata(HardwareDetection.Driver)]
    public class NIPCI6233_7209CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is used twice: to create the root and, at
            // the end, to add the accessory slot.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every SetValue below targets the process returned here, so this call has to come
            // first.
            IProcess mseriesmodule = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6233_7209", null, 1);
            builder.SetValue<IEnumerable<string>>(mseriesmodule, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput", 
                "NationalInstruments.InstrumentFramework.AnalogOutput", 
                "NationalInstruments.InstrumentFramework.CounterInput", 
                "NationalInstruments.InstrumentFramework.CounterInput", 
                "NationalInstruments.InstrumentFramework.CounterOutput", 
                "NationalInstruments.InstrumentFramework.DigitalInput", 
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            }
            );
            // Sixteen channels, ai0 to ai15, listed in string order, so ai10 to ai15 sit between
            // ai1 and ai2.
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.AIChannels, new string[]
            {
                "ai0", 
                "ai1", 
                "ai10", 
                "ai11", 
                "ai12", 
                "ai13", 
                "ai14", 
                "ai15", 
                "ai2", 
                "ai3", 
                "ai4", 
                "ai5", 
                "ai6", 
                "ai7", 
                "ai8", 
                "ai9"
            }
            );
            // Internal names all begin with an underscore and are stored under their own symbol,
            // apart from the sixteen user channels above.
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.AIInternalChannels, new string[]
            {
                "_ai0_vs_calSrcHi", 
                "_ai8_vs_calSrcHi", 
                "_aignd_vs_aignd", 
                "_aignd_vs_aisense", 
                "_aignd_vs_aisense2", 
                "_aignd_vs_calSrcHi", 
                "_ao0_vs_aognd", 
                "_ao1_vs_aognd", 
                "_boardTempSensor_vs_aignd", 
                "_calSrcHi_vs_aignd", 
                "_calSrcHi_vs_calSrcHi", 
                "_calSrcLo_vs_aignd", 
                "_calSrcMid_vs_aignd", 
                "_calref_vs_aignd", 
                "_calref_vs_calSrcHi"
            }
            );
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0", 
                "ao1"
            }
            );
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0", 
                "ctr1"
            }
            );
            // ctr0 and ctr1 appear in both the counter input and counter output lists, and the
            // output list adds freqout.
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0", 
                "ctr1", 
                "freqout"
            }
            );
            // Digital input uses six lines on port0 and digital output four lines on port1, and
            // each port is named once in its own ports list.
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0", 
                "port0/line1", 
                "port0/line2", 
                "port0/line3", 
                "port0/line4", 
                "port0/line5"
            }
            );
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.DIPorts, new string[]
            {
                "port0"
            }
            );
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.DOLines, new string[]
            {
                "port1/line0", 
                "port1/line1", 
                "port1/line2", 
                "port1/line3"
            }
            );
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.DOPorts, new string[]
            {
                "port1"
            }
            );
            // The power-up lines repeat the four port1 output lines, and the next list gives one
            // state per line, all Low, so both lists hold four entries.
            builder.SetValue<IReadOnlyList<string>>(mseriesmodule, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {
                "port1/line0", 
                "port1/line1", 
                "port1/line2", 
                "port1/line3"
            }
            );
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(mseriesmodule, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low, 
                DigitalPowerUpStatesEnum.Low
            }
            );
            // Power-up state support is switched on to go with the two lists above.
            builder.SetValue<bool>(mseriesmodule, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are 1 and self-calibration true, where the accessory item
            // sets 0 and false.
            builder.SetValue<int>(mseriesmodule, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(mseriesmodule, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(mseriesmodule, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds slot Connector0 at index 0, which accepts only the "37-Pin TB" accessory string
            // and is labelled with the localized Connector0 text.
            highLevelHelper.AddAccessorySlot(mseriesmodule, "Connector0", 0, new string[]
            {
                "37-Pin TB"
            }
            , LocalizedStrings.Connector0);
        }

        // The XName joins the model string given to CreateRoot with the plugin's system model
        // namespace.
        public static readonly XName Name = XName.Get("NIPCI6233_7209", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
