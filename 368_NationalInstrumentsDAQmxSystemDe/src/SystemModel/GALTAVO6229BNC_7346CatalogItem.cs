/*
 * Builds the catalog description of one USB M Series multifunction I/O device model,
 * GALTAVO6229BNC_7346. Class attributes export the type to the catalog and attach a hardware
 * identifier triple and self-identifying detection metadata. Build asks the builder for a device
 * helper, creates the root entry, and writes fixed capability lists onto it: soft front panels, 32
 * analog inputs, four analog outputs, counters, and 48 digital lines across three ports, all with
 * power-up settings. Build then creates a USB connector through a connector helper, marks it as a
 * provider and adds it to the root. No input from the builder changes these values.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Scan;
using NationalInstruments.SystemModel.Symbols;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The export attribute registers this class with public catalog access, and the hardware
    /// attributes carry the identifier numbers and the self-identifying detection mode that tie the
    /// item to detected hardware.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6229BNC_7346CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 29510)]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfIdentifying)]
    public class GALTAVO6229BNC_7346CatalogItem :
        ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Qualified name for this catalog item; its local part repeats the literal given to
        /// CreateRoot, and the two are not linked in code.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6229BNC_7346", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Order matters: the root returned by CreateRoot is the target of every SetValue and of
        /// AddConnector, so it has to exist before any of them run.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the root with the M Series USB device kind name, a localized caption shared
            // by multifunction devices, this model's name and a null last argument.
            var rootProcess = deviceHighLevelHelper.CreateRoot(
                MSeriesUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6229BNC_7346",
                null);
            builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sorted as text, not numerically: for example ai2 comes after ai19 and ai3 after
            // ai29, so a new channel should be inserted by string order to keep the pattern.
            builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Internal calibration and reference signals are named "_X_vs_Y" with a leading
            // underscore; this list includes one "_aoN_vs_aognd" entry for each of the four analog
            // outputs ao0 to ao3.
            builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });
            // The counter output list has one more entry than the counter input list: freqout.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });
            // Port0 has 32 lines and ports 1 and 2 have eight each, giving 48 paths. The list is
            // in text order, so port0/line10 follows port0/line1.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // The port names here must match the port prefixes used in the line paths above and
            // below.
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new [] { "port0", "port1", "port2" });
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new [] { "port0", "port1", "port2" });
            // This list has the same 48 lines as DILines but in numeric order (line0, line1,
            // line2, ... line31), unlike the text order used by the DI and DO line lists.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Every entry is Tristate, so each line in the list above powers up in the same state
            // once support is flagged true on the next line.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The single-string XName.Get overload parses the "{namespace}local" notation into the
            // UsbConnector name in the common system-model namespace.
            var name_1 = XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector");
            var displayName = UsbConnectorCatalogItem.DisplayName;
            var caption_1 = "USB";
            // Builds a connector instance from the name, the display name taken from
            // UsbConnectorCatalogItem and the fixed caption "USB". It exists only in this local
            // until AddConnector attaches it.
            var instance_1 = connectorHighLevelHelper.CreateInstance(
                name_1,
                displayName,
                caption_1);
            // Sets the connector as a provider, and only then attaches it to the root device as
            // its USB port.
            connectorHighLevelHelper.SetConnectorDirection(instance_1, ConnectorDirection.Provider);
            deviceHighLevelHelper.AddConnector(rootProcess, instance_1);
        }
    }
}
