/*
 * Describes two PXI multifunction I/O modules as catalog items for the system model. Each class
 * carries attributes that export it to the catalog and attach license, hardware-identifier,
 * detection and module metadata. When the catalog calls Build, the method first creates the module
 * root through the module helper. It then stores the module's channel, line, port, power-up and
 * discovery values on that root, and finally adds the PXI connector and two accessory slots. The
 * two classes are built the same way and differ in their names, the identifier strings and the
 * last hardware-identifier number.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license GUID is an opaque key; it is the same for both classes in this file.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6229_70B1CatalogItem), AccessModifier = CatalogAccessModifier.HardCodedPublic)]
    [WithHardwareIdentifierMetadata(1, 4243, 28849)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6229_70B1CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // Qualified catalog name, made of a local name plus a namespace URI. The local part is
        // repeated as the identifier passed to CreateRoot, so a rename must change both strings.
        public static readonly XName Name = XName.Get("NIPXI6229_70B1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Fills a freshly built catalog entry. Every SetValue and Add call takes the `module`
        // returned by CreateRoot, so CreateRoot has to run first and must stay at the top of the
        // method.
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Passes the module kind's name, a localized display string and the identifier. The
            // identifier is the same text as the local part of Name above.
            var module = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6229_70B1");

            // "CounterInput" appears twice in this list, so the list holds seven entries but only
            // six distinct panel names. The declared type is IEnumerable<string>, while the lists
            // below use IReadOnlyList<string>; a string array satisfies both.
            builder.SetValue<IEnumerable<string>>(module, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Thirty-two channels, ai0 to ai31, listed in string order rather than numeric order.
            // For example, ai10 through ai19 come right after ai1 and before ai2. Code that reads
            // this list should not assume index n is channel ai{n}.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Internal channels all start with an underscore and name a pair of signals joined by
            // "_vs_". They are kept apart from the user-facing AIChannels list above.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            // Four analog output channels, ao0 to ao3. The internal list above has a matching
            // "_aoN_vs_aognd" entry for each of them.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            // Counter output lists "freqout" besides the two counters, so it has three entries
            // while counter input has two.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Forty-eight digital lines: 32 on port0 and 8 each on port1 and port2. Like the AI
            // channels, they are sorted as strings, so port0/line10 comes before port0/line2.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // The port names here are the prefixes of every entry in DILines.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // Digital output uses the same line list as digital input, entry for entry.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // This list is in numeric order (line0, line1, line2, and so on), not in the string
            // order of DILines and DOLines. Code that matches power-up lines to those lists by
            // position would therefore pair different lines.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Every entry is Tristate. These states sit next to the DigitalPowerUpStateLines list
            // above, so changing one line's state means editing the entry at the same position as
            // that line.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Marks the power-up state values above as supported for this module.
            builder.SetValue<bool>(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test modes are stored as int values, not bools, while
            // self-calibration support on the following lines is a bool.
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // XName.Get with one string reads the "{namespace}local" form. Here that gives the
            // local name PxiHybridConnector in the namespace between the braces, which is the
            // connector type named in the module metadata attribute.
            moduleHighLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));

            // Connector0 is slot index 0 and accepts six accessory names. One of them, "TB
            // Requires PXI VHDCI", is missing from Connector1's list below.
            moduleHighLevelHelper.AddAccessorySlot(module, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
            // Connector1 is slot index 1 and accepts five accessory names. The display labels come
            // from LocalizedStrings, while the slot names "Connector0" and "Connector1" are fixed
            // strings.
            moduleHighLevelHelper.AddAccessorySlot(module, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }

    /// <summary>
    /// Same license GUID as the class above.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6259_70B2CatalogItem), AccessModifier = CatalogAccessModifier.HardCodedPublic)]
    [WithHardwareIdentifierMetadata(1, 4243, 28850)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6259_70B2CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // The local part "NIPXI6259_70B2" is also used as the CreateRoot identifier below, so a
        // rename must keep the two in step.
        public static readonly XName Name = XName.Get("NIPXI6259_70B2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Follows the same order as the Build above: create the root, set its values, then add the
        // connector and slots. Its values match the other Build, so a change meant for both
        // modules has to be made in both methods.
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Uses the same module kind and display string as the other class. Only the identifier
            // differs, which keeps the two catalog entries apart.
            var module = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6259_70B2");

            // Same seven-entry list as the class above, with CounterInput listed twice.
            builder.SetValue<IEnumerable<string>>(module, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Thirty-two AI channels in string order, the same as the other module.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            // Counter output again adds "freqout" to ctr0 and ctr1.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Same 48 lines in string order as the class above.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // Numeric line order again, unlike the DI and DO lists just above.
            builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // All entries are Tristate; each state follows the order of the power-up lines list on
            // the line above.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue<bool>(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Same int-valued reset and self-test modes as the class above.
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // Connects through the same hybrid connector type as the class's module metadata.
            moduleHighLevelHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));

            // Six accessory names for slot 0, including the VHDCI entry.
            moduleHighLevelHelper.AddAccessorySlot(module, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
            // Five accessory names for slot 1; the VHDCI entry is left out, as in the other
            // module.
            moduleHighLevelHelper.AddAccessorySlot(module, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }
}
