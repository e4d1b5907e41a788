/*
 * Describes one PXI multifunction I/O module to the system designer catalog as a record of data
 * only. The class attributes export the item and tie it to a PXI hybrid connector, a license
 * identifier and a hardware identifier. Build then fills the supplied builder. It first creates a
 * root process through the module helper, then attaches channel, line, port, power-up, reset,
 * self-test and calibration values to that root, and finally adds the PXI slot connector and two
 * accessory connectors. Every later call uses the root returned by CreateRoot, so that call has to
 * stay first.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SMSymbols = NationalInstruments.SystemModel.Symbols;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attributes carry the export and hardware metadata, so Build never repeats the hardware
    /// identifier. The generic argument MSeriesPXIModuleKind matches the kind name passed to
    /// CreateRoot below.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6224_70F3CatalogItem))]                                     
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]  
    [PartMetadata("LicenseIdentifier",new[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType,4243,28915)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutomaticSecondaryDiscoverySupported)]
    public class NIPXI6224_70F3CatalogItem :  ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // Qualified catalog name of this item. Its local part is the same text passed as the third
        // argument of CreateRoot, so the two should be edited together.
        public static readonly XName Name = XName.Get("NIPXI6224_70F3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        // Returns nothing; every result lives in the builder under the root process. An exception
        // from a helper, such as the interface cast near the end, propagates out of Build and
        // leaves the earlier values already set.
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is fetched once and reused to create the root, to add the slot
            // connector and, after a cast, to add the accessory slots.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // hardwareIdentifier is left null here because the identifier is already given by the
            // class attribute; the module takes one slot.
            IProcess root = moduleHelper.CreateRoot(MSeriesPXIModuleKind.Name,
                                                     LocalizedStrings.PXIMultifunctionIOModule,
                                                     "NIPXI6224_70F3",
                                                     identifier: null,
                                                     numberOfSlotsTaken: 1);
            // Soft front panel identifiers are plain strings, so a misspelled name still compiles
            // and shows up only when the value is read back.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
            new[] {
                 "NationalInstruments.InstrumentFramework.AnalogInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Thirty-two analog input names, ai0 through ai31, in ordinal string order rather than
            // numeric order: ai1 is followed by ai10 through ai19 and only then by ai2. New
            // entries should follow the same ordering.
            builder.SetValue(root, DAQmxSymbols.AIChannels,
            new[] {
                 "ai0",
                 "ai1",
                 "ai10",
                 "ai11",
                 "ai12",
                 "ai13",
                 "ai14",
                 "ai15",
                 "ai16",
                 "ai17",
                 "ai18",
                 "ai19",
                 "ai2",
                 "ai20",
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
                 "ai4",
                 "ai5",
                 "ai6",
                 "ai7",
                 "ai8",
                 "ai9"
            });
            // Fourteen internal channel names, kept in a separate value from the AIChannels list
            // above. Each string is stored verbatim, leading underscore included.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels,
            new[] {
                 "_PXI_SCXIbackplane_vs_aignd",
                 "_ai0_vs_calSrcHi",
                 "_ai8_vs_calSrcHi",
                 "_aignd_vs_aignd",
                 "_aignd_vs_aisense",
                 "_aignd_vs_aisense2",
                 "_aignd_vs_calSrcHi",
                 "_boardTempSensor_vs_aignd",
                 "_calSrcHi_vs_aignd",
                 "_calSrcHi_vs_calSrcHi",
                 "_calSrcLo_vs_aignd",
                 "_calSrcMid_vs_aignd",
                 "_calref_vs_aignd",
                 "_calref_vs_calSrcHi"
            });
            // Counter inputs ctr0 and ctr1. The counter output list below reuses both names and
            // adds freqout, so an output name does not need a matching input entry.
            builder.SetValue(root, DAQmxSymbols.CIChannels,
            new[] {
                 "ctr0",
                 "ctr1"
            });
            builder.SetValue(root, DAQmxSymbols.COChannels,
            new[] {
                 "ctr0",
                 "ctr1",
                 "freqout"
            });
            // Forty-eight digital input lines: 32 on port0 and 8 each on port1 and port2. They are
            // again in ordinal string order, so port0/line2 comes after port0/line19.
            builder.SetValue(root, DAQmxSymbols.DILines,
            new[] {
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
            // These port names cover every prefix used in DILines above: port0, port1 and port2.
            builder.SetValue(root, DAQmxSymbols.DIPorts,
            new[] {
                 "port0",
                 "port1",
                 "port2"
            });
            // Digital output lines repeat the input list entry for entry: the same 48 names in the
            // same order, under the ports in DOPorts below.
            builder.SetValue(root, DAQmxSymbols.DOLines,
            new[] {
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
            // The output ports are identical to the input ports.
            builder.SetValue(root, DAQmxSymbols.DOPorts,
            new[] {
                 "port0",
                 "port1",
                 "port2"
            });
            // The same 48 lines as the digital lists, but in numeric order within each port, so
            // port0/line2 follows port0/line1 here. This list matches DILines and DOLines as a set
            // of names but not position by position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines,
            new[] {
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
            // Forty-eight entries, one per line in the list above, and every one is Tristate.
            // Adding or removing a line there means changing this array as well, to keep the two
            // counts equal.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates,
            new[] {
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
            // Flags that the power-up state lines and values above apply to this module.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode enum is cast to int, so the stored value is the enum's underlying
            // number and not the enum itself.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)DeviceResetMode.CommitReset);
            // The same int cast is used for the self-test mode; only the digital initialization
            // test mode is given.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)DeviceSelfTestMode.DigitalInitializationTest);
            // Self-calibration support is stored as a plain boolean on the root.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds the connector on the module side: slot type "PXI" and a connector type written
            // as a namespace in braces followed by a local name, the same form XName uses.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));                                     
            // A direct cast: if the object from GetHighLevelHelper does not implement the
            // accessory interface, it throws InvalidCastException, and Build stops after the slot
            // connector has already been added.
            var accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)moduleHelper;
            // Connector0 at index 0 accepts six accessory types, including "TB Requires PXI
            // VHDCI", which Connector1 does not list.
            accessoryConnectorHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
            // Connector1 at index 1 accepts the other five accessory types, with its own localized
            // label.
            accessoryConnectorHelper.AddAccessorySlot(root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }
}
