/*
 * Describes a second USB multifunction I/O device for the catalog. It follows the same build order
 * as the 75E1 item: create the root, set properties on it, then attach an upstream USB connector.
 * This device has more channels, a list of internal analog input channels and a wider port0. Build
 * ends by adding two accessory connector slots through the same device helper. Every property and
 * slot is set on the single root process created at the start of Build.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The identifier values and both license identifiers match the 75E1 item except for the last
    /// identifier value, 0x75E2.
    /// </summary>
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75E2)]
    [WithHardwareDetectionMetadata(HardwareDetection.Programmatic)]
    [ExportItemToCatalog(typeof(GALTAVO6363RTSIMT_75E2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO6363RTSIMT_75E2CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// The name used to recognize items of this type from the catalog.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6363RTSIMT_75E2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            //Create Root process
            IProcess result = helper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6363RTSIMT_75E2");
            
            builder.SetValue<System.Collections.Generic.IEnumerable<string>>(result, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The 32 analog input names are in string order, not numeric order: "ai10" follows
            // "ai1" and "ai2" comes after "ai19", so a name's position in this list is not its
            // channel number.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // There are 17 internal channels, each with a leading underscore and a "_vs_" pair.
            // They are kept under AIInternalChannels, apart from AIChannels, and the 75E1 item
            // sets no such property.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            // Four analog outputs; the internal list above has one "_aoN_vs_aognd" entry for each
            // of ao0 to ao3.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // The counter output list is the four counters plus "freqout", as in the 75E1 item.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Port0 has 32 lines and port1 and port2 have 8 each, giving 32 + 8 + 8 = 48 names.
            // Within port0 the names are sorted as strings, so "line10" follows "line1".
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // The port lists stay at three entries, port0 to port2, even though port0 is wider
            // here than in the 75E1 item.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // This list holds the same 48 lines as DILines but in numeric order. From the third
            // entry on, positions differ: here it is "port0/line2", while in DILines it is
            // "port0/line10".
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(result, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // There are 48 High values, the same count as the power-up line list above.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<DigitalPowerUpStatesEnum>>(result, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue<bool>(result, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue<int>(result, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(result, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Discovery capabilities are set to the same values as in the 75E1 item.
            builder.SetValue<bool>(result, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add USB port
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector is created, marked Upstream and attached to the root exactly as in
            // the 75E1 item.
            IProcess usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            helper.AddConnector(result, usbConnector);

            // No cast is needed, so IDeviceHighLevelHelper converts implicitly to
            // IAccessoryConnectorHighLevelHelper. The same helper object that built the root adds
            // the slots.
            IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = helper;
            // Each slot gets a name, an index, the accessory names it accepts and a localized
            // label. Here "Connector0" gets index 0 and five 68-pin accessory names.
            accessoryConnectorHelper.AddAccessorySlot(result, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            // "Connector1" uses index 1 and the same five accessory names, but in a separate array
            // instance, so editing one slot's list leaves the other unchanged.
            accessoryConnectorHelper.AddAccessorySlot(result, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }
}
