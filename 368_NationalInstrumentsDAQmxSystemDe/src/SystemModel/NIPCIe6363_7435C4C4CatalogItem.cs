/*
 * Builds the catalog description of one PCIe multifunction I/O device. Build gets a module helper
 * from the builder, creates a root under XSeriesPCIeModuleKind with the MultifunctionIODevice
 * display string, and sets fixed values on that root: soft front panels, channel and line names,
 * digital power-up defaults and discovery capabilities. It ends by adding two accessory slots and
 * adds no module connector. No state is kept outside the builder except the static Name.
 * CreateRoot must come first because every later call uses its result.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.Pxi.Design.Plugin.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    
    /// <summary>
    /// The attributes give a single license identifier, a private catalog export, the hardware
    /// identifier values and the PlugAndPlay detection mode. No module metadata attribute is
    /// applied to this class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCIe6363_7435C4C4CatalogItem), AccessModifier=CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7435C4C4)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    public class NIPCIe6363_7435C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// The unique identifier for this catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6363_7435C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        /// <summary>
        /// Build the Catalog Item.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper creates the root and later adds the accessory slots, so it is held for
            // the whole build.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier argument is null, so this device's hardware identifier values appear
            // only in its attribute. The third argument has to stay in step with the local part of
            // Name by hand.
            var root = highLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "NIPCIe6363_7435C4C4",
                hardwareIdentifier: null,
                minVersionOverride: 1);

            // Seven panel entries are given as full type-name strings, which the compiler does not
            // check.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // The 32 names, ai0 to ai31, sit in string sort order, so ai10 comes before ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Internal channel names all begin with an underscore and use the _source_vs_reference
            // pattern.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // There are five counter output entries: the four input counters plus freqout.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // The 48 lines are port0 line0 to line31 plus eight lines each on port1 and port2, in
            // string sort order. The DO line list below is the same array written out again.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // These port names are the prefixes of every line name in the lists.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // This list names the same 48 lines as the DI and DO lists, but in numeric order, so
            // code that compares the lists cannot rely on matching index order across them.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Only Tristate appears in this array. Since the states hold no line names, they can
            // relate to DigitalPowerUpStateLines only by position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // This flag is set true together with the power-up lines and states just above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Both mode values are the literal integer 0x1, with no named constant.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0x1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0x1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // The device gets two accessory slots, at index 0 and index 1, and each offers the
            // same five 68-pin accessory names with its own localized label.
            highLevelHelper.AddAccessorySlot(root,
                   "Connector0",
                   0,
                   new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                   Resources.LocalizedStrings.Connector0);

            // This slot repeats the accessory array instead of sharing it, so editing the
            // supported accessories means changing both arrays.
            highLevelHelper.AddAccessorySlot(root,
                   "Connector1",
                   1,
                   new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                   Resources.LocalizedStrings.Connector1);
        }
    }
}
