/*
 * Describes a PCI multifunction I/O module for the system model catalog. The attributes supply
 * export, detection, hardware identifier and license metadata. Build obtains a module helper and
 * creates a root item of the M Series PCI module kind. It then writes analog, counter and digital
 * channel lists, power-up states, and reset, self-test and calibration capabilities onto that
 * item. It ends by adding two accessory slots, Connector0 at index 0 and Connector1 at index 1,
 * each with its own list of accepted accessory names and a localized label. All values hang off
 * the single item returned by CreateRoot.
 */
#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

#endregion Using Directives

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The second identifier argument here is a named vendor constant, where the USB entry uses a
    /// literal. The last argument differs for each catalog item in this set.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6255_71E0CatalogItem))]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithHardwareIdentifierMetadata(1, HardwareIdentifier.NiPciPxiVendorNumber, 29152)]
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI6255_71E0CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        // Same namespace as the USB entry. The local part repeats the device string passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NIPCI6255_71E0", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Builds the part of a SystemModel catalog regarding NIPCI6255_71E0.
        /// </summary>
        /// <param name="builder">Builder API which contains all catalog information that needs to be built.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // A module helper is used instead of the device helper, because AddAccessorySlot,
            // called at the end of Build, is reached through it.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root item is of MSeriesPCIModuleKind, matching the ICatalogItemExport generic
            // argument, and every value below is set on it.
            var hardwareItem = moduleHighLevelHelper.CreateRoot(
                                MSeriesPCIModuleKind.Name,
                                LocalizedStrings.MultifunctionIODevice,
                                "NIPCI6255_71E0");

            // Add symbols specific to the target
            builder.SetValue(hardwareItem, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput",
                                                                                                   "NationalInstruments.InstrumentFramework.AnalogOutput",
                                                                                                   "NationalInstruments.InstrumentFramework.CounterInput",
                                                                                                   "NationalInstruments.InstrumentFramework.CounterInput",
                                                                                                   "NationalInstruments.InstrumentFramework.CounterOutput",
                                                                                                   "NationalInstruments.InstrumentFramework.DigitalInput",
                                                                                                   "NationalInstruments.InstrumentFramework.DigitalOutput",
                                                                                                });
            // Eighty analog input channels, ai0 through ai79, listed in string order rather than
            // numeric order. For example, ai10 follows ai1 and ai9 comes last, so a new name
            // belongs at its string-sorted position to keep that order.
            builder.SetValue(hardwareItem, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9" });
            // Fifteen internal analog channels, each starting with an underscore and built around
            // _vs_, kept under a symbol separate from AIChannels. The list is in ordinal string
            // order, so calSrc entries precede calref because uppercase S sorts before lowercase
            // r.
            builder.SetValue(hardwareItem, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            // Two analog output channels. The last internal channels above refer to these same ao0
            // and ao1 names.
            builder.SetValue(hardwareItem, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            // Counter input uses the two counters ctr0 and ctr1.
            builder.SetValue(hardwareItem, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output lists the same two counters plus freqout, which has no entry in the
            // input list.
            builder.SetValue(hardwareItem, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Twenty-four digital input lines: eight per port across port0, port1 and port2, in
            // port/line form.
            builder.SetValue(hardwareItem, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Three port names, covering every port prefix used in the line list above; three
            // ports of eight lines gives the 24 entries.
            builder.SetValue(hardwareItem, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            // The output lines are identical to the input lines, so every listed line appears in
            // both lists.
            builder.SetValue(hardwareItem, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // The output ports likewise repeat the input ports.
            builder.SetValue(hardwareItem, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // All 24 lines get a power-up state here, where the USB entry covers only its output
            // port.
            builder.SetValue(hardwareItem, DAQmxSymbols.DigitalPowerUpStateLines, new[]{"port0/line0",
                                                                                        "port0/line1",
                                                                                        "port0/line2",
                                                                                        "port0/line3",
                                                                                        "port0/line4",
                                                                                        "port0/line5",
                                                                                        "port0/line6",
                                                                                        "port0/line7",
                                                                                        "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // Twenty-four Tristate entries, one for each line above and in the same order. The
            // count here must track the line list, so both arrays change together.
            builder.SetValue(hardwareItem, DAQmxSymbols.DigitalPowerUpStates, new[] {   DigitalPowerUpStatesEnum.Tristate,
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
                                                                                        DigitalPowerUpStatesEnum.Tristate});
            // Marks the power-up values above as supported.
            builder.SetValue(hardwareItem, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Flag OR offers no reset or hardware reset, the same as the USB entry.
            builder.SetValue(hardwareItem, DiscoverySymbols.SupportedResetModes, DeviceResetModes.NoReset | DeviceResetModes.HardwareReset);
            // Flag OR offers no test or the enhanced test.
            builder.SetValue(hardwareItem, DiscoverySymbols.SupportedSelfTestModes, DeviceSelfTestModes.NoTest | DeviceSelfTestModes.EnhancedTest);
            // Self-calibration is offered here. After this, the two accessory slots follow:
            // Connector0 accepts five accessory names and Connector1 accepts two, and 68-Pin TB is
            // the one name both lists share.
            builder.SetValue(hardwareItem, DiscoverySymbols.SupportsSelfCalibration, true);           
            
            // Add a slot for accessory known to be supported by 6255+71E0
            moduleHighLevelHelper.AddAccessorySlot(hardwareItem, "Connector0", 0, new string[]{ "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            // Add a slot for accessory known to be supported by 6255+71E0
            moduleHighLevelHelper.AddAccessorySlot(hardwareItem, "Connector1", 1, new string[]{ "68-Pin TB", "68-Pin Extended AI" }, LocalizedStrings.Connector1);
        }
    }
}
