/*
 * Describes one multifunction PCI module to the catalog as fixed literal data. The class is
 * exported through composition attributes, and its single Build method fills in the entry when the
 * catalog hands it a builder. Build gets a module helper and creates a root of
 * MSeriesPCIModuleKind. It then stores each capability list against that root with
 * builder.SetValue, keyed by a symbol: soft front panels, analog and counter channels, digital
 * lines and ports, and power-up states. Reset, self-test and calibration settings and two
 * connector slots come last. Nothing is computed, and the root returned by CreateRoot is the only
 * state the later calls share.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The last of the three identifier numbers, 0x70aa, matches the suffix of the class name and
    /// of the string given to CreateRoot. The automatic detection setting, the LicenseIdentifier
    /// metadata with its two GUID strings and the Abstract catalog export are attributes on the
    /// type. Build reads none of them, so editing them leaves the built entry's values unchanged.
    /// </summary>
    [WithHardwareIdentifierMetadata(1,4243,0x70aa)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof (NIPCI6229_70AACatalogItem), AccessModifier=CatalogAccessModifier.Abstract)]
    public class NIPCI6229_70AACatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>, ICatalogItemExport
    {
        // Qualified catalog name whose local part is the same literal Build passes to CreateRoot.
        // Renaming the class means changing both strings together, since Build never reads this
        // field.
        public static readonly XName Name = XName.Get("NIPCI6229_70AA", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Takes no input besides the builder and uses only literals. The one ordering rule is that
        // the root must be created before any SetValue or AddAccessorySlot call that targets it.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched once and used twice: to create the root here and to add the
            // two connector slots at the end.
            var builderHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the entry under MSeriesPCIModuleKind with the localized multifunction I/O
            // display string and the identifier string. The returned root is the target of every
            // call below.
            var root = builderHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6229_70AA");

            // Seven entries naming soft front panel types for analog input and output, counter
            // input and output, and digital input and output.
            IEnumerable<string> values = new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            };

            // This list is stored as IEnumerable<string>, whereas every channel, line and port
            // list below is stored as IReadOnlyList<string>. The generic argument of each SetValue
            // call fixes the stored type.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, values);
            // 32 analog input channels, ai0 to ai31, in ordinal string order rather than numeric
            // order. So ai10 to ai19 follow ai1, and ai2 comes after ai19.
            IReadOnlyList<string> value = new string[]
            {
                "ai0",
                "ai1",
                "ai10",
                "ai11",
                "ai12",
                "ai13",
                "ai14",
                "ai15",
                "ai16",
                "ai17",
                "ai18",
                "ai19",
                "ai2",
                "ai20",
                "ai21",
                "ai22",
                "ai23",
                "ai24",
                "ai25",
                "ai26",
                "ai27",
                "ai28",
                "ai29",
                "ai3",
                "ai30",
                "ai31",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9"
            };
            // A string array already implements IReadOnlyList<string>, so it is passed straight to
            // SetValue with no wrapper.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, value);
            // 17 internal analog input names. Each joins two terminal names with _vs_, for example
            // _ao0_vs_aognd.
            IReadOnlyList<string> value2 = new string[]
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_ao0_vs_aognd",
                "_ao1_vs_aognd",
                "_ao2_vs_aognd",
                "_ao3_vs_aognd",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            };
            // Kept under AIInternalChannels, a separate symbol from AIChannels, so these names are
            // not counted among the 32 channels above.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, value2);
            // Four analog output channels, ao0 to ao3, stored under AOChannels.
            IReadOnlyList<string> value3 = new string[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, value3);
            // Counter input uses ctr0 and ctr1. The counter output list below repeats both and
            // adds freqout, so each counter name appears under both CIChannels and COChannels.
            IReadOnlyList<string> value4 = new string[]
            {
                "ctr0",
                "ctr1"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, value4);
            // Three counter output names: the two counters plus freqout.
            IReadOnlyList<string> value5 = new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, value5);
            // 48 digital input lines: 32 on port0 and 8 each on port1 and port2. Port0 is in
            // ordinal string order (line0, line1, line10 … line19, line2 …). Port1 and port2 have
            // only single-digit indexes, so their order is also numeric.
            IReadOnlyList<string> value6 = new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line2",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line3",
                "port0/line30",
                "port0/line31",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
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
                "port2/line7"
            };
            // The lines go under DILines; the port names that group them are set separately under
            // DIPorts.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, value6);
            // One port name for each port prefix used in the line list: port0, port1 and port2.
            IReadOnlyList<string> value7 = new string[]
            {
                "port0",
                "port1",
                "port2"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, value7);
            // Identical to the input line list entry for entry, so every digital line on this
            // module is listed both as an input and as an output.
            IReadOnlyList<string> value8 = new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line2",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line3",
                "port0/line30",
                "port0/line31",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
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
                "port2/line7"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, value8);
            // DOPorts repeats the same three names as DIPorts.
            IReadOnlyList<string> value9 = new string[]
            {
                "port0",
                "port1",
                "port2"
            };
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, value9);
            // The same 48 lines as DOLines, but port0 runs in numeric order here. Indexes 2 to 31
            // therefore differ between the two lists: index 2 is port0/line10 in DOLines but
            // port0/line2 here. From index 32 (port1/line0) on, the two lists agree again.
            IReadOnlyList<string> value10 = new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line30",
                "port0/line31",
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
                "port2/line7"
            };
            // Stores the line names that the power-up state list just below is set against.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, value10);
            // 48 entries, the same count as DigitalPowerUpStateLines, so the two lists pair one to
            // one; every entry is Tristate.
            IReadOnlyList<DigitalPowerUpStatesEnum> value11 = new DigitalPowerUpStatesEnum[]
            {
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate
            };
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, value11);
            // Set to true alongside the two power-up lists stored above.
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test values are both the integer 1, as in the two digital I/O
            // items.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is marked as supported here, while the two digital I/O items set it
            // to false.
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // First connector slot, named Connector0, with numeric argument 0, a list of five
            // accessory names and a localized label.
            builderHelper.AddAccessorySlot(
                root,
                "Connector0",
                0,
                new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"},
                LocalizedStrings.Connector0);

            // The second slot passes the identical five-name list. Only the name, the number (1)
            // and the label differ from the first, so editing the accessory list means editing it
            // in both calls.
            builderHelper.AddAccessorySlot(
                root,
                "Connector1",
                1,
                new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"},
                LocalizedStrings.Connector1);
        }
    }
}
