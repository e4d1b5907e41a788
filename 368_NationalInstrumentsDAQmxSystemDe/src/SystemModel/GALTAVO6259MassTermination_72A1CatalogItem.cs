/*
 * Registers one catalog entry of kind MSeriesUSBDeviceKind and builds its hardware definition in
 * Build. Build gets a device helper from the builder and creates the root definition with it. It
 * then stores each property on that root through builder.SetValue: soft front panel names, analog,
 * counter and digital channel names, digital power-up states, and reset, self-test and
 * self-calibration support. It ends by attaching a USB input connector and two accessory slots
 * through the helpers. The static Name combines the catalog item name with the catalog namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports a definition of the USB-6259 Mass Termination device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6259MassTermination_72A1CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x72A1)]
    [WithHardwareDetectionMetadata(HardwareDetection.DriverOnly)]
    public class GALTAVO6259MassTermination_72A1CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Builds the specified <paramref name="builder" />.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper object is used again at the end as an accessory connector helper, so
            // it is kept in a local for the whole method.
            var halHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Every later SetValue and helper call takes the definition returned here, so this
            // call has to come first. The third argument repeats the class name.
            // hardwareIdentifier is null, which leaves the numbers on the class attribute as the
            // only hardware identifier in this file.
            var hardwareDefinition = halHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6259MassTermination_72A1", hardwareIdentifier: null);

            // The panel names cover each channel type defined below: analog input and output,
            // counter input and output, and digital input and output. Each is written as a full
            // type name string.
            builder.SetValue(hardwareDefinition, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });


            #region Physical channel definitions
            // Thirty-two analog input channels, ai0 to ai31, in text order rather than numeric
            // order. That is why ai10 to ai19 follow ai1 and ai2 comes after ai19. A new channel
            // keeps this order only if it is sorted as text.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.AIChannels, new string[] {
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
                "ai9",
            });


            // Seventeen internal analog input channels, each named _X_vs_Y and kept apart from
            // AIChannels. The order is ordinal, with capitals before lower case, which is why
            // _calSrcMid_vs_aignd sits ahead of _calref_vs_aignd.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.AIInternalChannels, new string[] {
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_ao0_vs_aognd",
                "_ao1_vs_aognd",
                "_ao2_vs_aognd",
                "_ao3_vs_aognd",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi",
            });


            // Four analog outputs, ao0 to ao3. The same four names appear in the _aoN_vs_aognd
            // entries of the internal channel list above.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.AOChannels, new string[] {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
            });


            // Two counter input channels, with the same ctr0 and ctr1 names that the counter
            // output list reuses.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.CIChannels, new string[] {
                "ctr0",
                "ctr1",
            });


            // Counter outputs reuse ctr0 and ctr1 and add freqout, so this list has three entries
            // against two for counter input.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.COChannels, new string[] {
                "ctr0",
                "ctr1",
                "freqout",
            });


            builder.SetValue(hardwareDefinition, DAQmxSymbols.DILines, new string[] {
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
                "port2/line7",
            });


            // These three names match the port prefixes used in the line list above.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DIPorts, new string[] {
                "port0",
                "port1",
                "port2",
            });


            // The same 48 lines as DILines, in the same text order, so every line is listed for
            // both input and output.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DOLines, new string[] {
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
                "port2/line7",
            });


            // The same three ports as DIPorts.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DOPorts, new string[] {
                "port0",
                "port1",
                "port2",
            });

            #endregion

            #region Power-up definitions

            // The same 48 lines as DILines and DOLines, but here in numeric order, so line9 comes
            // before line10. This list is written out separately, so a change to the line set has
            // to be made in all three lists.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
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
                "port2/line7",
            });


            // Holds 48 values, all Tristate, which equals the count of the power-up line list just
            // set. Adding or removing a line there leaves the two counts unequal unless this array
            // changes as well.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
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
                DigitalPowerUpStatesEnum.Tristate,
            });


            // Only the per-line states and this support flag are set. This definition sets no
            // power-up logic family value and no logic family support flag.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            #endregion

            // Both the reset and self-test modes are stored as int casts of the enum values, not
            // as the enum types.
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportedResetModes, (int)ResetMode.SoftwareOnly);
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.SoftwareOnly);
            // Self-calibration is reported as supported for this device.
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportsSelfCalibration, true);

            // The USB connector is built with a separate connector helper and given its direction.
            // Only then is it attached to the root by the device helper.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is an XName cast from a string in expanded {namespace}local-name
            // form. The display name comes from UsbConnectorCatalogItem, and the instance name is
            // USB.
            var usbConnector = connectorHelper.CreateInstance((System.Xml.Linq.XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Input);

            // Attaches the configured connector to the root, so the definition now carries it
            // alongside the channel properties.
            halHelper.AddConnector(hardwareDefinition, usbConnector);

            // This assignment compiles without a cast, so the device helper's type converts
            // implicitly to IAccessoryConnectorHighLevelHelper. No second helper is fetched from
            // the builder.
            IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = halHelper;
            // Adds slot Connector0 at index 0 with its localized label. The slot accepts five
            // accessory kinds, each named by string.
            accessoryConnectorHelper.AddAccessorySlot(hardwareDefinition, "Connector0", 0, new[] {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16"
                }, LocalizedStrings.Connector0);
            // Connector1 at index 1 accepts the same five accessories. The list is written out a
            // second time, so editing one slot's accessories does not change the other.
            accessoryConnectorHelper.AddAccessorySlot(hardwareDefinition, "Connector1", 1, new[] {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16"
                }, LocalizedStrings.Connector1);
        }

        /// <summary>
        /// The name of the resource.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get(CatalogNames.GALTAVO6259MassTermination_72A1CatalogItemName, CatalogNames.Namespace);
    }
}
