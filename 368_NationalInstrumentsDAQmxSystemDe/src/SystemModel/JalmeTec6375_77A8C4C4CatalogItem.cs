 /*
  * Registers one PXIe multifunction I/O module type in the system-designer catalog. The class
  * attributes export it and attach hardware-identifier, bus-detection, PXIe-slot and license
  * metadata; Build fills in the catalog entry when the catalog calls it. Build gets a module
  * helper from the builder and creates the root process under XSeriesPXIeModuleKind. Every later
  * value is written onto that process, so CreateRoot must run first. It stores the soft front
  * panels on offer, the physical and internal channel names, the digital ports and lines with
  * their power-up states, and the discovery capabilities. It then adds a PXIe slot connector and
  * four accessory slots.
  */
 using NationalInstruments.SourceModel;
 using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
 using NationalInstruments.SystemModel;
 using System.ComponentModel.Composition;
 using NationalInstruments.SourceModel.Envoys;
 using System.Xml.Linq;
 using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Represents a catalog item for a specific module.</summary>
    [ExportItemToCatalog(typeof(JalmeTec6375_77A8C4C4CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 2007549124)]
    [WithHardwareDetectionMetadata(HardwareDetection.BusIntrospection)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class JalmeTec6375_77A8C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        /// <summary>
        /// An XName object that represents the fully qualified name of a catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6375_77A8C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");


        /// <summary>
        /// Called when a catalog item is built.
        /// </summary>
        /// <param name="builder">The object used for building a catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {     
            // The helper is reached by casting the builder to ICatalogBuilderHelper. An explicit
            // cast throws InvalidCastException if the builder does not implement that interface,
            // so Build depends on the builder passed in supporting it.
            IModuleHighLevelHelper moduleHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();

            // CreateRoot ties the entry to the XSeriesPXIeModuleKind kind, a localized display
            // name and the same identifier string used for Name. The returned process is the
            // target of every SetValue and connector call below, so nothing can be stored before
            // this call.
            IProcess process = moduleHelper.CreateRoot(XSeriesPXIeModuleKind.Name,
                                            LocalizedStrings.PXIMultifunctionIOModule,
                                            "JalmeTec6375_77A8C4C4",
                                            null, 1);

            // supported SFP faceplates
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                 "NationalInstruments.InstrumentFramework.AnalogInput",
                 "NationalInstruments.InstrumentFramework.AnalogOutput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // The physical analog-input channels are ai0 through ai207, listed in string order
            // rather than numeric order, so "ai10" and "ai100" come before "ai2". Keep that
            // ordering style if channels are added, so the list stays easy to check against the
            // range.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new string[] { 
                  "ai0",
                  "ai1",
                  "ai10",
                  "ai100",
                  "ai101",
                  "ai102",
                  "ai103",
                  "ai104",
                  "ai105",
                  "ai106",
                  "ai107",
                  "ai108",
                  "ai109",
                  "ai11",
                  "ai110",
                  "ai111",
                  "ai112",
                  "ai113",
                  "ai114",
                  "ai115",
                  "ai116",
                  "ai117",
                  "ai118",
                  "ai119",
                  "ai12",
                  "ai120",
                  "ai121",
                  "ai122",
                  "ai123",
                  "ai124",
                  "ai125",
                  "ai126",
                  "ai127",
                  "ai128",
                  "ai129",
                  "ai13",
                  "ai130",
                  "ai131",
                  "ai132",
                  "ai133",
                  "ai134",
                  "ai135",
                  "ai136",
                  "ai137",
                  "ai138",
                  "ai139",
                  "ai14",
                  "ai140",
                  "ai141",
                  "ai142",
                  "ai143",
                  "ai144",
                  "ai145",
                  "ai146",
                  "ai147",
                  "ai148",
                  "ai149",
                  "ai15",
                  "ai150",
                  "ai151",
                  "ai152",
                  "ai153",
                  "ai154",
                  "ai155",
                  "ai156",
                  "ai157",
                  "ai158",
                  "ai159",
                  "ai16",
                  "ai160",
                  "ai161",
                  "ai162",
                  "ai163",
                  "ai164",
                  "ai165",
                  "ai166",
                  "ai167",
                  "ai168",
                  "ai169",
                  "ai17",
                  "ai170",
                  "ai171",
                  "ai172",
                  "ai173",
                  "ai174",
                  "ai175",
                  "ai176",
                  "ai177",
                  "ai178",
                  "ai179",
                  "ai18",
                  "ai180",
                  "ai181",
                  "ai182",
                  "ai183",
                  "ai184",
                  "ai185",
                  "ai186",
                  "ai187",
                  "ai188",
                  "ai189",
                  "ai19",
                  "ai190",
                  "ai191",
                  "ai192",
                  "ai193",
                  "ai194",
                  "ai195",
                  "ai196",
                  "ai197",
                  "ai198",
                  "ai199",
                  "ai2",
                  "ai20",
                  "ai200",
                  "ai201",
                  "ai202",
                  "ai203",
                  "ai204",
                  "ai205",
                  "ai206",
                  "ai207",
                  "ai21",
                  "ai22",
                  "ai23",
                  "ai24",
                  "ai25",
                  "ai26",
                  "ai27",
                  "ai28",
                  "ai29",
                  "ai3",
                  "ai30",
                  "ai31",
                  "ai32",
                  "ai33",
                  "ai34",
                  "ai35",
                  "ai36",
                  "ai37",
                  "ai38",
                  "ai39",
                  "ai4",
                  "ai40",
                  "ai41",
                  "ai42",
                  "ai43",
                  "ai44",
                  "ai45",
                  "ai46",
                  "ai47",
                  "ai48",
                  "ai49",
                  "ai5",
                  "ai50",
                  "ai51",
                  "ai52",
                  "ai53",
                  "ai54",
                  "ai55",
                  "ai56",
                  "ai57",
                  "ai58",
                  "ai59",
                  "ai6",
                  "ai60",
                  "ai61",
                  "ai62",
                  "ai63",
                  "ai64",
                  "ai65",
                  "ai66",
                  "ai67",
                  "ai68",
                  "ai69",
                  "ai7",
                  "ai70",
                  "ai71",
                  "ai72",
                  "ai73",
                  "ai74",
                  "ai75",
                  "ai76",
                  "ai77",
                  "ai78",
                  "ai79",
                  "ai8",
                  "ai80",
                  "ai81",
                  "ai82",
                  "ai83",
                  "ai84",
                  "ai85",
                  "ai86",
                  "ai87",
                  "ai88",
                  "ai89",
                  "ai9",
                  "ai90",
                  "ai91",
                  "ai92",
                  "ai93",
                  "ai94",
                  "ai95",
                  "ai96",
                  "ai97",
                  "ai98",
                  "ai99"
            });

            // The internal analog-input paths all follow the pattern of a leading underscore and
            // two terminal names joined by "_vs_". They are stored under a separate symbol from
            // the physical channels above, so they stay out of the ai list.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new string[] {
                  "_ai0_vs_calSrcHi",
                  "_ai8_vs_calSrcHi",
                  "_aignd_vs_aignd",
                  "_aignd_vs_aisense",
                  "_aignd_vs_aisense2",
                  "_aignd_vs_aisense3",
                  "_aignd_vs_aisense4",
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

            // The module has two analog-output channels.
            builder.SetValue(process, DAQmxSymbols.AOChannels, new string[] {
                 "ao0",
                "ao1"
            });

            // There are four counter-input channels, ctr0 to ctr3. The same counter names appear
            // again in the counter-output list below.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new string[] {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });

            // The counter-output list repeats ctr0 to ctr3 and adds "freqout", which appears only
            // here and not among the counter inputs.
            builder.SetValue(process, DAQmxSymbols.COChannels, new string[] {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
                "freqout"
            });

            // There are three 8-bit ports, so 24 digital-input lines named "portN/lineM". The same
            // 24 names are repeated for digital output and power-up state lines.
            builder.SetValue(process, DAQmxSymbols.DILines, new string[] {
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

            // The port names here must match the "portN" prefixes used in the line lists: port0 to
            // port2.
            builder.SetValue(process, DAQmxSymbols.DIPorts, new string[] {
                  "port0",
                  "port1",
                  "port2"
            });

            // The digital-output lines are the same 24 port/line names as the input lines, so each
            // line is listed as usable in both directions.
            builder.SetValue(process, DAQmxSymbols.DOLines, new string[] {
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

            // These are the digital-output ports that group the output lines above.
            builder.SetValue(process, DAQmxSymbols.DOPorts, new string[] {
                
                "port0",
                "port1",
                "port2"
            });

            // These are the lines whose power-up state can be configured: the same 24 names, in
            // the same order, as the input and output lines.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
                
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

            // This holds 24 Tristate entries, one for each of the 24 names in
            // DigitalPowerUpStateLines and laid out in the same order. Adding or removing a line
            // there needs a matching change here so the two lengths stay equal.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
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

            // This flag is set alongside the two power-up lists above, marking that the module
            // supports configuring its digital power-up states.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Discovery capabilities are stored as plain values on the same process. The reset and
            // self-test mode values here are passed through as given.
            builder.SetValue(process,  DiscoverySymbols.SupportedResetModes, 1);
            // The self-test mode value is set the same way as the reset mode.
            builder.SetValue(process,  DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is marked as supported for this module.
            builder.SetValue(process,  DiscoverySymbols.SupportsSelfCalibration, true);

            // Add an slot connector for aggregating all modules.
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));

            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(process,"Connector0",0,new string[]{ "68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"},LocalizedStrings.Connector0);
            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(process,"Connector1",1,new string[]{ "68-Pin TB","68-Pin Extended AI"},LocalizedStrings.Connector1);
            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(process,"Connector2",2,new string[]{ "68-Pin TB","68-Pin Extended AI"},LocalizedStrings.Connector2);
            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(process,"Connector3",3,new string[]{ "68-Pin TB","68-Pin Extended AI"},LocalizedStrings.Connector3);
        }

    }
}
