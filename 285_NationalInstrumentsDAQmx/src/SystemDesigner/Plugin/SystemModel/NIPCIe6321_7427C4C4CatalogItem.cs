/*
 * Registers one multifunction I/O PCIe module, including two analog outputs, in the system
 * catalog. Build gets a module helper from the builder and creates the device's root node. It then
 * stores the device's capabilities on that root as literal arrays and flags through
 * builder.SetValue, and finally adds a single accessory connector slot. No value is computed or
 * read from hardware, so every capability change is an edit to these arrays, and all SetValue
 * calls rely on the root that CreateRoot returns first.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // NIPCIe6321_7427C4C4
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCIe6321_7427C4C4CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7427C4C4)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCIe6321_7427C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        // Static XName that qualifies the device string with the plugin's XML namespace. Because
        // XName.Get atomizes, equal names built elsewhere are the same instance and compare equal
        // by reference.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCIe6321_7427C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // A single unbranched pass over the builder. Every call writes to one root, so apart from
        // creating the root first, the order of the SetValue calls does not change what is stored.
        public void Build(ICatalogItemBuilder builder)
        {
            // Kept in a local because the connector slot at the end is added through a cast of
            // this same object.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The string argument repeats the local part of Name.
            var root = moduleHighLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6321_7427C4C4", null, 1);

            // Seven panel names, including an analog output panel for the ao channels listed
            // below. The explicit IEnumerable<string> type argument fixes the stored type instead
            // of leaving it to inference from the array.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Sixteen analog input names in text order, so ai10 through ai15 come right after ai1.
            // A list index is therefore not a channel number: index 2 is ai10 and index 8 is ai2.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new[]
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
            });

            // Thirteen internal channels in ordinal text order. Besides the input and calibration
            // pairs, two entries pair each analog output, ao0 and ao1, with aognd, which matches
            // the two names in the AO list below.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_calSrcHi",
                "_ao0_vs_aognd",
                "_ao1_vs_aognd",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });

            // Two analog output channels. Their names appear again in the internal channel list
            // above and in the _vs_aognd entries.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1"
            });

            // Four counter input channels. The output list below holds the same four names plus
            // freqout.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });

            // Five output entries: the four counters from the input list, then freqout at index 4.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout"
            });

            // Three ports of eight lines each gives 24 port/line paths. The output line list and
            // the power-up line list repeat this set in the same order.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[]
            {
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
                "port2/line7"
            });

            // Port names that match the prefixes of the line paths above.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The same 24 paths as the input lines, so every line is listed for both input and
            // output.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[]
            {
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
                "port2/line7"
            });

            // The same three ports as the input port list.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The lines that receive power-up states in the next call, in the same order as the
            // digital line lists.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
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
                "port2/line7"
            });

            // Twenty-four Tristate entries, the same count as the path list above, so position i
            // lines up with path i, from port0/line0 at index 0 to port2/line7 at index 23. Both
            // arrays must change together to keep the counts equal.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new[]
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
                DigitalPowerUpStatesEnum.Tristate
            });

            // Flag that accompanies the power-up lists. The next three calls store an int or bool
            // whose type SetValue infers from the literal.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Explicit cast of the module helper. It throws InvalidCastException during Build if
            // the helper object does not also implement IAccessoryConnectorHighLevelHelper.
            var accessoryHighLevelHelper = (IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper;
            // One slot named Connector0, passed the argument 0, with five accessory names. The
            // label comes from LocalizedStrings, while the slot name is a fixed string.
            accessoryHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
        }
    }
}
