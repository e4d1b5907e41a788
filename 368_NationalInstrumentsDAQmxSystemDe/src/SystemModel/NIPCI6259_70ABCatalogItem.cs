/*
 * Describes one multifunction I/O module as a catalog entry: attributes on the class carry the
 * export and hardware metadata, and Build fills a model root with the module's capabilities. Build
 * asks the builder for a module helper, has it create the root process, stores each channel, line,
 * port and power-up list on that root through builder.SetValue keyed by a symbol, and ends by
 * adding two accessory connector slots through the helper. The root returned by CreateRoot is the
 * only state the steps share, so it has to exist before any value is set. Every value is a
 * literal; Build reads no input beyond the builder.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// ExportItemToCatalog names this class itself, WithHardwareIdentifierMetadata carries three
    /// integers, hardware detection is switched on, and PartMetadata from
    /// System.ComponentModel.Composition attaches a "LicenseIdentifier" entry holding a GUID string
    /// to the exported part.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6259_70ABCatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 28843)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCI6259_70ABCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// Qualified XML name for the entry; its local part is the same text as the device string
        /// passed to CreateRoot below, but Build never reads this field and passes
        /// MSeriesPCIModuleKind.Name as the kind instead. As a static readonly field it is created
        /// once for the type.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6259_70AB", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Returns nothing: its whole effect is the root it creates and the values and slots
        /// attached to that root. It relies on the builder being able to supply an
        /// IModuleHighLevelHelper.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root creation and the two accessory slots go through this helper, while every plain
            // value goes straight through builder.SetValue.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root from the module kind, a localized description, the device name
            // string, a null argument and the integer 1; each later call targets the returned
            // process, so this step has to stay first.
            IProcess moduleModelContent = moduleHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6259_70AB", null, 1);
            // Typed as IEnumerable<string>, unlike the IReadOnlyList<string> used for the channel
            // lists below; a string array satisfies either interface, so only the type argument
            // differs.
            builder.SetValue<IEnumerable<string>>(moduleModelContent, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Thirty-two analog input names, ai0 through ai31, in ordinal string order rather than
            // numeric order: "ai10" comes before "ai2" because at the third character '1' sorts
            // below '2', and "ai3" is followed by "ai30" and "ai31" before "ai4".
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.AIChannels, new[]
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
            });
            // Seventeen internal channel names, each "_X_vs_Y" with a leading underscore, in
            // ordinal case-sensitive order: "_calSrcMid_vs_aignd" precedes "_calref_vs_aignd"
            // because uppercase 'S' sorts below lowercase 'r', and "_aignd_vs_aisense" precedes
            // "_aignd_vs_aisense2" because it is a prefix of it.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.AIInternalChannels, new[]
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
            });
            // Four analog output names, ao0 to ao3; with single digits, ordinal and numeric order
            // coincide here.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.AOChannels, new[]
            {
                 "ao0",
                 "ao1",
                 "ao2",
                 "ao3"
            });
            // Two counter input names; the same two names also appear in the output list that
            // follows.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1"
            });
            // ctr0 and ctr1 appear in both the input and the output list, so a counter name does
            // not belong to one direction only, while freqout is offered only as an output. The
            // trailing comma after the last element is legal in a C# array initializer and adds no
            // entry.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.COChannels, new[]
            {
                 "ctr0",
                 "ctr1",
                 "freqout",
            });
            // Forty-eight digital input lines: 32 on port0 in ordinal order, so line10 to line19
            // sit between line1 and line2, then 8 each on port1 and port2, where single-digit
            // numbers keep numeric order. Each entry has the form "portN/lineM", using the port
            // names from DIPorts.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.DILines, new[]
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
                "port2/line7",
            });
            // Three port names, which are the prefixes used by every entry in the line lists.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The same 48 lines in the same ordinal order as DILines, so the input and output
            // lists match position by position.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.DOLines, new[]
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
                "port2/line7",
            });
            // The same three ports as DIPorts.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The same 48 line names as the input and output lists, but in numeric order:
            // port0/line2 follows port0/line1 directly. Position 2 here is therefore port0/line2,
            // while position 2 in DOLines is port0/line10, so this list cannot be matched against
            // DOLines by index.
            builder.SetValue<IReadOnlyList<string>>(moduleModelContent, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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
                "port2/line7",
            });
            // Forty-eight entries, the same count as DigitalPowerUpStateLines, and every entry is
            // Tristate. However the two lists are lined up, each line gets Tristate; giving a
            // single line another state would mean editing the entry at that line's position in
            // this numeric-ordered list.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(moduleModelContent, DAQmxSymbols.DigitalPowerUpStates, new[]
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
                DigitalPowerUpStatesEnum.Tristate,
            });
            // Set after the power-up lists and states, and set to true on a root that has those
            // lists filled in.
            builder.SetValue<bool>(moduleModelContent, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test modes are stored as plain ints, each with the value 1 here.
            builder.SetValue<int>(moduleModelContent, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleModelContent, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration support is recorded as a boolean on the same root, alongside the
            // discovery values above.
            builder.SetValue<bool>(moduleModelContent, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds slot "Connector0" at index 0 with five accepted accessory names and a localized
            // label; the slot name and the index are passed separately, so they only agree because
            // both literals are written that way.
            moduleHelper.AddAccessorySlot(moduleModelContent, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            // Same five accessory names as Connector0, in a new array, for slot "Connector1" at
            // index 1, so both connectors accept an identical set.
            moduleHelper.AddAccessorySlot(moduleModelContent, "Connector1", 1, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }
}
