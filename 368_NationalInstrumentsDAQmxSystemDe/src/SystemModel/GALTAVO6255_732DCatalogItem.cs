/*
 * Registers a catalog entry for a USB multifunction I/O device. Its channel lists, digital lines
 * and power-up states match the mass-termination item, but its reset and self-test values are
 * different and it has no accessory slots. Build creates a root with the device helper, writes
 * each resource list and setting onto that root, then creates a USB connector, marks it upstream
 * and attaches it. The root must be created first, because every later call targets it.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This is the same license and export metadata as the mass-termination item, but the hardware
    /// identifier ends in 29485 instead of 29486.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(2, 14627, 29485)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [ExportItemToCatalog(typeof(GALTAVO6255_732DCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class GALTAVO6255_732DCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// The local name matches the identifier passed to CreateRoot below, so the two strings
        /// must stay equal.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6255_732D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build leaves its whole result on the builder: one root node, its property values, and
        /// one attached connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is built from the device kind's name, a localized display label, and this
            // identifier.
            var root = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6255_732D");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The eighty names, ai0 to ai79, are in string order, so "ai19" comes right before
            // "ai2" and "ai79" before "ai8".
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9" });
            // These internal names start with an underscore and pair two signals with "_vs_".
            // There are fifteen of them, separate from the channel list above.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // "freqout" is a counter output name with no counter input counterpart.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // There are three ports of eight lines each, 24 entries in all. The port list below
            // holds their "portN" prefixes.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7","port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7","port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7","port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7","port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2"});
            // The line list and the states array share length 24 and order, so the state at index
            // N applies to the line at index N.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset modes come from a different enum than the mass-termination item uses: a
            // single ReinitializeHardware value, cast to int for storage.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
            // The self-test value is likewise one enum member, Basic, cast to int.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)(NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic));
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var usbConnector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // This connector is marked Upstream, where the mass-termination item marks its
            // connector Inbound.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // Attaching the connector is the last step. No accessory slots follow, so this device
            // gets the USB connector only.
            deviceHelper.AddConnector(root, usbConnector);
        }
    }
}
