/*
 * Declares the catalog entry for an X Series PXIe multifunction I/O module. It has analog input,
 * analog output, counter and digital channels, and two accessory connectors. Build creates the
 * root process under the X Series kind and then sets on it the soft front panel list, the channel
 * lists for each function, and digital power-up state data. After that it sets the discovery
 * values and finally attaches the PXIe connector and two accessory slots. The power-up lines and
 * states are two separate lists written one after the other, so their entries line up only as long
 * as both keep the same length and order.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec6349_763DC4C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new []{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 1983759556)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6349_763DC4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec6349_763DC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display string is the multifunction I/O resource, and every later call writes
            // onto the process returned here.
            IProcess rootProcess = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6349_763DC4C4", null, 1);
            builder.SetValue(rootProcess,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
            // As in the other entries, the 32 analog input names are in text order, so "ai10"
            // comes before "ai2".
            builder.SetValue(rootProcess,DAQmxSymbols.AIChannels, new []{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
            builder.SetValue(rootProcess,DAQmxSymbols.AOChannels, new []{"ao0","ao1"});
            // Counter input lists the four counters ctr0 to ctr3.
            builder.SetValue(rootProcess,DAQmxSymbols.CIChannels, new []{"ctr0","ctr1","ctr2","ctr3"});
            // Counter output repeats the four counters and adds "freqout", giving five entries.
            builder.SetValue(rootProcess,DAQmxSymbols.COChannels, new []{"ctr0","ctr1","ctr2","ctr3","freqout"});
            // The 24 digital input lines are three ports of eight lines each, named "portN/lineM"
            // and ordered by port and then by line.
            builder.SetValue(rootProcess,DAQmxSymbols.DILines, new []{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // These three port names are the prefixes used in the line lists above and below.
            builder.SetValue(rootProcess,DAQmxSymbols.DIPorts, new []{"port0","port1","port2"});
            builder.SetValue(rootProcess,DAQmxSymbols.DOLines, new []{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(rootProcess,DAQmxSymbols.DOPorts, new []{"port0","port1","port2"});
            // This is the same 24-line list as the digital input and output lines, and it is what
            // the power-up states are given for.
            builder.SetValue(rootProcess,DAQmxSymbols.DigitalPowerUpStateLines, new []{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // There are 24 states, one per line listed just above and all Tristate; adding or
            // removing a line means changing this list to the same length.
            builder.SetValue(rootProcess,DAQmxSymbols.DigitalPowerUpStates, new []{DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(rootProcess,DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedSelfTestModes, 1);
            // This is the only entry shown that reports self-calibration as supported.
            builder.SetValue(rootProcess,DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHighLevelHelper.AddModuleConnector(rootProcess,new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // The first slot, index 0, accepts five 68-pin accessory names.
            moduleHighLevelHelper.AddAccessorySlot(rootProcess,"Connector0",0,new []{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"},NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
            // The second slot, index 1, has its own localized label and accepts only the 68-pin TB
            // and the extended analog input accessory, so the two slots offer different choices.
            moduleHighLevelHelper.AddAccessorySlot(rootProcess,"Connector1",1,new []{"68-Pin TB","68-Pin Extended AI"},NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector1);
        }
    }
}
