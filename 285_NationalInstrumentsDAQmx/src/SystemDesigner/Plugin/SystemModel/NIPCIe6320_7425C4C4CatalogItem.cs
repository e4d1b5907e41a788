/*
 * Registers one multifunction I/O PCIe module in the system catalog. Build gets a module helper
 * from the builder and creates the device's root node. It then stores each capability as a fixed
 * value on that root through builder.SetValue, and adds one accessory connector slot. The stored
 * values are channel and line names, digital power-up defaults and discovery flags. Nothing is
 * read from hardware or computed, so changing what the device offers means editing these literal
 * arrays, and every SetValue call depends on the root that CreateRoot returns first.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // NIPCIe6320_7425C4C4
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCIe6320_7425C4C4CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7425C4C4)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCIe6320_7425C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        // Static XName that pairs the device string with the plugin's XML namespace. XName.Get
        // atomizes names, so any XName built from the same local name and namespace is the same
        // instance and compares equal by reference.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCIe6320_7425C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Fills the builder in one straight pass with no branches. Each call targets the same
        // root, so only the step that creates the root has to come first.
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper object is used again at the end, through a cast, to add the connector
            // slot.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The string argument is the same as the local part of Name.
            var root = moduleHighLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6320_7425C4C4", null, 1);

            // The explicit type argument stores the array as IEnumerable<string> instead of
            // leaving the type to inference from string[]. The channel lists below use
            // IReadOnlyList<string>.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Sixteen analog input names in text order, not numeric order, so ai10 through ai15
            // sit between ai1 and ai2. Code that reads this list must not treat the index as the
            // channel number; for example, index 2 holds ai10.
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

            // Eleven internal analog channels, each a pair of signals joined by _vs_ with a
            // leading underscore. They are in ordinal text order, which is why _calSrcMid comes
            // before _calref: uppercase S sorts before lowercase r.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_calSrcHi",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });

            // Four counters act as input channels. The output list below repeats these four names
            // and adds freqout, so the two lists differ by exactly one entry.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });

            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout"
            });

            // Twenty-four lines, eight per port from port0 to port2, written as port/line paths.
            // The digital output list and the power-up line list repeat this exact set in the same
            // order.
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

            // These port names are the prefixes used in the line paths above.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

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

            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // The same 24 paths as the digital line lists. These are the lines that the next call
            // gives power-up states to.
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

            // Twenty-four states, the same count as the path list just above, so entry i lines up
            // with path i: index 0 is port0/line0 and index 23 is port2/line7. Adding or removing
            // a line means changing both arrays so their counts stay equal. Every line here is set
            // to Tristate.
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

            // Flag that goes with the power-up lists above. This call and the next three store a
            // bool or int, with SetValue inferring the type from the literal.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Explicit cast of the helper from the start of Build. If that helper does not
            // implement IAccessoryConnectorHighLevelHelper, the cast throws InvalidCastException
            // while the catalog item is being built.
            var accessoryHighLevelHelper = (IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper;
            // Adds one slot named Connector0 on the root, with the argument 0, and lists five
            // accessory names for it. The display label comes from LocalizedStrings, while the
            // slot name stays a fixed string.
            accessoryHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
        }
    }
}
