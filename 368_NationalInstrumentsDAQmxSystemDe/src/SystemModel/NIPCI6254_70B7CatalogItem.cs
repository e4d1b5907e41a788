/*
 * Describes one fixed PCI-6254 device model to the system catalog. Build creates a single root
 * node and writes constant lists of channels, lines and ports to it, followed by capability
 * settings and two accessory slots. The helper is fetched first and the root created next, because
 * every later SetValue and AddAccessorySlot call targets that root. Compared with the PCI-6251
 * item, this Build writes no analog output data and lists more analog input channels and more
 * port0 lines. The lists are constants, so each Build call writes the same values.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog Item for PCI-6254 70-B7.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6254_70B7CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70B7)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCI6254_70B7CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// The Xml Name for the PCI-6254 70-B7.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6254_70B7", PluginIdentity.XmlNamespace);

        /// <summary>
        /// Build the PCI-6254 70-B7.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper obtained here is used for root creation and then for both accessory slots
            // at the end of Build.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the same kind name and localized label as the PCI-6251 item. Only the
            // identifier string NIPCI6254_70B7 differs, and it repeats the local name in the
            // static Name field, so renaming one means editing both.
            var root = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "NIPCI6254_70B7");

            // Six soft front panel names are listed; AnalogOutput is absent, matching the fact
            // that this Build never calls SetValue for AOChannels.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // The 32 analog input names ai0 to ai31 are in string order. For example, ai2 is the
            // 13th entry, after ai19, and ai3 follows ai29, so a position in the list is not the
            // channel number.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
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
            // Thirteen internal analog input names are listed. These are the PCI-6251 entries
            // minus _ao0_vs_aognd and _ao1_vs_aognd, since this device has no analog output
            // channels.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });
            // Counter input covers ctr0 and ctr1, and the counter output call below adds freqout
            // as a third entry.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1"
            });
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // There are 48 line names in total: port0 has 32 lines in string order, followed by 8
            // lines each for port1 and port2. For example, the third entry is port0/line10, not
            // port0/line2.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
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
            });
            // All three port names appear here, even though port0 has 32 lines and the other ports
            // have 8 each.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The output line list repeats the 48 input line names in the same string order, so
            // every line appears in both lists.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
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
            });
            // The output ports are the same three names as DIPorts, one for each port prefix used
            // in DOLines.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });
            // This list has the same 48 names as DILines and DOLines, but port0 runs in numeric
            // order. The third entry here is port0/line2, while in DILines and DOLines it is
            // port0/line10, so the same index does not name the same line across these lists.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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
            });
            // This array holds 48 Tristate values, the same count as the numerically ordered line
            // list just before, so adding or removing a line there without a matching change here
            // leaves the counts unequal.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]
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
            });
            // This flag is set to true alongside the two power-up lists above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test support are written as the integer 1, while self-calibration
            // support is a boolean, the same as in the PCI-6251 item.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Connector0 is slot index 0 and accepts the five listed 68-pin accessory names, with
            // a localized label.
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, Resources.LocalizedStrings.Connector0);
            // Connector1 is a second slot at index 1 with the same five accepted accessory names
            // and its own localized label. Each slot's name, index and label change together from
            // 0 to 1.
            highLevelHelper.AddAccessorySlot(root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, Resources.LocalizedStrings.Connector1);
        }
    }
}
