/*
 * Registers a PCI M Series multifunction I/O module, NIPCI6254_70B7, in the system model catalog,
 * following the same pattern as the NIPCI6251_70B8 item. Build gets the module helper and creates
 * the root process first, then attaches channel lists, digital lines, power-up states and
 * discovery flags to that process through SetValue. This device has no analog output, so it sets
 * no AOChannels value and lists no AnalogOutput panel. It has 32 analog inputs, 32 lines on port0
 * and two accessory connectors.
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
    /// The attributes are the same as on the 6251 item apart from the exported type and the last
    /// identifier number. Detection is None, and the same two license GUIDs are listed under
    /// "LicenseIdentifier".
    /// </summary>
    [WithHardwareDetectionMetadata(HardwareDetection.None), PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"}), ExportItemToCatalog(typeof (NIPCI6254_70B7CatalogItem)), WithHardwareIdentifierMetadata(1, 4243, 28855)]
    public class NIPCI6254_70B7CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind> {
        // Qualified XML name for the item; its local part is the same string that Build passes to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NIPCI6254_70B7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        // Describes the device entirely from constant data through the builder.
        public void Build(ICatalogItemBuilder builder) {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later call in this method targets the returned process. As in the other item,
            // the HardwareIdentifier argument is null.
            IProcess process = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, @"NIPCI6254_70B7", (HardwareIdentifier) null, 1);
            // The list has no AnalogOutput entry, which fits the absence of any AOChannels value
            // below.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, (IEnumerable<string>)new string[]{"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
            // There are 32 channels, ai0 through ai31, in string order. So ai1 is followed by ai10
            // to ai19, and ai2 is followed by ai20 to ai29.
            builder.SetValue(process, DAQmxSymbols.AIChannels, (IReadOnlyList<string>)new string[]{@"ai0",@"ai1",@"ai10",@"ai11",@"ai12",@"ai13",@"ai14",@"ai15",@"ai16",@"ai17",@"ai18",@"ai19",@"ai2",@"ai20",@"ai21",@"ai22",@"ai23",@"ai24",@"ai25",@"ai26",@"ai27",@"ai28",@"ai29",@"ai3",@"ai30",@"ai31",@"ai4",@"ai5",@"ai6",@"ai7",@"ai8",@"ai9"});
            // These are the same internal channels as on the 6251 item, minus the two
            // ao-versus-aognd pairs, since this device has no analog outputs.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, (IReadOnlyList<string>)new string[]{@"_ai0_vs_calSrcHi",@"_ai8_vs_calSrcHi",@"_aignd_vs_aignd",@"_aignd_vs_aisense",@"_aignd_vs_aisense2",@"_aignd_vs_calSrcHi",@"_boardTempSensor_vs_aignd",@"_calSrcHi_vs_aignd",@"_calSrcHi_vs_calSrcHi",@"_calSrcLo_vs_aignd",@"_calSrcMid_vs_aignd",@"_calref_vs_aignd",@"_calref_vs_calSrcHi"});
            builder.SetValue(process, DAQmxSymbols.CIChannels, (IReadOnlyList<string>)new string[]{@"ctr0",@"ctr1"});
            // Counter output adds freqout to ctr0 and ctr1, so freqout is an output-only channel.
            builder.SetValue(process, DAQmxSymbols.COChannels, (IReadOnlyList<string>)new string[]{@"ctr0",@"ctr1",@"freqout"});
            // There are 48 lines: port0 has 32, and port1 and port2 have eight each. Port0 is
            // listed in string order, for example line1, line10, …, line19, line2, line20. DOLines
            // repeats this exact list.
            builder.SetValue(process, DAQmxSymbols.DILines, (IReadOnlyList<string>)new string[]{@"port0/line0",@"port0/line1",@"port0/line10",@"port0/line11",@"port0/line12",@"port0/line13",@"port0/line14",@"port0/line15",@"port0/line16",@"port0/line17",@"port0/line18",@"port0/line19",@"port0/line2",@"port0/line20",@"port0/line21",@"port0/line22",@"port0/line23",@"port0/line24",@"port0/line25",@"port0/line26",@"port0/line27",@"port0/line28",@"port0/line29",@"port0/line3",@"port0/line30",@"port0/line31",@"port0/line4",@"port0/line5",@"port0/line6",@"port0/line7",@"port0/line8",@"port0/line9",@"port1/line0",@"port1/line1",@"port1/line2",@"port1/line3",@"port1/line4",@"port1/line5",@"port1/line6",@"port1/line7",@"port2/line0",@"port2/line1",@"port2/line2",@"port2/line3",@"port2/line4",@"port2/line5",@"port2/line6",@"port2/line7"});
            // Only three ports are listed, even though port0 carries four times as many lines as
            // the others.
            builder.SetValue(process, DAQmxSymbols.DIPorts, (IReadOnlyList<string>)new string[]{@"port0",@"port1",@"port2"});
            builder.SetValue(process, DAQmxSymbols.DOLines, (IReadOnlyList<string>)new string[]{@"port0/line0",@"port0/line1",@"port0/line10",@"port0/line11",@"port0/line12",@"port0/line13",@"port0/line14",@"port0/line15",@"port0/line16",@"port0/line17",@"port0/line18",@"port0/line19",@"port0/line2",@"port0/line20",@"port0/line21",@"port0/line22",@"port0/line23",@"port0/line24",@"port0/line25",@"port0/line26",@"port0/line27",@"port0/line28",@"port0/line29",@"port0/line3",@"port0/line30",@"port0/line31",@"port0/line4",@"port0/line5",@"port0/line6",@"port0/line7",@"port0/line8",@"port0/line9",@"port1/line0",@"port1/line1",@"port1/line2",@"port1/line3",@"port1/line4",@"port1/line5",@"port1/line6",@"port1/line7",@"port2/line0",@"port2/line1",@"port2/line2",@"port2/line3",@"port2/line4",@"port2/line5",@"port2/line6",@"port2/line7"});
            builder.SetValue(process, DAQmxSymbols.DOPorts, (IReadOnlyList<string>)new string[]{@"port0",@"port1",@"port2"});
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, (IReadOnlyList<string>)new string[]{@"port0/line0",@"port0/line1",@"port0/line2",@"port0/line3",@"port0/line4",@"port0/line5",@"port0/line6",@"port0/line7",@"port0/line8",@"port0/line9",@"port0/line10",@"port0/line11",@"port0/line12",@"port0/line13",@"port0/line14",@"port0/line15",@"port0/line16",@"port0/line17",@"port0/line18",@"port0/line19",@"port0/line20",@"port0/line21",@"port0/line22",@"port0/line23",@"port0/line24",@"port0/line25",@"port0/line26",@"port0/line27",@"port0/line28",@"port0/line29",@"port0/line30",@"port0/line31",@"port1/line0",@"port1/line1",@"port1/line2",@"port1/line3",@"port1/line4",@"port1/line5",@"port1/line6",@"port1/line7",@"port2/line0",@"port2/line1",@"port2/line2",@"port2/line3",@"port2/line4",@"port2/line5",@"port2/line6",@"port2/line7"});
            // Every entry is Tristate, so the order mismatch with DILines does not change any
            // stated value.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, (IReadOnlyList<DigitalPowerUpStatesEnum>)new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            // Marks the power-up state lists above as a supported feature of the device.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The discovery settings from here through self-calibration use the same values as the
            // 6251 item.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // This is the first of two accessory slots, Connector0 at index 0. It accepts the five
            // listed 68-pin accessory names.
            highLevelHelper.AddAccessorySlot(process, @"Connector0", 0, (IEnumerable<string>)new string[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector0);
            // The second slot, Connector1 at index 1, accepts the same five accessory names and
            // has its own localized label. Each slot has its own index, and the two must not share
            // one.
            highLevelHelper.AddAccessorySlot(process, @"Connector1", 1, (IEnumerable<string>)new string[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector1);
        }
    }
}
