/*
 * Describes one USB multifunction I/O device for the catalog. Build gets a device helper from the
 * builder and creates the root device node as an M Series USB kind. It then attaches literal lists
 * of channel names, digital ports and lines, power-up states and discovery capabilities to that
 * node with SetValue, and finally creates an upstream USB connector and adds it to the node. Every
 * SetValue call targets the node returned by CreateRoot, so root creation has to come first.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// GALTAVO6221_72DC catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6221_72DCCatalogItem), AccessModifier = CatalogAccessModifier.ReadOnly)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x72dc)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class GALTAVO6221_72DCCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Qualified XML name for this catalog item, in the plugin's SystemModel namespace; Build
        /// does not read it, and its local name is the same string passed to CreateRoot below.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6221_72DC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is needed twice: once to create the
            // root node here and again at the end to attach the connector.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The kind name passed here is the same MSeriesUSBDeviceKind named as the class's
            // ICatalogItemExport type argument.
            var device = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6221_72DC", null);
            // The explicit type argument stores this value as IEnumerable<string>, while the DAQmx
            // lists below are stored as IReadOnlyList<string>.
            builder.SetValue<IEnumerable<string>>(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sixteen names, ai0 to ai15, in ordinal string order, so ai10 through ai15 sit
            // between ai1 and ai2.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Fifteen underscore-prefixed internal channel names, kept in a separate symbol from
            // the user channels above.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output has one more entry than counter input: freqout is listed in addition
            // to ctr0 and ctr1.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Three ports of eight lines each give 24 names; the DO and power-up line lists below
            // use the same 24 names in the same order.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // These port names are the prefixes used by every entry in the line lists.
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue<IReadOnlyList<string>>(device, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Every entry in this array is Tristate.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(device, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The symbol stores an int, so the reset-mode enum value is cast before it is stored;
            // the self-test mode on the next line is handled the same way.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Full);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The kind is given as a string in XName's "{namespace}local" form rather than through
            // a typed constant, and "USB" is the name given to the new instance.
            var connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            // The connector is attached only after its direction has been set, and it goes onto
            // the same root node that received the values above.
            deviceHelper.AddConnector(device, connector);
        }
    }
}
