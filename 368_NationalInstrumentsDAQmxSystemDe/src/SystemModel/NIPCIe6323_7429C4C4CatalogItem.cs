/*
 * Describes one PCI Express multifunction I/O device to the system model catalog, with the same
 * channel, line, port and power-up data as the PXIe module item. The class attributes export it
 * publicly under one license identifier and a vendor and device hardware identifier. Unlike the
 * PXIe item, it has no module metadata and no chassis connector. Build gets the module helper and
 * creates the root through it. It then writes each property onto that root through
 * builder.SetValue and ends by adding two accessory slots, so CreateRoot must run before anything
 * else.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// There is one license identifier, public catalog access and a device number one higher than
    /// the PXIe item's. There is no module metadata attribute, so no connector item is linked.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCIe6323_7429C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(genericDeviceClass: 1, vendor: 0x1093, device: 0x7429C4C4)]
    [WithHardwareDetectionMetadata(hardwareDetection: HardwareDetection.None)]
    public class NIPCIe6323_7429C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// The local part equals the identifier string passed to CreateRoot below, and the
        /// namespace is shared with the other catalog items.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6323_7429C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Fills the catalog entry only through the builder and helper calls. All values land on
        /// the root created first.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is needed twice: once for the root and once for the accessory slots at
            // the end.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Uses the X Series PCIe module kind and the multifunction device display string, in
            // place of the PXIe kind and the PXI module string.
            var root = helper.CreateRoot(XSeriesPCIeModuleKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "NIPCIe6323_7429C4C4", null, 1);

            // Stored as IEnumerable of string by the explicit generic argument, unlike the
            // IReadOnlyList of string used for the channel lists.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Thirty-two analog input names in string order, so for example ai2 comes after ai19.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new string[]
            {
                "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19",
                "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29",
                "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"
            });
            // Sixteen internal channel names, also in string order; they include one per analog
            // output, ao0 to ao3, each against aognd.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new string[]
            {
                "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd",
                "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd",
                "_calref_vs_aignd", "_calref_vs_calSrcHi"
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Five counter output entries: the four counters plus freqout.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13",
                "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19",
                "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
                "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3",
                "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // Identical in content and order to the input line list.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]
            {
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13",
                "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19",
                "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
                "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3",
                "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // The same 48 lines in numeric order. This list and the state list below have equal
            // lengths, so the two stay index-aligned only while both change together.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15",
                "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23",
                "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // Twelve rows of four Tristate values give 48 states, one for each index of the
            // power-up line list.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
            });
            // Power-up support is turned on together with the line and state lists just set.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test mode settings take the integer 1 as given, and
            // self-calibration is enabled.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // With no chassis connector for this device, the two accessory slots are the only
            // helper additions after the root. Slot 0 accepts five 68-pin accessory types.
            helper.AddAccessorySlot(root, "Connector0", 0, new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
            }, Resources.LocalizedStrings.Connector0);
            // Slot 1 lists the same five accessory types as slot 0 and uses its own localized
            // label.
            helper.AddAccessorySlot(root, "Connector1", 1, new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16"
            }, Resources.LocalizedStrings.Connector1);
        }
    }
}
