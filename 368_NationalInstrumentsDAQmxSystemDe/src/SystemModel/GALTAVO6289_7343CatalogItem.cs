/*
 * Describes a multifunction I/O device for the system catalog. Build creates an
 * MSeriesUSBDeviceKind root, writes fixed capability lists onto it with builder.SetValue, and then
 * attaches a USB connector. The lists cover analog input and internal channels, analog output,
 * counters, digital lines, ports and power-up states, and reset, self-test and self-calibration
 * support. The data matches GALTAVO6289MassTermination_7344CatalogItem except for the name and the
 * detection product ID, and this class adds no accessory slots. Only the device and connector
 * helpers are used, and the root must exist before anything is set on it or added to it.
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
    /// Supports exporting a catalog item for the GALTAVO6289_7343 MFIO device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6289_7343CatalogItem))]
    [WithHardwareIdentifierMetadata(vendorId: 0x02, productId: 0x3923, fpDetectionProductID: 0x7343)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO6289_7343CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Name for GALTAVO6289_7343 MFIO device.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6289_7343", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The item builder.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:The type 'soo' is coupled with 377 different types. Increasing this number indicates a high cost of maintenance. Minimize the usage of types if possible.", Justification = "Supressing, nothing to do with coupling.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Supressing, nothing to do with complexity.")]
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is needed twice: once to create the
            // root and once at the end to attach the USB connector.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument repeats the local part of Name, "GALTAVO6289_7343", so the created
            // root and the exported catalog name stay in step; change both together.
            var root = deviceHighLevelHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6289_7343");
            // Panel types are given as full type-name strings, so the compiler does not check them
            // against real types.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" }); 
            // The names ai0 to ai31 sort as text, not by number (ai1, ai10 … ai19, ai2 …). By that
            // rule, ai32 would go between ai31 and ai4.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" }); 
            // The _ao0 to _ao3 internal pairs line up with the four channels in AOChannels, so a
            // change to the analog outputs touches both lists.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" }); 
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" }); 
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" }); 
            // freqout is the only output counter with no matching entry in CIChannels.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" }); 
            // The list holds 48 lines: port0 line0 to line31 in text order, then line0 to line7 on
            // each of port1 and port2. DOLines is identical, and both port lists name port0 to
            // port2.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }); 
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" }); 
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }); 
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" }); 
            // These are the same 48 lines as DILines, but in numeric order within port0, so the
            // order differs from DILines from the third entry on.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }); 
            // All states are Tristate. This array and DigitalPowerUpStateLines are set as two
            // independent values, and nothing here keeps them in step.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate }); 
            // This flag enables the power-up state lists. The next three settings are literal
            // constants handed directly to SetValue.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true); 
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1); 
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1); 
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true); 
            // The connector helper only creates and configures the connector; attaching it is left
            // to the device helper on the last line.
            var highLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector's XName uses the shared system-model namespace rather than the plugin
            // namespace of Name. Its display text comes from UsbConnectorCatalogItem, with "USB"
            // as the name argument.
            var connector = highLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is fixed before the connector is attached, so it is already
            // DeviceToComputer when AddConnector runs.
            highLevelHelper.SetConnectorDirection(connector, ConnectorDirection.DeviceToComputer);
            // Attaching the connector ends Build. Unlike the mass-termination variant, no
            // accessory connector helper is cast or used, so this class does not need the device
            // helper to implement that interface.
            deviceHighLevelHelper.AddConnector(root, connector);            
        }
    }
}
