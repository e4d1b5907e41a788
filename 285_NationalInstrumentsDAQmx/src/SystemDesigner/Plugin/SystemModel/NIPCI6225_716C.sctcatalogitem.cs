/*
 * Describes a PCI multifunction card. Build creates an M Series PCI module root and fills it with
 * the full set of channel, line and port names, the digital power-up settings and the discovery
 * capabilities, then adds two accessory slots. The module helper is fetched once and reused,
 * because root creation and both AddAccessorySlot calls go through it. Every SetValue targets the
 * root process returned by CreateRoot, so that call has to come first. Connector0 takes index 0
 * and five accessory names, and Connector1 takes index 1 and two.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Two license identifier strings are attached as part metadata. The hardware identifier
    /// attribute matches on PCI/PXI bus type with the given pair of numbers.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCI6225_716CCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 29036)]
    [WithHardwareDetectionMetadata(HardwareDetection.ByDefault)]
    public class NIPCI6225_716CCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6225_716C",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Kept in a local because the accessory slot calls at the end of Build need the same
            // helper.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The item name string passed here equals the local part of Name.
            IProcess daqCardRoot = moduleHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6225_716C");
            // Soft front panel identifiers cover analog, counter and digital input and output.
            builder.SetValue(daqCardRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Eighty names, ai0 through ai79, are listed in ordinal string order rather than
            // numeric order, so ai10 to ai19 sit between ai1 and ai2.
            builder.SetValue(daqCardRoot, DAQmxSymbols.AIChannels, new[]
            {
                "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9"
            });
            // Fifteen internal channel names, each joining two terminal names with _vs_, also in
            // ordinal order.
            builder.SetValue(daqCardRoot, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
            });
            builder.SetValue(daqCardRoot, DAQmxSymbols.AOChannels, new[]
            {
                "ao0", "ao1"
            });
            // The counter input list names ctr0 and ctr1. The output list below reuses both names
            // and adds freqout, so a counter name can appear in both lists.
            builder.SetValue(daqCardRoot, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0", "ctr1"
            });
            builder.SetValue(daqCardRoot, DAQmxSymbols.COChannels, new[]
            {
                "ctr0", "ctr1", "freqout"
            });
            // Twenty-four line names, eight per port for port0 to port2, are written as port/line
            // paths. The DO and power-up line lists below repeat the same 24 entries.
            builder.SetValue(daqCardRoot, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // The port list holds the three port names that prefix the line paths above.
            builder.SetValue(daqCardRoot, DAQmxSymbols.DIPorts, new[]
            {
                "port0", "port1", "port2"
            });
            builder.SetValue(daqCardRoot, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            builder.SetValue(daqCardRoot, DAQmxSymbols.DOPorts, new[]
            {
                "port0", "port1", "port2"
            });
            // Same 24 line paths as DILines and DOLines, in the same order.
            builder.SetValue(daqCardRoot, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // Twenty-four entries, all Tristate, the same count as DigitalPowerUpStateLines set
            // just before.
            builder.SetValue(daqCardRoot, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
            });
            // Set to true together with the power-up line and state arrays above.
            builder.SetValue(daqCardRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as integer casts of their enum values, and
            // self-calibration as a boolean.
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.SelfTest);
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            // External
            moduleHelper.AddAccessorySlot(daqCardRoot, "Connector0", 0, new[]
            {
                "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"
            }, LocalizedStrings.Connector0);
            // External
            moduleHelper.AddAccessorySlot(daqCardRoot, "Connector1", 1, new[]
            {
                "68-Pin TB", "68-Pin Extended AI"
            }, LocalizedStrings.Connector1);
        }
    }
}
