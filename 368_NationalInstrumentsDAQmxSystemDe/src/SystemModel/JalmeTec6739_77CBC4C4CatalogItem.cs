/*
 * Builds the catalog entry for an analog-output module under the AO Series PXIe kind. Besides
 * output channels, it also declares counter channels, digital lines and ports, internal channels,
 * and digital power-up states. The attributes supply export, module, hardware-identifier,
 * detection and license metadata. Build creates the root process first, and every later SetValue
 * and connector call targets it. The three digital line lists and the power-up state list all hold
 * the same twenty entries or count, so they need to be edited together.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Xml.Linq;
    
    /// <summary>
    /// The metadata has the same form as the SC Express entries; only the exported type and the
    /// hardware identifier number differ.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6739_77CBC4C4CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2009842884)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [PartMetadata("LicenseIdentifier", new string[] {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec6739_77CBC4C4CatalogItem : ICatalogItemExport<AOSeriesPXIeModuleKind>
    {
        // Local name of the entry; CreateRoot below repeats it as a separate literal.
        public static readonly XName Name = XName.Get("JalmeTec6739_77CBC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the AO Series PXIe kind name, which matches the generic argument of
            // ICatalogItemExport on this class, and the localized analog-output label.
            IProcess process = helper.CreateRoot(AOSeriesPXIeModuleKind.Name, LocalizedStrings.PXIAnalogOutputModule, "JalmeTec6739_77CBC4C4", null, 1);
            // Six soft front panel names covering analog output, counter and digital functions.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] {
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Seven internal channel names are set even though this entry sets no AIChannels list.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new []
            {
                "_aignd_vs_aignd",
                "_aignd_vs_calSrcHi",
                "_ao0_vs_calSrcHi",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"});
            // Sixty-four output channels, ao0 to ao63, in string sort order, so ao10 to ao19 come
            // right after ao1 and ao2 follows ao19.
            builder.SetValue(process, DAQmxSymbols.AOChannels, new []
            {
                "ao0",
                "ao1",
                "ao10",
                "ao11",
                "ao12",
                "ao13",
                "ao14",
                "ao15",
                "ao16",
                "ao17",
                "ao18",
                "ao19",
                "ao2",
                "ao20",
                "ao21",
                "ao22",
                "ao23",
                "ao24",
                "ao25",
                "ao26",
                "ao27",
                "ao28",
                "ao29",
                "ao3",
                "ao30",
                "ao31",
                "ao32",
                "ao33",
                "ao34",
                "ao35",
                "ao36",
                "ao37",
                "ao38",
                "ao39",
                "ao4",
                "ao40",
                "ao41",
                "ao42",
                "ao43",
                "ao44",
                "ao45",
                "ao46",
                "ao47",
                "ao48",
                "ao49",
                "ao5",
                "ao50",
                "ao51",
                "ao52",
                "ao53",
                "ao54",
                "ao55",
                "ao56",
                "ao57",
                "ao58",
                "ao59",
                "ao6",
                "ao60",
                "ao61",
                "ao62",
                "ao63",
                "ao7",
                "ao8",
                "ao9"});
            // The same four counter names serve as counter-input channels here and as
            // counter-output channels in the next call.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new []
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"});
            builder.SetValue(process, DAQmxSymbols.COChannels, new []
            {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"});
            // Twenty digital input lines: four on port0 and eight each on port1 and port2, named
            // port/line.
            builder.SetValue(process, DAQmxSymbols.DILines, new []
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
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
                "port2/line7"});
            // The three port names match the port prefixes used in the line list above.
            builder.SetValue(process, DAQmxSymbols.DIPorts, new []
            {
                "port0",
                "port1",
                "port2"});
            // Digital output lines repeat the input line list exactly, so both lists have 20
            // entries.
            builder.SetValue(process, DAQmxSymbols.DOLines, new []
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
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
                "port2/line7"});
            builder.SetValue(process, DAQmxSymbols.DOPorts, new []
            {
                "port0",
                "port1",
                "port2"});
            // A third copy of the same 20 lines, naming which lines have a power-up state.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new []
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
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
                "port2/line7"});
            // Twenty Tristate values, the same count as the 20 power-up lines set just above, so
            // the two lists must gain or lose entries together.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new []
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
                DigitalPowerUpStatesEnum.Tristate});
            // Marks digital power-up state as supported, to go with the two power-up lists.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as supported, while reset and self-test modes each get
            // the integer 1.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            helper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Two accessory slots, Connector0 at index 0 and Connector1 at index 1, each accept
            // only the 68-Pin TB accessory and use their own localized label.
            helper.AddAccessorySlot(process, "Connector0", 0, new [] {
                "68-Pin TB"},
                LocalizedStrings.Connector0);
            helper.AddAccessorySlot(process, "Connector1", 1, new [] {
                "68-Pin TB"},
                LocalizedStrings.Connector1);
        }
    }
}
