/*
 * Describes a second USB multifunction I/O device to the catalog, following the same steps as the
 * 6341 item. Build creates a root through the device helper, attaches channel, port, power-up and
 * discovery values to it with SetValue, and then adds a USB connector and an accessory slot. This
 * item lists more channels than the 6341 item: 32 analog inputs, 4 analog outputs, 16 internal
 * channels and a 32-line port0. Name repeats the local name given to CreateRoot, so the exported
 * XName and the root agree. All values are literals, so repeated calls produce the same
 * description.
 */
using NationalInstruments;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// MEF part metadata attaches the same two license identifier strings as the 6341 item. The
    /// export is Hidden in the catalog. The hardware identifier triple ends in 30106 and otherwise
    /// matches the sibling item's triple.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [ExportItemToCatalog(typeof(GALTAVO6343OEM_759ACatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(2, 14627, 30106)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class GALTAVO6343OEM_759ACatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The root is created first because every later SetValue, AddConnector and
        // AddAccessorySlot call targets it. The connector is then built, given a direction and
        // attached, in that order.
        public void Build(ICatalogItemBuilder builder)
        {
            // This single helper is used for CreateRoot, AddConnector and AddAccessorySlot.
            IDeviceHighLevelHelper helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The last argument must match the local name of Name below, "GALTAVO6343OEM_759A".
            IProcess root = helper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6343OEM_759A");
            // This is the same seven-entry list as the 6341 item, passed as IEnumerable<string>
            // rather than the IReadOnlyList<string> used below.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // The thirty-two channels ai0 to ai31 are kept in string order. For example, "ai2"
            // comes after "ai19" and before "ai20", so a list index does not equal the channel
            // number.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new string[]{"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
            // These sixteen internal names are the 6341 set plus "_aignd_vs_aisense2",
            // "_ao2_vs_aognd" and "_ao3_vs_aognd", which matches the extra AO channels declared
            // below.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            // Four analog outputs here, against two on the 6341 item.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new string[]{"ao0", "ao1", "ao2", "ao3"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new string[]{"ctr0", "ctr1", "ctr2", "ctr3"});
            // The four counters from CIChannels appear again with freqout added, for five output
            // channels.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new string[]{"ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // Port0 has 32 lines and ports 1 and 2 have 8 each, for 48 names. They are sorted as
            // strings, so "port0/line10" directly follows "port0/line1".
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[]{"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[]{"port0", "port1", "port2"});
            // DOLines is the same 48 names in the same string order as DILines.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]{"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[]{"port0", "port1", "port2"});
            // These are the same 48 lines, but in numeric order, line0 through line31 on port0.
            // Position i here therefore does not name the same line as position i in DILines,
            // where line10 sits at index 2.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // There are forty-eight High values, the same count as the 48 names in
            // DigitalPowerUpStateLines. The two lists must grow or shrink together.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // These discovery settings match the 6341 item, and nothing in Build reads them again.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The XName cast splits the "{namespace}local" text into namespace and local name. The
            // display name comes from UsbConnectorCatalogItem, and "USB" is the third argument.
            IProcess connector = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.InOut);
            // The connector already has its InOut direction when it is attached here.
            helper.AddConnector(root, connector);
            // The slot "Connector0" at index 0 lists only "_Unsupported" in its string array, as
            // in the 6341 item.
            helper.AddAccessorySlot(root, "Connector0", 0, new string[]{"_Unsupported"}, LocalizedStrings.Connector0);
        }

        // This is built once per type as a static readonly field. Its namespace is the plugin's
        // SystemModel URI, which is separate from the connector's namespace, and its local name
        // matches the third argument of CreateRoot.
        public static readonly XName Name = XName.Get("GALTAVO6343OEM_759A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
