/*
 * Registers a PCI M Series multifunction I/O module, NIPCI6251_70B8, as an item in the system
 * model catalog. The class attributes supply the catalog export and the metadata, and Build fills
 * in the device description. Build first gets a module helper from the builder and uses it to
 * create the root process. Every SetValue call then attaches a fixed list or flag to that process,
 * so CreateRoot has to run before any of them. A single accessory connector is added last.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    /// <summary>
    /// Hardware detection is set to None, and the identifier numbers are given as metadata only.
    /// PartMetadata from System.ComponentModel.Composition puts two GUID strings under the
    /// "LicenseIdentifier" key, and ExportItemToCatalog names this class as the exported item.
    /// </summary>
    [WithHardwareDetectionMetadata(HardwareDetection.None), PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"}), ExportItemToCatalog(typeof (NIPCI6251_70B8CatalogItem)), WithHardwareIdentifierMetadata(1, 4243, 28856)]
    public class NIPCI6251_70B8CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind> {
        // Qualified XML name for the item; its local part is the same string that Build passes to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NIPCI6251_70B8", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        // Describes the device in full through the builder; no value depends on detected hardware.
        public void Build(ICatalogItemBuilder builder) {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The returned process is the target of every later call in this method. A null
            // HardwareIdentifier is passed even though the class attribute carries identifier
            // numbers.
            IProcess process = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, @"NIPCI6251_70B8", (HardwareIdentifier) null, 1);
            // The list includes the AnalogOutput panel, which goes with the ao0 and ao1 channels
            // set below.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>)new string[]{"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
            // There are 16 channels, ai0 through ai15, listed in string order rather than numeric
            // order. So ai10 comes straight after ai1, and ai2 comes after ai15.
            builder.SetValue(process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>)new string[]{@"ai0",@"ai1",@"ai10",@"ai11",@"ai12",@"ai13",@"ai14",@"ai15",@"ai2",@"ai3",@"ai4",@"ai5",@"ai6",@"ai7",@"ai8",@"ai9"});
            // Unlike the catalog item without AO channels, this internal list also has
            // _ao0_vs_aognd and _ao1_vs_aognd.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, (IReadOnlyList<string>)new string[]{@"_ai0_vs_calSrcHi",@"_ai8_vs_calSrcHi",@"_aignd_vs_aignd",@"_aignd_vs_aisense",@"_aignd_vs_aisense2",@"_aignd_vs_calSrcHi",@"_ao0_vs_aognd",@"_ao1_vs_aognd",@"_boardTempSensor_vs_aignd",@"_calSrcHi_vs_aignd",@"_calSrcHi_vs_calSrcHi",@"_calSrcLo_vs_aignd",@"_calSrcMid_vs_aignd",@"_calref_vs_aignd",@"_calref_vs_calSrcHi"});
            builder.SetValue(process, DAQmxSymbols.AOChannels, (IReadOnlyList<string>)new string[]{@"ao0",@"ao1"});
            builder.SetValue(process, DAQmxSymbols.CIChannels, (IReadOnlyList<string>)new string[]{@"ctr0",@"ctr1"});
            // Counter output adds freqout to the two counters, so freqout appears only as an
            // output channel.
            builder.SetValue(process, DAQmxSymbols.COChannels, (IReadOnlyList<string>)new string[]{@"ctr0",@"ctr1",@"freqout"});
            // There are 24 lines, eight on each of port0, port1 and port2. The DOLines and
            // DigitalPowerUpStateLines lists below repeat the same names in the same order.
            builder.SetValue(process, DAQmxSymbols.DILines, (IReadOnlyList<string>)new string[]{@"port0/line0",@"port0/line1",@"port0/line2",@"port0/line3",@"port0/line4",@"port0/line5",@"port0/line6",@"port0/line7",@"port1/line0",@"port1/line1",@"port1/line2",@"port1/line3",@"port1/line4",@"port1/line5",@"port1/line6",@"port1/line7",@"port2/line0",@"port2/line1",@"port2/line2",@"port2/line3",@"port2/line4",@"port2/line5",@"port2/line6",@"port2/line7"});
            builder.SetValue(process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>)new string[]{@"port0",@"port1",@"port2"});
            builder.SetValue(process, DAQmxSymbols.DOLines, (IReadOnlyList<string>)new string[]{@"port0/line0",@"port0/line1",@"port0/line2",@"port0/line3",@"port0/line4",@"port0/line5",@"port0/line6",@"port0/line7",@"port1/line0",@"port1/line1",@"port1/line2",@"port1/line3",@"port1/line4",@"port1/line5",@"port1/line6",@"port1/line7",@"port2/line0",@"port2/line1",@"port2/line2",@"port2/line3",@"port2/line4",@"port2/line5",@"port2/line6",@"port2/line7"});
            builder.SetValue(process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>)new string[]{@"port0",@"port1",@"port2"});
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>)new string[]{@"port0/line0",@"port0/line1",@"port0/line2",@"port0/line3",@"port0/line4",@"port0/line5",@"port0/line6",@"port0/line7",@"port1/line0",@"port1/line1",@"port1/line2",@"port1/line3",@"port1/line4",@"port1/line5",@"port1/line6",@"port1/line7",@"port2/line0",@"port2/line1",@"port2/line2",@"port2/line3",@"port2/line4",@"port2/line5",@"port2/line6",@"port2/line7"});
            // Every entry is Tristate. The values are given as a list beside
            // DigitalPowerUpStateLines above.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>)new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            // Marks the power-up state lists above as a supported feature of the device.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds one accessory slot, Connector0 at index 0, that accepts any of the five listed
            // 68-pin accessory names. Its display label comes from LocalizedStrings.
            highLevelHelper.AddAccessorySlot(process, @"Connector0", 0, (IEnumerable<string>)new string[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector0);
        }
    }
}
