/*
 * Describes one multifunction I/O device model to the system designer catalog, so the model can be
 * chosen by hand or matched by hardware detection through the identifier in the class attributes.
 * The export is marked internal and uses MSeriesUSBDeviceKind. Build runs once per instantiation
 * and works in three stages. It creates a root process through the device helper, then stores the
 * capability lists and discovery flags on that root, then adds a USB connector and two accessory
 * slots to it. Every later call targets the root, so CreateRoot must come first. The static Name
 * uses the same local name that Build passes to CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Represents catalog item that exports <see cref="GALTAVO6225RTSI_734FCatalogItem"/>.</summary>
    [ExportItemToCatalog(typeof(GALTAVO6225RTSI_734FCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    [WithHardwareIdentifierMetadata(2, 14627, 29519)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class GALTAVO6225RTSI_734FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>Name of instance being created when you instantiate the catalog item</summary>
        public static readonly XName Name = XName.Get("GALTAVO6225RTSI_734F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Builds the <see cref="IProcess"/> instance to be instantiated on explore system model panel when catalog item is instantiated.</summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The builder supplies the device helper. The same object creates the root, attaches
            // the connector and, through the interface conversion further down, adds the accessory
            // slots.
            IDeviceHighLevelHelper hardwareHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created with the device kind's name, a localized display string and an
            // instance name that matches the local part of Name. The final argument is passed as
            // null. All SetValue calls below write onto this returned process.
            IProcess root = hardwareHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6225RTSI_734F", null);
            // Lists the soft front panels the device supports, named by their fully qualified
            // identifiers.
            builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
                    // Holds 80 analog input names, ai0 through ai79. They are listed in ordinal
                    // string order, so ai10 follows ai1 and ai2 follows ai19. To keep that
                    // pattern, place any new name where it falls in string order, not numeric
                    // order.
                    builder.SetValue(root, DAQmxSymbols.AIChannels, new string[]
                    {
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
                        "ai9"
                    });
            // Holds 15 internal analog input channels, kept separate from the user-facing list
            // above. Each name has the form _source_vs_reference, for example _ao0_vs_aognd. They
            // appear in ordinal string order, so entries starting with _calSrc come before
            // _calref.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[]
            {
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
                "_calref_vs_calSrcHi"
            });
            // Holds two analog output channels. Their names match the ao0 and ao1 sources used in
            // the internal channel list above.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0",
                "ao1"
            });
            // Holds the two counters available for input.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1"
            });
            // Output counters include the same two counters plus freqout, so counter output lists
            // three names and counter input lists two.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]
            {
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
            // Holds the port names that group the lines above. Each of the three ports owns eight
            // lines in the line lists.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });
            // Holds the same 24 lines as the input list, so every digital line can also serve as
            // an output.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]
            {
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
            // Holds the same three port names as the input port list.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]
            {
                "port0",
                "port1",
                "port2"
            });
            // Names the 24 lines that take a power-up state. The list is identical to the digital
            // line lists above.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {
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
            // Holds 24 Tristate values, the same count as the power-up line list above. When a
            // line is added to or removed from that list, change this array to match.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate
            });
            // Marks power-up state configuration as available, alongside the two power-up arrays
            // above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The discovery symbols take int values, so each enum is cast. Here the reset mode
            // stored is None.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None));
            // Stores Basic as the self-test mode, cast to int like the reset mode.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic));
            // Stores self-calibration support as a plain bool, unlike the int-cast mode values.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // A second helper from the same builder creates and configures connector processes.
            // Device-level attachment stays with the device helper.
            IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is named by a string in the {namespace}localname form that XName
            // uses. It is given the USB connector's display name and the instance name USB.
            IProcess connector = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The connector is marked as upstream before it is attached to the root.
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            // Attaches the configured connector to the root. This call must follow CreateRoot and
            // SetConnectorDirection.
            hardwareHighLevelHelper.AddConnector(root, connector);
            // The device helper is assigned to this interface without a cast, which C# allows only
            // because its type converts to IAccessoryConnectorHighLevelHelper. No new helper is
            // fetched.
            IAccessoryConnectorHighLevelHelper accessorySlotHighLevelHelper = hardwareHighLevelHelper;
            // Adds slot Connector0 at index 0, with the accessory names it offers and a localized
            // label.
            accessorySlotHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC","68-Pin MIO16" }, LocalizedStrings.Connector0);
            // Adds slot Connector1 at index 1, which offers two accessories. 68-Pin TB is offered
            // on both slots.
            accessorySlotHighLevelHelper.AddAccessorySlot(root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin Extended AI" }, LocalizedStrings.Connector1);

        }
    }
}
