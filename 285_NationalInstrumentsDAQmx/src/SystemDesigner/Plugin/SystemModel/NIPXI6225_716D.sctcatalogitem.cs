/*
 * Describes a PXI multifunction module. Build creates an M Series PXI module root, stores channel,
 * line, port, power-up and discovery values on it, and then attaches a PXI slot connector and two
 * accessory slots. The module helper is fetched once because CreateRoot, AddModuleConnector and
 * both AddAccessorySlot calls all use it, and every later call takes the root that CreateRoot
 * returns. The connector is described by the slot name PXI and the qualified name of
 * PxiHybridConnector, which matches the hybrid connector type named in the class's module metadata
 * attribute. Connector0 lists six accessory names and Connector1 two.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only one license identifier is attached here. WithModuleMetadata names
    /// PxiHybridConnectorCatalogItem with the values 1 and 0.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPXI6225_716DCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 29037)]
    [WithHardwareDetectionMetadata(HardwareDetection.ByDefault)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6225_716DCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        /// <summary>
        /// Catalog item name
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6225_716D",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Populates the catalog item
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Held in a local since the connector and accessory slot calls after the SetValue
            // block need it.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display name comes from LocalizedStrings, and the last argument repeats the
            // local part of Name.
            IProcess daqCardRoot = moduleHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6225_716D");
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
            // Eighty analog input names, ai0 to ai79, are in ordinal rather than numeric order, so
            // ai10 precedes ai2.
            builder.SetValue(daqCardRoot, DAQmxSymbols.AIChannels, new[]
            {
                "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9"
            });
            // Sixteen internal names. _PXI_SCXIbackplane_vs_aignd sorts first because an uppercase
            // letter orders before a lowercase one under ordinal comparison.
            builder.SetValue(daqCardRoot, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"
            });
            // Two analog outputs, whose names match the _ao0_vs_aognd and _ao1_vs_aognd internal
            // names above.
            builder.SetValue(daqCardRoot, DAQmxSymbols.AOChannels, new[]
            {
                "ao0", "ao1"
            });
            builder.SetValue(daqCardRoot, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0", "ctr1"
            });
            // Output counters reuse ctr0 and ctr1 from the input list and add freqout.
            builder.SetValue(daqCardRoot, DAQmxSymbols.COChannels, new[]
            {
                "ctr0", "ctr1", "freqout"
            });
            // Port0 to port2 with eight lines each gives the 24 line paths used here and in the DO
            // and power-up line lists.
            builder.SetValue(daqCardRoot, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // Ports are listed once each for input and output, and both lists name the same three
            // ports.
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
            builder.SetValue(daqCardRoot, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // All 24 power-up states are Tristate, matching the count of DigitalPowerUpStateLines.
            builder.SetValue(daqCardRoot, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
            });
            // Marks power-up state support as true; the two arrays above supply its lines and
            // values.
            builder.SetValue(daqCardRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset and self-test modes are stored as integer casts of enum members rather
            // than as enum values.
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.SelfTest);
            // Self-calibration is the last SetValue, and the connector and accessory slots are
            // added only after all values are set.
            builder.SetValue(daqCardRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            // External
            moduleHelper.AddModuleConnector(daqCardRoot, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // External
            moduleHelper.AddAccessorySlot(daqCardRoot, "Connector0", 0, new[]
            {
                "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI"
            }, LocalizedStrings.Connector0);
            // External
            moduleHelper.AddAccessorySlot(daqCardRoot, "Connector1", 1, new[]
            {
                "68-Pin TB", "68-Pin Extended AI"
            }, LocalizedStrings.Connector1);
        }
    }
}
