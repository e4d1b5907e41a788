/*
 * Describes one USB multifunction I/O device model to the system catalog by filling in the builder
 * passed to Build. Build first gets a device helper and creates the root hardware element, and
 * every later SetValue and device-helper call targets that same element. The channel, line and
 * port name lists are written as literal string lists. They are followed by digital power-up
 * settings, reset, self-test and calibration values, one USB input connector and two accessory
 * slots. The class attributes carry the export, license metadata, a hardware identifier and a
 * manual detection setting, and Build keeps no state between calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using static NationalInstruments.SystemManagement.DiscoverySymbols;
using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;
using static NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for GALTAVO6225RTSI_734F; apart from its names and the last hardware identifier
    /// number, it matches the 734E entry exactly.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6225RTSI_734FCatalogItem), AccessModifier = CatalogAccessModifier.Manufacturer)]
    [WithHardwareIdentifierMetadata(2,14627, 29519)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    public class GALTAVO6225RTSI_734FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Qualified XML name for this item, combining the local name GALTAVO6225RTSI_734F with the
        /// plugin's SystemModel namespace; the local part is the same text Build passes as the
        /// third argument to CreateRoot, so renaming one means renaming the other.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("GALTAVO6225RTSI_734F","http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Declares the whole device through the supplied builder and returns nothing; the root
        /// element is created first because every value and connector below is attached to it.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Fetched once and reused at the end for AddConnector and both AddAccessorySlot calls.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Uses the MSeriesUSBDeviceKind name, the same kind given as the generic argument of
            // ICatalogItemExport, plus a localized display label; the returned element is the
            // target of every following SetValue.
            var hardware = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6225RTSI_734F");
            //SoftFrontPanel and DAQmx properties
            builder.SetValue(hardware, SupportedSoftFrontPanels,new List<string>{
            "NationalInstruments.InstrumentFramework.AnalogInput",
            "NationalInstruments.InstrumentFramework.AnalogOutput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
			"NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // 80 analog input names, ai0 through ai79, kept in ordinal string order rather than
            // numeric order: "ai10" comes before "ai2" because the character '1' sorts before '2',
            // so a new name has to be placed at its ordinal position to keep that order.
            builder.SetValue(hardware, AIChannels, new List<string> { 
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
            "ai9"});
            
            // 15 internal analog input names in the same ordinal order, where uppercase sorts
            // before lowercase: "_calSrcMid_vs_aignd" comes before "_calref_vs_aignd" because 'S'
            // precedes 'r'.
            builder.SetValue(hardware, AIInternalChannels, new List<string> { 
            "_ai0_vs_calSrcHi",
            "_ai8_vs_calSrcHi",
            "_aignd_vs_aignd",
            "_aignd_vs_aisense",
            "_aignd_vs_aisense2",
            "_aignd_vs_calSrcHi",
            "_ao0_vs_aognd",
            "_ao1_vs_aognd",
            "_boardTempSensor_vs_aignd",
            "_calSrcHi_vs_aignd",
            "_calSrcHi_vs_calSrcHi",
            "_calSrcLo_vs_aignd",
            "_calSrcMid_vs_aignd",
            "_calref_vs_aignd",
            "_calref_vs_calSrcHi"});
            // Two analog output channels; the same names appear in the internal list above as
            // _ao0_vs_aognd and _ao1_vs_aognd.
            builder.SetValue(hardware, AOChannels, new List<string> { "ao0", "ao1"});
            builder.SetValue(hardware, CIChannels, new List<string> { "ctr0", "ctr1"});
            // Counter output has one more name than counter input, because freqout is listed only
            // here, beside ctr0 and ctr1.
            builder.SetValue(hardware, COChannels, new List<string> { "ctr0", "ctr1", "freqout"});
            // 24 input lines, made of three ports with eight lines each and written as port/line;
            // every port prefix is one of the three names in DIPorts.
            builder.SetValue(hardware, DILines, new List<string> { 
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
            "port2/line7"});
            builder.SetValue(hardware, DIPorts, new List<string> { "port0","port1","port2"});
            // Output lines repeat exactly the 24 input line names, so each digital line is listed
            // for both directions.
            builder.SetValue(hardware, DOLines, new List<string> { 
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
            "port2/line7"});
            builder.SetValue(hardware, DOPorts, new List<string> { "port0","port1","port2"});
            // The same 24 line names once more, in the same order as DigitalPowerUpStates below;
            // both lists have 24 entries, so the nth line lines up with the nth state.
            builder.SetValue(hardware, DigitalPowerUpStateLines, new List<string> { 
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
            "port2/line7"});
            // One Tristate value for each power-up line, 24 in all; adding or removing a line
            // above without the matching change here leaves the two list lengths unequal.
            builder.SetValue(hardware, DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum> { 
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
            DigitalPowerUpStatesEnum.Tristate});
            // Set to true alongside the two power-up lists just defined.
            builder.SetValue(hardware, IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are both stored as the plain integer 1, not as named
            // constants.
            builder.SetValue(hardware, SupportedResetModes,1);
            builder.SetValue(hardware, SupportedSelfTestModes,1);
            builder.SetValue(hardware, SupportsSelfCalibration, true);
            // A second helper, this one for connectors, is taken from the same builder.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given as a brace-wrapped namespace followed by a local name,
            // with the display name from UsbConnectorCatalogItem and the label USB.
            var usbConnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Direction is set to Input before the connector is attached to the device on the next
            // line.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Input);
            deviceHelper.AddConnector(hardware, usbConnector);
            // Slot Connector0 at index 0 lists five accessory names, and the localized Connector0
            // string supplies its label; the extra spaces before some entries are layout only and
            // are not part of the strings.
            deviceHelper.AddAccessorySlot(hardware, "Connector0", 0,new string[] 
            {
             "68-Pin TB",
             "68-Pin SC",
            "Base 68-Pin BNC" ,
             "Extended 68-Pin BNC",
             "68-Pin MIO16"
            }, LocalizedStrings.Connector0);
            // Slot Connector1 at index 1 lists two accessories, and only "68-Pin TB" is shared
            // with Connector0; the comma after the last entry is allowed in a C# array initializer
            // and adds no element.
            deviceHelper.AddAccessorySlot(hardware, "Connector1", 1, new string[]
            {
             "68-Pin TB",
             "68-Pin Extended AI",
            }, LocalizedStrings.Connector1);
        }
    }
}
