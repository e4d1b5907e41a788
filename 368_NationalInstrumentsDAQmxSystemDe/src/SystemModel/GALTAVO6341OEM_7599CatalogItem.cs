/*
 * Describes one USB multifunction I/O device to the catalog. Build gets a device helper, creates a
 * root process with it, writes the channel, port, power-up and discovery values onto that root
 * with SetValue, and then adds a USB connector and an accessory slot. The static Name uses the
 * same local name that is passed to CreateRoot, which ties the exported XName to the root. Every
 * value is a fixed literal, and Build reads nothing but the builder it is given, so each call
 * writes the same description.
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
    /// MEF part metadata tags the export with two license identifier strings. The catalog export is
    /// Hidden. The hardware identifier triple differs from the one on the sibling 6343 item only in
    /// its last value: 30105 here and 30106 there.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [ExportItemToCatalog(typeof(GALTAVO6341OEM_7599CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(2, 14627, 30105)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class GALTAVO6341OEM_7599CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The root must exist before any SetValue call can target it. The connector must be
        // created before AddConnector attaches it, so those calls have to stay in the order shown.
        public void Build(ICatalogItemBuilder builder)
        {
            // CreateRoot, AddConnector and AddAccessorySlot all use this one helper, so it is
            // fetched once here.
            IDeviceHighLevelHelper helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The last argument must match the local name of Name below, "GALTAVO6341OEM_7599", or
            // the root and the exported XName disagree.
            IProcess root = helper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6341OEM_7599");
            // Seven entries are written as IEnumerable<string>, unlike the IReadOnlyList<string>
            // used for every channel list below.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // The sixteen channels ai0 to ai15 are in string order, not numeric order, so ai10
            // through ai15 sit between ai1 and ai2.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new string[]{"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
            // There are thirteen internal channel names, each starting with an underscore and
            // written as a "_x_vs_y" pair. None of them overlaps the public AIChannels list.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new string[]{"ao0", "ao1"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new string[]{"ctr0", "ctr1", "ctr2", "ctr3"});
            // There are five output channels: the four counters shared with CIChannels, plus
            // freqout, which has no entry in the input list.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new string[]{"ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // Three ports of eight lines give 24 names. DOLines below repeats exactly this list.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[]{"port0", "port1", "port2"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[]{"port0", "port1", "port2"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // There are twenty-four High values, the same count as the 24 names in
            // DigitalPowerUpStateLines above. If a line is added to or removed from that list,
            // this one must change in step.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
            builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // These three discovery values are constants written onto the root. Build itself never
            // reads them back.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The string cast treats the braced part as the XML namespace and UsbConnector as the
            // local name, following XName's "{namespace}local" conversion.
            IProcess connector = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.InOut);
            // The direction is set on the connector before it is attached to the root.
            helper.AddConnector(root, connector);
            // The slot "Connector0" at index 0 lists only "_Unsupported" in its string array.
            helper.AddAccessorySlot(root, "Connector0", 0, new string[]{"_Unsupported"}, LocalizedStrings.Connector0);
        }

        // The namespace is the plugin's SystemModel URI, not the SystemDesigner Common URI used
        // for the connector. Only the local name has to agree with CreateRoot.
        public static readonly XName Name = XName.Get("GALTAVO6341OEM_7599", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
