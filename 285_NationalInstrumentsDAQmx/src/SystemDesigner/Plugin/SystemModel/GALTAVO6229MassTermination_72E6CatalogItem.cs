/*
 * Describes a USB M Series multifunction device for the system catalog. Build creates one root
 * element of the MSeriesUSBDeviceKind kind and writes a fixed set of properties onto it through
 * builder.SetValue: channel names, the digital power-up setup, and the reset, self-test and
 * self-calibration capabilities. It then creates a USB connector, sets its direction, attaches it
 * and adds two accessory slots. Every call after CreateRoot targets that same root, so CreateRoot
 * has to run first. The static Name gives the catalog identity, and its local name is also passed
 * to CreateRoot.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The catalog item for USB-6229 MassTerm
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6229MassTermination_72E6CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x72E6)]
    [WithHardwareDetectionMetadata(HardwareDetection.RuntimeAvailable)]
    public class GALTAVO6229MassTermination_72E6CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        // Keeps no state between calls; every value written below is a literal or a constant, so
        // each call rebuilds the same description. The last value in the hardware identifier
        // attribute, 0x72E6, matches the suffix in the class and catalog names.
        public void Build(ICatalogItemBuilder builder)
        {
            // One device helper serves the whole method: it creates the root here and later
            // attaches the connector and both accessory slots.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The kind comes from MSeriesUSBDeviceKind, the same type given to ICatalogItemExport.
            // The name comes from Name.LocalName, and the static readonly Name is initialized
            // before this first access, so it is never null here. The last argument is passed as
            // null.
            var root = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, Name.LocalName, null);
            // Each entry is an identifier string rather than a type reference, so a misspelled
            // name is not caught at compile time.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The 32 names ai0 to ai31 are sorted as strings, so ai10 comes before ai2; new names
            // should follow the same ordering.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Every internal name starts with an underscore and joins two signals with _vs_. They
            // are kept in their own property, apart from the user-facing list above.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output lists both counters plus freqout, one entry more than counter input
            // on the line above, so the two lists are not interchangeable.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // 48 lines in string order: port0 has line0 to line31, and port1 and port2 have line0
            // to line7 each. The DO list below repeats exactly this set.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // The same 48 lines as the DI and DO lists, but here in numeric order, for example
            // port0/line9 comes before port0/line10.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Every state listed is Tristate. The lines and states are two separate arrays, so
            // adding a line above means adding a state here by hand to keep their lengths equal.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The enum is cast to int, so the property holds the numeric value of
            // ReinitializeHardware rather than the enum itself; the self-test mode on the next
            // line is stored the same way.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector's catalog type is written as a string in {namespace}local form, the
            // layout XName uses, and USB is passed as the third argument.
            var usbConnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The USB connector is marked as upstream on this device, the side that a host link
            // joins to.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // The connector is attached only after its direction is set, so it is already
            // configured when it joins the root.
            deviceHelper.AddConnector(root, usbConnector);
            // Connector0 sits at index 0 and accepts these five accessory names. Connector1 below
            // uses the same list and differs only in name, index and localized label.
            deviceHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            deviceHelper.AddAccessorySlot(root, "Connector1", 1, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);

        }

        /// <summary>
        /// The catalog item name for USB-6229 MassTerm
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6229MassTermination_72E6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
