/*
 * Adds a USB multifunction I/O device model with 32 analog inputs and 8-line digital ports to the
 * system catalog. Build creates a root instance of the MSeriesUSBDeviceKind kind through the
 * device helper and stores analog, counter and digital channel lists, power-up states and
 * discovery capabilities on it. It finishes by creating an upstream USB connector and attaching it
 * to the root. Each SetValue call needs the instance returned by CreateRoot, so the order of these
 * steps matters. The static Name field gives the qualified XML name, and the class attributes
 * carry catalog and hardware metadata.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports the item with Friend access, attaches a hardware identifier triple whose integers
    /// are passed as given, and selects no hardware detection.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6218OEM_72EECatalogItem),
        AccessModifier = CatalogAccessModifier.Friend)]
    [WithHardwareIdentifierMetadata((int)2, (int)0x3923, (int)0x72ee)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class GALTAVO6218OEM_72EECatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is used again after the connector is
            // built.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The local name passed here is the same string used for the static Name field.
            var instance = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6218OEM_72EE");
            builder.SetValue(instance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The 32 names ai0 to ai31 are in string sort order, so ai2 follows ai19 and is
            // followed by ai20 through ai29, then ai3.
            builder.SetValue(instance, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            builder.SetValue(instance, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(instance, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(instance, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Output counters add freqout to the ctr0 and ctr1 pair listed for input.
            builder.SetValue(instance, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Each digital port here has eight lines, line0 to line7, where the other catalog
            // items in this folder list four.
            builder.SetValue(instance, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(instance, DAQmxSymbols.DIPorts, new[] { "port0" });
            builder.SetValue(instance, DAQmxSymbols.DOLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            builder.SetValue(instance, DAQmxSymbols.DOPorts, new[] { "port1" });
            // The power-up lines repeat the eight port1 output lines, and the states array below
            // holds eight Low entries, one for each line, so both arrays have the same length.
            builder.SetValue(instance, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            builder.SetValue(instance, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue(instance, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the int values of their enums, not as the
            // enum types.
            builder.SetValue(instance, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(instance, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(instance, DiscoverySymbols.SupportsSelfCalibration, true);

            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The braced {namespace}local string is split by XName.Get into a namespace and a
            // local name.
            var connector = connectorHighLevelHelper.CreateInstance(XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The connector is marked upstream before AddConnector links it to the root instance.
            connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);

            deviceHighLevelHelper.AddConnector(instance, connector);
        }

        /// <summary>
        /// Gets the name of GALTAVO6218OEM_72EECatalogItem.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6218OEM_72EE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
