/*
 * Builds a catalog item that describes one fixed hardware configuration. Build gets a device
 * helper from the builder and creates a root process of the M Series USB device kind. It then
 * attaches each capability to that root with builder.SetValue calls keyed by DAQmx, soft front
 * panel and discovery symbols. Every channel, line and port list is hard-coded, and the attributes
 * mark the item for no hardware detection. Last, a USB connector is created, directed into the bus
 * host and attached, and two accessory slots are added through the same device helper cast to its
 * accessory interface.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SCT;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// NationalInstruments.SystemManagement.CatalogItem for GALTAVO-6289 acquired with the NI USB-7344 bundle.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6289MassTermination_7344CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareDetectionMetadata(HardwareDetection.NoDetection)]
    [WithHardwareIdentifierMetadata(2, 0x_39_23, 0x_73_44)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class GALTAVO6289MassTermination_7344CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Identifier for the 6289 with the 7344 bundle.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6289MassTermination_7344", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Function to build this item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper instance creates the root here and later attaches the USB connector
            // and, through a cast, the accessory slots, so it is fetched once at the top.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The third argument repeats the local part of the static Name as a literal, so
            // renaming one does not change the other; every later SetValue and Add call targets
            // the returned root.
            IProcess root = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6289MassTermination_7344");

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

            // Channels
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]
            {
                "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19",
                "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29",
                "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9",
            });
            // The 32 user channels above, ai0 to ai31, are sorted as strings, which is why ai10
            // follows ai1; these 17 underscore-prefixed names are stored under their own symbol,
            // apart from AIChannels.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd",
                "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi",
            });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
            // Counters ctr0 and ctr1 appear under both the counter input and counter output
            // symbols; only the output list adds freqout.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Like the analog list, these lines are sorted as strings, giving 48 names:
            // port0/line0 to line31 in text order, then 8 lines each on port1 and port2.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13",
                "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19",
                "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
                "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3",
                "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7",
            });
            // Each port named here is the prefix of the lines above, so a port change means
            // editing both lists.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            // The output lines match the input lines name for name and in the same order, so both
            // directions cover the same 48 lines.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13",
                "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19",
                "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
                "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3",
                "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7",
            });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            // Digital power-up states
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15",
                "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23",
                "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31",
                "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7",
            });
            // Enumerable.Repeat builds 48 Tristate values, one for each name in
            // DigitalPowerUpStateLines (32 on port0 plus 8 each on port1 and port2). That list is
            // in numeric order, unlike the DI and DO lists. A change to the number of lines there
            // needs the same change to this count.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, Enumerable.Repeat(DigitalPowerUpStatesEnum.Tristate, 48).ToArray());
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Discovery
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // External Connectors
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is created from the UsbConnector type in the common system model
            // namespace, takes its display name from UsbConnectorCatalogItem and is named "USB" on
            // this device.
            IProcess usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the connector before AddConnector attaches it to the root
            // through the device helper.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.PushedIntoBusHost);
            deviceHelper.AddConnector(root, usbConnector);


            // Slots
            var slotProvider = (IAccessoryConnectorHighLevelHelper)deviceHelper;
            // The cast on the line above is an explicit C# cast, so it throws InvalidCastException
            // if the device helper does not also implement IAccessoryConnectorHighLevelHelper.
            // This slot is named Connector0, has index 0 and accepts the five 68-pin accessory
            // names listed.
            slotProvider.AddAccessorySlot(root, "Connector0", 0,
                                          new[]
                                          {
                                              "68-Pin TB",
                                              "68-Pin SC",
                                              "Base 68-Pin BNC",
                                              "Extended 68-Pin BNC",
                                              "68-Pin MIO16"
                                          },
                                          LocalizedStrings.Connector0);


            // Connector1 takes index 1 and the same five accessory names; only its name, index and
            // label differ from Connector0.
            slotProvider.AddAccessorySlot(root, "Connector1", 1,
                                          new[]
                                          {
                                              "68-Pin TB",
                                              "68-Pin SC",
                                              "Base 68-Pin BNC",
                                              "Extended 68-Pin BNC",
                                              "68-Pin MIO16"
                                          },
                                          LocalizedStrings.Connector1);
        }
    }
}
