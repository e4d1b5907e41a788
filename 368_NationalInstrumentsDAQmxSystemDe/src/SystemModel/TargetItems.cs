/*
 * Declares catalog items for two multifunction I/O modules of kind MSeriesPCIeModuleKind, and the
 * attributes on each class export it so the catalog can find it. When the catalog calls Build, the
 * item first asks the builder for an IModuleHighLevelHelper and creates a root process with it. It
 * then writes a fixed set of symbol values onto that root and finally adds accessory connector
 * slots. Both classes follow the same step order and differ only in their data: the second module
 * has more analog input, analog output and digital lines, and a second connector slot. No state is
 * kept between calls, and all channel data is written inline as literals.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for the NIPCIe6251_717D module. The attributes publish it with public access
    /// and attach a license identifier, a hardware identifier triple and NotDiscoverable detection,
    /// which marks it as not found through hardware detection. Its identifier triple differs from
    /// the other module's only in the last number.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCIe6251_717DCatalogItem), AccessModifier=CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 29053)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDiscoverable)]
    public class NIPCIe6251_717DCatalogItem : ICatalogItemExport<MSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Qualified XML name of this item. Its local part equals the model string passed to
        /// CreateRoot below, and its namespace is the one every item in these files uses, so a
        /// rename means changing both strings.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6251_717D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Fills the builder with one instance of this module. The root must be created first,
        /// because every later SetValue and AddAccessorySlot call targets it. Values are written
        /// one symbol at a time and the method returns nothing, so all results live in the builder.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is used for the two steps the builder is not asked to do here:
            // creating the root and adding accessory slots.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root process of kind MSeriesPCIeModuleKind with the localized
            // multifunction I/O device label and the model string, passing null and 1 as the last
            // two arguments. The returned IProcess is the target of every value set below.
            IProcess itemRoot = helper.CreateRoot(
                MSeriesPCIeModuleKind.Name,
                Resources.LocalizedStrings.MultifunctionIODevice,
                "NIPCIe6251_717D",
                null,
                1);

            // Lists the soft front panel identifiers offered for this module, covering analog
            // input and output, counter input and output, and digital input and output. The second
            // module uses the same list.
            builder.SetValue(itemRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
                });
            // Sixteen analog input channels, ai0 through ai15, kept in string sort order rather
            // than numeric order, which is why ai10 to ai15 come between ai1 and ai2. A new name
            // should go where a string sort puts it so that the list stays consistent.
            builder.SetValue(itemRoot, DAQmxSymbols.AIChannels, new [] {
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
                    "ai9",
                });
            // Fifteen internal analog input channels, each named as a source_vs_reference pair and
            // also kept in string sort order. There is one _aoN_vs_aognd entry for each analog
            // output channel below, so adding an output channel means adding its internal pair to
            // keep that pattern.
            builder.SetValue(itemRoot, DAQmxSymbols.AIInternalChannels, new [] {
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
                    "_calref_vs_calSrcHi",
                });
            // Two analog output channels, matching the _ao0 and _ao1 internal entries above.
            builder.SetValue(itemRoot, DAQmxSymbols.AOChannels, new [] {
                    "ao0",
                    "ao1",
                });
            // Counter input channels are the two counters ctr0 and ctr1.
            builder.SetValue(itemRoot, DAQmxSymbols.CIChannels, new [] {
                    "ctr0",
                    "ctr1",
                });
            // Counter output channels reuse the same two counters and add freqout, so this list
            // has one more entry than the counter input list.
            builder.SetValue(itemRoot, DAQmxSymbols.COChannels, new [] {
                    "ctr0",
                    "ctr1",
                    "freqout",
                });
            // Digital input lines in port/line form: three ports of eight lines each gives 24
            // entries. Each prefix is one of the ports listed in DIPorts below.
            builder.SetValue(itemRoot, DAQmxSymbols.DILines, new [] {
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
                });
            // The three digital input ports whose lines are listed above.
            builder.SetValue(itemRoot, DAQmxSymbols.DIPorts, new [] {
                    "port0",
                    "port1",
                    "port2",
                });
            // Digital output lines are the same 24 entries as the input lines, in the same order,
            // so each line is listed for both directions.
            builder.SetValue(itemRoot, DAQmxSymbols.DOLines, new [] {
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
                });
            // Digital output ports, identical to the input ports.
            builder.SetValue(itemRoot, DAQmxSymbols.DOPorts, new [] {
                    "port0",
                    "port1",
                    "port2",
                });
            // Lines that take a power-up state, again the same 24 lines. This array and the states
            // array below both have 24 entries.
            builder.SetValue(itemRoot, DAQmxSymbols.DigitalPowerUpStateLines, new [] {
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
                });
            // One Tristate power-up state for each of the 24 lines above, so the two arrays have
            // equal length. Adding or removing a power-up line means editing both arrays.
            builder.SetValue(itemRoot, DAQmxSymbols.DigitalPowerUpStates, new [] {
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

            // Marks the digital power-up state values above as supported for this module.
            builder.SetValue(itemRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Reset and self-test support are written as the integer value of the enum member,
            // Unloaded in both cases, rather than as the enum itself.
            builder.SetValue(itemRoot, DiscoverySymbols.SupportedResetModes, (int)ResetMode.Unloaded);
            builder.SetValue(itemRoot, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.Unloaded);
            // This module reports that self-calibration is supported, unlike the accessory items,
            // which set false.
            builder.SetValue(itemRoot, DiscoverySymbols.SupportsSelfCalibration, true);

            // Adds one accessory slot named Connector0 at index 0 with a localized label. The
            // string array lists the five connector kinds accepted in that slot, and the second
            // module repeats this list for both of its slots.
            helper.AddAccessorySlot(itemRoot, "Connector0", 0, new[] {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16"
                }, Resources.LocalizedStrings.Connector0);
        }
    }

    /// <summary>
    /// Catalog entry for the NIPCIe6259_717F module. It has the same license, public export and
    /// NotDiscoverable detection as the first entry, and a hardware identifier that differs only in
    /// its last number. Build follows the same step order, and only the channel counts and a second
    /// connector slot differ.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCIe6259_717FCatalogItem), AccessModifier=CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 29055)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotDiscoverable)]
    public class NIPCIe6259_717FCatalogItem : ICatalogItemExport<MSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Qualified name whose local part matches the model string passed to CreateRoot in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6259_717F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Same root creation as the first module; only the model string differs.
            IProcess itemRoot = helper.CreateRoot(
                MSeriesPCIeModuleKind.Name,
                Resources.LocalizedStrings.MultifunctionIODevice,
                "NIPCIe6259_717F",
                null,
                1);

            builder.SetValue(itemRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
                });
            // Thirty-two analog input channels, ai0 through ai31, in string sort order. So ai10 to
            // ai19 follow ai1, ai20 to ai29 follow ai2, and ai30 and ai31 follow ai3.
            builder.SetValue(itemRoot, DAQmxSymbols.AIChannels, new [] {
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
                    "ai9",
                });
            // Seventeen internal channels: the first module's fifteen plus _ao2_vs_aognd and
            // _ao3_vs_aognd for the two extra analog outputs.
            builder.SetValue(itemRoot, DAQmxSymbols.AIInternalChannels, new [] {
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
                    "_calref_vs_calSrcHi",
                });
            // Four analog output channels, each with a matching _aoN_vs_aognd internal entry
            // above.
            builder.SetValue(itemRoot, DAQmxSymbols.AOChannels, new [] {
                    "ao0",
                    "ao1",
                    "ao2",
                    "ao3",
                });
            builder.SetValue(itemRoot, DAQmxSymbols.CIChannels, new [] {
                    "ctr0",
                    "ctr1",
                });
            builder.SetValue(itemRoot, DAQmxSymbols.COChannels, new [] {
                    "ctr0",
                    "ctr1",
                    "freqout",
                });
            // Forty-eight digital input lines. Port0 has 32 lines, line0 to line31 in string sort
            // order, while port1 and port2 keep eight lines each as on the first module.
            builder.SetValue(itemRoot, DAQmxSymbols.DILines, new [] {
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
            builder.SetValue(itemRoot, DAQmxSymbols.DIPorts, new [] {
                    "port0",
                    "port1",
                    "port2",
                });
            // Digital output lines repeat the 48 input lines in the same order.
            builder.SetValue(itemRoot, DAQmxSymbols.DOLines, new [] {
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
            builder.SetValue(itemRoot, DAQmxSymbols.DOPorts, new [] {
                    "port0",
                    "port1",
                    "port2",
                });
            // Power-up lines cover the same 48 lines as the input and output lists, but port0 is
            // written in numeric order, line0 to line31. A position in this array therefore does
            // not match the same position in DILines or DOLines: index 2 here is port0/line2,
            // while index 2 in DILines is port0/line10.
            builder.SetValue(itemRoot, DAQmxSymbols.DigitalPowerUpStateLines, new [] {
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
            // Forty-eight Tristate entries, one for each power-up line above, keeping the two
            // arrays the same length.
            builder.SetValue(itemRoot, DAQmxSymbols.DigitalPowerUpStates, new [] {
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

            builder.SetValue(itemRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(itemRoot, DiscoverySymbols.SupportedResetModes, (int)ResetMode.Unloaded);
            builder.SetValue(itemRoot, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.Unloaded);
            builder.SetValue(itemRoot, DiscoverySymbols.SupportsSelfCalibration, true);

            // First connector slot, identical to the single slot of the first module.
            helper.AddAccessorySlot(itemRoot, "Connector0", 0, new[] {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16"
                }, Resources.LocalizedStrings.Connector0);
            // Second slot, Connector1 at index 1, with the same accepted connector kinds and its
            // own localized label.
            helper.AddAccessorySlot(itemRoot, "Connector1", 1, new[] {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16"
                }, Resources.LocalizedStrings.Connector1);
        }
    }
}
