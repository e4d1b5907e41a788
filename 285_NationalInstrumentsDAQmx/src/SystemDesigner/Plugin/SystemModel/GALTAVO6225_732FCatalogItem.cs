/*
 * Describes one USB multifunction I/O device to the system-model catalog. The class attributes
 * register the entry for catalog export, license checks, hardware matching and discovery. When the
 * catalog calls Build, it creates a root process of the M Series USB device kind, sets channel
 * lists and capability flags on it through the builder, and then attaches a single bidirectional
 * USB connector. Every value is set on that one root object, so the root must be created before
 * any SetValue call. The only state the class holds is the static Name.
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
    /// Catalog entry for the GALTAVO6225_732F device. Its license identifiers are the same two GUID
    /// strings as the GALTAVO6255MassTermination_732E entry.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6225_732FCatalogItem), AccessModifier = CatalogAccessModifier.Global)]
    [WithHardwareIdentifierMetadata(2, 14627, 29487)]
    [WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    public class GALTAVO6225_732FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>, ICatalogItemExport
    {
        
        // Qualified name of this entry. The local part matches the string passed to CreateRoot
        // below, and the namespace string is the same as the sibling entry's, so the two names
        // differ only in their local part. It is static readonly, so it is built once per type and
        // never reassigned.
        public static readonly XName Name = XName.Get("GALTAVO6225_732F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Builds the same channel, capability and USB connector description as the
        // GALTAVO6255MassTermination_732E entry, but adds no accessory slots.
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper both creates the root and attaches the connector at the end, so
            // this one instance is used throughout Build.
            IDeviceHighLevelHelper hardwareHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The first argument selects the device kind named in the class's generic interface,
            // the second is the localized category, and the third is the device's own name string.
            // Each SetValue after this line targets the returned process.
            IProcess GALTAVO6225_732F = hardwareHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6225_732F");
            builder.SetValue(GALTAVO6225_732F, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eighty analog input names, ai0 through ai79, in string sort order (ai0, ai1, ai10 …
            // ai19, ai2, …) rather than numeric order. Code that reads this list should not assume
            // that a channel's position matches its number.
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9" });
            // Fifteen internal paths are stored under their own symbol, so they stay out of the 80
            // user channels listed above.
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // The counter output list holds freqout in addition to the two counters that also
            // appear as counter inputs.
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Three ports of eight lines each give 24 entries, each spelled port/line. The same 24
            // names are repeated for the output lines and the power-up state lines below.
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // All 24 entries are Tristate, so every line listed just above gets the same power-up
            // state.
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(GALTAVO6225_732F, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(GALTAVO6225_732F, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(GALTAVO6225_732F, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(GALTAVO6225_732F, DiscoverySymbols.SupportsSelfCalibration, true);
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given as an expanded name in brace-namespace form.
            // UsbConnectorCatalogItem supplies only the display text, and "USB" is the instance
            // name.
            IProcess usbConnector1 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");

            // The direction is set while the connector is still unattached. InOut marks the
            // connector as bidirectional.
            connectorHelper.SetConnectorDirection(usbConnector1, ConnectorDirection.InOut);
            // Links the connector to the root made at the start, using the same helper that
            // created that root.
            hardwareHelper.AddConnector(GALTAVO6225_732F, usbConnector1);

        }
    }
}
