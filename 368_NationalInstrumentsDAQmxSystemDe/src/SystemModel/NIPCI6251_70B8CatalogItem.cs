/*
 * Describes one fixed PCI-6251 device model to the system catalog. The class is exported through
 * its catalog attributes, and Build fills a single root node with fixed channel, line and port
 * name lists plus capability settings. Build first gets the module helper and creates the root,
 * and every later SetValue and AddAccessorySlot call targets that root, so the root must be
 * created first. No state is kept between calls, and every value written is a constant, so each
 * Build call writes the same data.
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
    /// Catalog Item for PCI-6251 70-B8.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6251_70B8CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70B8)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCI6251_70B8CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// The Xml Name for the PCI-6251 70-B8.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6251_70B8", PluginIdentity.XmlNamespace);

        /// <summary>
        /// Build the PCI-6251 70-B8.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched once and used twice: to create the root here and to add the
            // accessory slot at the end of Build.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is typed by MSeriesPCIModuleKind.Name, which matches the generic argument
            // of ICatalogItemExport, and is given the localized multifunction device label. Its
            // identifier string repeats the local name held by the static Name field, so renaming
            // one means editing both.
            var root = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "NIPCI6251_70B8");

            // Seven soft front panel names are listed here, including AnalogOutput, which the
            // PCI-6254 list does not have.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // The 16 analog input names ai0 to ai15 are in string order, not numeric order, so
            // ai10 to ai15 sit between ai1 and ai2.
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
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9"
            });
            // Fifteen internal analog input names, each in the form _source_vs_reference, are
            // stored under their own symbol, apart from the user channels in AIChannels.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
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
            });
            // Two analog output channels are listed; the internal names _ao0_vs_aognd and
            // _ao1_vs_aognd above use these same channel names.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[]
            {
                "ao0",
                "ao1"
            });
            // Counter input uses ctr0 and ctr1 only, while the counter output list in the next
            // call adds freqout, so the two counter lists have different lengths.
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
            // Line names use the form port/line: 3 ports of 8 lines each give 24 entries, from
            // port0/line0 to port2/line7, and each prefix is one of the names in DIPorts.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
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
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The output line list repeats the 24 input line names exactly, in the same order, so
            // every line appears in both lists.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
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
            // The output ports are the same three names as DIPorts, one for each port prefix used
            // in DOLines.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });
            // The power-up state lines are the same 24 names as DILines and DOLines, in the same
            // order.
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
            // This array holds 24 Tristate values, the same count as the line list set just
            // before, so a change to one list without the other leaves the counts unequal.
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
                DigitalPowerUpStatesEnum.Tristate
            });
            // This flag is set to true alongside the two power-up lists above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test support are written as the integer 1, while self-calibration
            // support is a boolean.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // A single accessory slot, Connector0 at index 0, accepts any of the five listed
            // 68-pin accessory names and gets a localized label. The PCI-6254 Build uses the same
            // accessory list for each of its two slots.
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, Resources.LocalizedStrings.Connector0);
        }
    }
}
