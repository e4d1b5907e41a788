/*
 * Describes one multifunction I/O device for the catalog. Build asks the builder for a device
 * helper, creates a root element of kind MSeriesUSBDeviceKind, and then attaches fixed values to
 * that root with builder.SetValue: soft front panel names, analog, counter and digital channel
 * names, digital power-up states and discovery flags. Every SetValue call targets the root
 * returned by CreateRoot, so that call has to come first. After the values, a USB connector is
 * made through a second helper, marked upstream and attached, and one accessory slot named
 * Connector0 is added with the five accessory names it accepts.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents a NI USB-6251 Mass Termination device in the catalog.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6251MassTermination_72A0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x72A0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6251MassTermination_72A0CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// This catalog item's qualified name.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("GALTAVO6251MassTermination_72A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched once and reused at the end of Build for AddConnector
            // and AddAccessorySlot, so the root it creates stays the single element all later
            // calls refer to.
            var deviceBuilder = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument is the same text as the local part of the static Name field,
            // which ties the created root to this catalog entry.
            var root = deviceBuilder.CreateRoot(
                MSeriesUSBDeviceKind.Name, 
               LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6251MassTermination_72A0"
                );
             
            // Soft front panel identifiers listed for the device: seven strings, one per panel
            // type the root reports as supported.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });

            // Sixteen analog input names, ai0 through ai15, written in string sort order rather
            // than numeric order, so ai10 to ai15 sit between ai1 and ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
            {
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
            // Fifteen internal analog channel names, each written as a pair joined by "_vs_"; they
            // are kept apart from the user channels listed in AIChannels above.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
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
            // Two analog output names; the internal list above has one "_aoN_vs_aognd" entry for
            // each of them.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[]
            {
            "ao0",
            "ao1"
            });
            // Counter input and counter output share ctr0 and ctr1; only the output list adds
            // freqout, so the output list has three names against two here.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
            "ctr0",
            "ctr1"
            });
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
            "ctr0",
            "ctr1",
            "freqout"
            });
            // Three ports of eight lines each give 24 digital input lines, named "portN/lineM";
            // the same 24 names appear again for output and for power-up states.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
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
            // Port names match the port prefixes used in DILines, port0 to port2.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
                {
                "port0",
                "port1",
                "port2"
                });
            // Digital output lines repeat the input list entry for entry, so every line is listed
            // for both directions.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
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
            // Output ports repeat the input port list.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
                {
                "port0",
                "port1",
                "port2"
                });

            // The lines whose power-up state is listed: the same 24 names as DILines and DOLines.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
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
            // Exactly 24 entries, one for each line named just above, and every one is Tristate;
            // adding or removing a line there means changing this count to match.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]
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
            // Marks the power-up state values above as applying to this device.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The enum value None is cast to int before storing, so the stored value is a plain
            // integer, not the enum type.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
            // Self-test support is stored the same way, as the int of None.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // Unlike reset and self-test, self-calibration is stored as a plain true.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Add the USB connector
            var connectorCreator = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The first argument is a qualified name in "{namespace}local" form; "USB" is the text
            // passed after the display name.
            var connector = connectorCreator.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");

            // Configure the new physical connector
            connectorCreator.SetConnectorDirection(connector, ConnectorDirection.Upstream);

            // Add it to the device
            deviceBuilder.AddConnector(root, connector);

            // Adds one slot named Connector0 at index default(int), which is 0, and lists the five
            // accessory names it accepts, with a localized label last.
            deviceBuilder.AddAccessorySlot(
                root, 
                "Connector0", 
                default(int), 
                new[]
                {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16"
                },
                LocalizedStrings.Connector0
                );
        }
    }
}
