/*
 * Registers a USB multifunction I/O device in the system-model catalog and describes it when Build
 * runs. Build creates a root process of the M Series USB kind, sets channel, line, port and
 * capability values on it through the builder, and attaches one bidirectional USB connector. It
 * ends by adding two numbered accessory slots. The root is the target of every call after its
 * creation, so it has to be made first. Apart from the accessory slots, the values match the
 * GALTAVO6225_732F entry, and the hardware identifier attribute differs from that entry only in
 * its last number.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for the GALTAVO6255MassTermination_732E device. The two license identifiers are
    /// passed as GUID strings and are not interpreted here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6255MassTermination_732ECatalogItem), AccessModifier = CatalogAccessModifier.Global)]
    [WithHardwareIdentifierMetadata(2, 14627, 29486)]
    [WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    public class GALTAVO6255MassTermination_732ECatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
    {
        
        // Qualified name of the entry. Its local part is the same string given to CreateRoot, and
        // its namespace string is shared with the GALTAVO6225_732F entry. Because the field is
        // static readonly, it is created once and cannot be replaced.
        public static readonly XName Name = XName.Get("GALTAVO6255MassTermination_732E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Returns nothing. The whole description is left in the builder through SetValue calls and
        // helper calls, in the order shown.
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper is kept in a local because it is needed three times: once to create the
            // root, once to attach the connector, and once to add the slots.
            IDeviceHighLevelHelper hardwareHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The arguments are the device kind, the localized category and the device name. The
            // returned process is the single object that every following call describes.
            IProcess GALTAVO6255MassTermination_732E = hardwareHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6255MassTermination_732E");
            builder.SetValue(GALTAVO6255MassTermination_732E, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eighty names, ai0 through ai79, sorted as strings, so ai10 comes before ai2. Do not
            // read a channel's number from its position in the list.
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9" });
            // Fifteen internal paths are kept under a separate symbol from the 80 user-visible
            // analog inputs.
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter outputs are ctr0, ctr1 and freqout. Counter inputs have only the first two.
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // 3 ports × 8 lines = 24 entries. The same list is used again for output lines and for
            // power-up state lines.
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Each of the 24 values is Tristate, so every line in the list above starts in the
            // same state regardless of order.
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(GALTAVO6255MassTermination_732E, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(GALTAVO6255MassTermination_732E, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(GALTAVO6255MassTermination_732E, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(GALTAVO6255MassTermination_732E, DiscoverySymbols.SupportsSelfCalibration, true);
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The type is named with the brace-namespace form of an expanded name. The display
            // text comes from UsbConnectorCatalogItem, and "USB" is the instance name.
            IProcess usbConnector1 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");

            // The direction is fixed before the connector is attached. InOut makes it
            // bidirectional.
            connectorHelper.SetConnectorDirection(usbConnector1, ConnectorDirection.InOut);
            // Attaches the USB connector to the root created at the start of Build.
            hardwareHelper.AddConnector(GALTAVO6255MassTermination_732E, usbConnector1);

            // Slot index 0, with id Connector0, accepts the five accessory kinds named by these
            // strings. The shown label comes from LocalizedStrings rather than from the id.
            hardwareHelper.AddAccessorySlot(GALTAVO6255MassTermination_732E, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            // Slot index 1 accepts a shorter list of two kinds. "68-Pin TB" is in both lists, so
            // that accessory kind fits either slot.
            hardwareHelper.AddAccessorySlot(GALTAVO6255MassTermination_732E, "Connector1", 1, new[] { "68-Pin TB", "68-Pin Extended AI" }, LocalizedStrings.Connector1);
        }
    }
}
