/*
 * Describes one PXIe multifunction module of the X Series kind as a private catalog entry built
 * from constant data. Build creates the root process through the module helper and attaches
 * channel lists for analog input, analog output, counter input and output, and digital ports and
 * lines. It then adds digital power-up settings, discovery capabilities, a PXIe slot connector and
 * two accessory slots. Every value is a literal, so changing the module's capabilities means
 * editing these arrays. Each call targets the root returned by CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec6345_77A5C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.OnlyWithExplicitRequest)]
    [WithHardwareIdentifierMetadata(1, 4243, 2007352516)]
    [PartMetadata("LicenseIdentifier", new[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    public class JalmeTec6345_77A5C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec6345_77A5C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = moduleHelper.CreateRoot(
                XSeriesPXIeModuleKind.Name,
                LocalizedStrings.PXIMultifunctionIOModule,
                "JalmeTec6345_77A5C4C4",
                null,
                1);
            // Lists soft front panels for analog, counter and digital input and output, covering
            // each channel family set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // The 80 physical channel names ai0 to ai79 are stored in string order, not numeric
            // order. For example, ai10 follows ai1 and ai8 comes near the end.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9"});
            // Fourteen internal channel names, each of the form _source_vs_reference, are kept
            // apart from the physical AIChannels list.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] {"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] {"ao0", "ao1"});
            // Counters ctr0 to ctr3 appear in both the input and output lists. The output list
            // adds freqout, giving five output channels against four input channels.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] {"ctr0", "ctr1", "ctr2", "ctr3"});
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] {"ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // Three ports of eight lines give 24 names, port0/line0 through port2/line7. The same
            // list is repeated for outputs and for power-up state lines.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] {"port0", "port1", "port2"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0", "port1", "port2"});
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // Every entry is Tristate, the high-impedance state, for the power-up lines listed
            // above.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] {DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test are both set to 1, and self-calibration is enabled, unlike two
            // of the other items here.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // This is a direct cast, so it throws InvalidCastException if the helper does not
            // implement the accessory interface. Both slots below depend on it.
            IAccessoryConnectorHighLevelHelper accessoryHighLevelHelper = (IAccessoryConnectorHighLevelHelper) moduleHelper;
            // Connector0 at index 0 accepts five accessory names, while Connector1 at index 1
            // accepts only two.
            accessoryHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, LocalizedStrings.Connector0);
            accessoryHighLevelHelper.AddAccessorySlot(root, "Connector1", 1, new[] {"68-Pin TB", "68-Pin Extended AI"}, LocalizedStrings.Connector1);
        }
    }
}
