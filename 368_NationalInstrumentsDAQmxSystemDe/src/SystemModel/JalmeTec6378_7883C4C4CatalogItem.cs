/*
 * Describes one PXIe multifunction I/O module to the system catalog by filling in a builder, and
 * holds no state. Build creates the root element under XSeriesPXIeModuleKind. It then sets on that
 * element the soft front panels and the analog-input, analog-output, counter-input and
 * counter-output channels. It also sets the digital input and output lines and ports, and a
 * per-line digital power-up state. After that come the reset, self-test and self-calibration
 * values. Last, it adds a PXIe module connector and two accessory slots that accept the same
 * accessory list. Every call targets the element returned by CreateRoot, so that call comes first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These attributes export the class with public access and carry the same two license
    /// identifiers as the other catalog items in this folder, listed in the other order. They also
    /// mark the hardware as detectable, give it a numeric identifier, and link it to
    /// PxiePeripheralConnectorCatalogItem with the values 1 and 0.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6378_7883C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new object[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x7883C4C4)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6378_7883C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // The local part of this name is the identifier string that Build passes to CreateRoot.
        public static readonly XName Name = XName.Get("JalmeTec6378_7883C4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        // Build writes every property onto one element and returns nothing. The order of the
        // SetValue calls matters only in that the element must already exist.
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the multifunction kind and label, not the analog-input kind used by
            // the other items in this folder.
            var element = highLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule,
                "JalmeTec6378_7883C4C4", null, 1);
            // These panel identifiers cover analog input and output, counter input and output, and
            // digital input and output.
            builder.SetValue(element, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // There are 16 analog-input channels, ai0 to ai15, in string sort order, so ai10 to
            // ai15 come right after ai1.
            builder.SetValue(element, DAQmxSymbols.AIChannels, new[] {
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
            // There are four analog-output channels, ao0 to ao3.
            builder.SetValue(element, DAQmxSymbols.AOChannels, new[] {
                "ao0", 
                "ao1", 
                "ao2", 
                "ao3"
            });
            // The counter-input list holds ctr0 to ctr3.
            builder.SetValue(element, DAQmxSymbols.CIChannels, new[] {
                "ctr0", 
                "ctr1", 
                "ctr2", 
                "ctr3"
            });
            // Counter output uses the same four counters plus freqout, which makes five names.
            builder.SetValue(element, DAQmxSymbols.COChannels, new[] {
                "ctr0", 
                "ctr1", 
                "ctr2", 
                "ctr3", 
                "freqout"
            });
            // There are 48 digital-input lines: 32 on port0 and 8 each on port1 and port2. Port0
            // is in string sort order, so line10 follows line1.
            builder.SetValue(element, DAQmxSymbols.DILines, new[] {
                "port0/line0", 
                "port0/line1", 
                "port0/line10", 
                "port0/line11", 
                "port0/line12", 
                "port0/line13", 
                "port0/line14", 
                "port0/line15", 
                "port0/line16", 
                "port0/line17", 
                "port0/line18", 
                "port0/line19", 
                "port0/line2", 
                "port0/line20", 
                "port0/line21", 
                "port0/line22", 
                "port0/line23", 
                "port0/line24", 
                "port0/line25", 
                "port0/line26", 
                "port0/line27", 
                "port0/line28", 
                "port0/line29", 
                "port0/line3", 
                "port0/line30", 
                "port0/line31", 
                "port0/line4", 
                "port0/line5", 
                "port0/line6", 
                "port0/line7", 
                "port0/line8", 
                "port0/line9", 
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
            // These are the three port names that the line lists above are grouped under.
            builder.SetValue(element, DAQmxSymbols.DIPorts, new[] {
                "port0", 
                "port1", 
                "port2"
            });
            // The digital-output lines are the same 48 names in the same order as the
            // digital-input lines.
            builder.SetValue(element, DAQmxSymbols.DOLines, new[] {
                "port0/line0", 
                "port0/line1", 
                "port0/line10", 
                "port0/line11", 
                "port0/line12", 
                "port0/line13", 
                "port0/line14", 
                "port0/line15", 
                "port0/line16", 
                "port0/line17", 
                "port0/line18", 
                "port0/line19", 
                "port0/line2", 
                "port0/line20", 
                "port0/line21", 
                "port0/line22", 
                "port0/line23", 
                "port0/line24", 
                "port0/line25", 
                "port0/line26", 
                "port0/line27", 
                "port0/line28", 
                "port0/line29", 
                "port0/line3", 
                "port0/line30", 
                "port0/line31", 
                "port0/line4", 
                "port0/line5", 
                "port0/line6", 
                "port0/line7", 
                "port0/line8", 
                "port0/line9", 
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
            // The output ports match the input ports: port0, port1 and port2.
            builder.SetValue(element, DAQmxSymbols.DOPorts, new[] {
                "port0", 
                "port1", 
                "port2"
            });
            // These are the same 48 lines as the digital input and output lists. Here, though,
            // port0 is in numeric order, line0 to line31, not string order.
            builder.SetValue(element, DAQmxSymbols.DigitalPowerUpStateLines, new[] {
                "port0/line0", 
                "port0/line1", 
                "port0/line2", 
                "port0/line3", 
                "port0/line4", 
                "port0/line5", 
                "port0/line6", 
                "port0/line7", 
                "port0/line8", 
                "port0/line9", 
                "port0/line10", 
                "port0/line11", 
                "port0/line12", 
                "port0/line13", 
                "port0/line14", 
                "port0/line15", 
                "port0/line16", 
                "port0/line17", 
                "port0/line18", 
                "port0/line19", 
                "port0/line20", 
                "port0/line21", 
                "port0/line22", 
                "port0/line23", 
                "port0/line24", 
                "port0/line25", 
                "port0/line26", 
                "port0/line27", 
                "port0/line28", 
                "port0/line29", 
                "port0/line30", 
                "port0/line31", 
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
            // There are 48 states, all Tristate, which is the same count as the 48 power-up lines
            // above. If a line is added to or removed from that list, this one needs a matching
            // change to keep the counts equal.
            builder.SetValue(element, DAQmxSymbols.DigitalPowerUpStates, new[] {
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
                DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate
            });
            // This flag marks the power-up line and state lists above as supported for this
            // module.
            builder.SetValue(element, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(element, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetDevice);
            builder.SetValue(element, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.RunSelfTest);
            // Self-calibration is reported as supported. Reset and self-test each store one mode
            // cast to int.
            builder.SetValue(element, DiscoverySymbols.SupportsSelfCalibration, true);
            // Casting the "{namespace}local" string to XName splits it into namespace and local
            // name. The connector is registered as "PXIe".
            highLevelHelper.AddModuleConnector(element, 
                new SlotConnectorInfo("PXIe", (XName)"{http://www.vendor.example/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // The first accessory slot is at index 0 and accepts five accessory names. Its label
            // comes from LocalizedStrings.Connector0.
            highLevelHelper.AddAccessorySlot(element, "Connector0", 0, 
                new[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, 
                LocalizedStrings.Connector0);
            // The second slot is at index 1 and accepts the same five accessory names as
            // Connector0. Only its name, index and label differ.
            highLevelHelper.AddAccessorySlot(element, "Connector1", 1, 
                new[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, 
                LocalizedStrings.Connector1);
        }
    }
}
