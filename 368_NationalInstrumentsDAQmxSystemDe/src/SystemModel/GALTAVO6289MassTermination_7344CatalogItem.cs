/*
 * Describes one multifunction I/O device for the system catalog. When the catalog calls Build, it
 * creates a device root of MSeriesUSBDeviceKind and writes the device's capabilities onto that
 * root through builder.SetValue. The capabilities are fixed lists covering analog input, internal
 * analog input, analog output, counter input and output, digital lines, ports and power-up states,
 * and reset, self-test and self-calibration support. The device helper from the builder creates
 * the root and takes connectors, and a connector helper makes a USB connector facing the computer.
 * The device helper is also cast to an accessory-connector helper to add two accessory slots, so
 * it must implement both interfaces.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{   
    /// <summary>
    /// Supports exporting a catalog item for the GALTAVO6289 MFIO Mass Termination device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6289MassTermination_7344CatalogItem))]
    [WithHardwareIdentifierMetadata(vendorId: 0x02, productId: 0x3923, fpDetectionProductID: 0x7344)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO6289MassTermination_7344CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Name for GALTAVO6289 MFIO MassTermination device.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6289MassTermination_7344", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The item builder.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:The type 'soo' is coupled with 377 different types. Increasing this number indicates a high cost of maintenance. Minimize the usage of types if possible.", Justification = "Supressing, nothing to do with coupling.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Supressing, nothing to do with complexity.")]
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper is fetched first because every later step goes through this one
            // instance: creating the root, attaching the USB connector and, through the cast
            // further down, adding the accessory slots.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument repeats the local part of Name, "GALTAVO6289MassTermination_7344",
            // which keeps the root and the exported catalog name consistent.
            var root = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6289MassTermination_7344");
            // The soft front panels are named by full type-name strings, not by type references,
            // so the compiler does not catch a renamed panel type here.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" }); 
            // The 32 names ai0 to ai31 sort as text, not as numbers: ai0, ai1, ai10 … ai19, ai2,
            // ai20 and so on. In this pattern, a name ai32 would go after ai31 and before ai4.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" }); 
            // Internal channels are underscore-prefixed "x_vs_y" pairs. The _ao0 to _ao3 entries
            // match the four outputs set in AOChannels on the next line, so changing the analog
            // outputs means editing both lists.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" }); 
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" }); 
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" }); 
            // The output counters are the two input counters plus freqout, which has no entry in
            // CIChannels.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" }); 
            // There are 48 lines in total. Port0 has line0 to line31 in text order (line1, line10
            // … line19, line2 …), and port1 and port2 each have line0 to line7. DOLines repeats
            // this list exactly, and DIPorts and DOPorts name the same three ports.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }); 
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" }); 
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }); 
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" }); 
            // These are the same 48 lines as in DILines, but port0 is in numeric order (line2
            // comes right after line1). The two lists therefore differ from index 2 on and cannot
            // be matched position by position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }); 
            // Every entry is Tristate. This array is a separate value from
            // DigitalPowerUpStateLines, and nothing in this method ties the two together, so a
            // change to one list is not reflected in the other.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate }); 
            // This flag marks the power-up state lists above as usable. The discovery settings
            // that follow are literal constants passed straight to SetValue.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true); 
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1); 
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1); 
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true); 
            // A second helper builds the connector object, but attaching it to root stays with the
            // device helper.
            var highLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is an XName in the common system-model namespace, not the plugin
            // namespace that Name uses. The display name comes from UsbConnectorCatalogItem, and
            // "USB" takes the third argument, like the root name in CreateRoot.
            var connector = highLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set before AddConnector, so the connector already faces
            // DeviceToComputer when it becomes part of root.
            highLevelHelper.SetConnectorDirection(connector, ConnectorDirection.DeviceToComputer);
            deviceHighLevelHelper.AddConnector(root, connector);
            // Add Accessory connector via accessory connector API
            var accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)deviceHighLevelHelper;
            // The cast on the line above throws InvalidCastException if the device helper does not
            // implement IAccessoryConnectorHighLevelHelper. Connector0 gets index 0 and Connector1
            // gets index 1, and both accept the same five 68-pin accessory names with their own
            // localized labels.
            accessoryConnectorHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
            accessoryConnectorHelper.AddAccessorySlot(root, "Connector1", 1, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }       
}
