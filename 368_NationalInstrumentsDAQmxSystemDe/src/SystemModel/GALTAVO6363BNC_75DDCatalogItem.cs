/*
 * Describes a second USB multifunction I/O device model for the system-model catalog. It has the
 * same structure as the 75DE item but larger channel and line sets, plus a list of internal analog
 * input channels. The attributes export the class as an internal catalog item with detection,
 * identifier and license metadata. Build creates one root element through the device helper,
 * writes every value onto it through the builder, then builds an upstream USB connector and
 * attaches it. The class keeps no instance state, and all values are literals.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Xml.Linq;
    using System.ComponentModel.Composition;
    
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;
    
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

    /// <summary>
    /// Same detection, license and export settings as the 75DE item. The hardware identifier
    /// differs only in its last value, 0x75DD instead of 0x75DE.
    /// </summary>
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(HardwareDetection.Optional)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(2, 0x3923, 0x75DD)]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO6363BNC_75DDCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    public class GALTAVO6363BNC_75DDCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Qualified name from the plugin's system-model namespace; its local part is the same
        // string passed to CreateRoot below.
        public static readonly XName Name = XName.Get("GALTAVO6363BNC_75DD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Fills the root element with channel lists, panels, power-up states, discovery flags and
        // one upstream USB connector. The order of the SetValue calls does not depend on one
        // another. The USB connector must exist and have its direction set before AddConnector
        // attaches it to the root.
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The kind name matches this class's type argument, XSeriesUSBDeviceKind. The returned
            // element is the target of every SetValue and of AddConnector, so it must be created
            // before any of them.
            var rootElement = deviceHelper.CreateRoot(
                XSeriesUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6363BNC_75DD");
            // Same seven panel strings, in the same order, as the 75DE item. They are plain text,
            // so a typo still compiles.
            builder.SetValue(
                rootElement,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
                });
            // 32 analog inputs, ai0 to ai31, listed in ordinal string order. For example, ai10 to
            // ai19 come right after ai1, and ai2 follows ai19. A new name added in numeric
            // position would change the order but not the set.
            builder.SetValue(rootElement, DAQmxSymbols.AIChannels,
                new[]
                {
                        "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17",
                        "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26",
                        "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7",
                        "ai8", "ai9"});
            // 17 internal analog input channels, each of the form _X_vs_Y, also sorted as strings.
            // The 75DE item writes no AIInternalChannels value at all.
            builder.SetValue(rootElement, DAQmxSymbols.AIInternalChannels,
                new[]
                {
                        "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense",
                        "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd",
                        "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd",
                        "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd",
                        "_calref_vs_calSrcHi"});
            // Four analog outputs here against two on the 75DE item. The counter input and output
            // lists are identical to that item's, with freqout as the fifth output channel.
            builder.SetValue(rootElement, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue(rootElement, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(rootElement, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // 48 lines: port0 has line0 to line31, and port1 and port2 have line0 to line7. Within
            // port0 the lines follow string order (line1, line10 … line19, line2), the same order
            // the output-line list uses.
            builder.SetValue(rootElement, DAQmxSymbols.DILines,
                new[]
                {
                        "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12",
                        "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17",
                        "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21",
                        "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26",
                        "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30",
                        "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                        "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2",
                        "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                        "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4",
                        "port2/line5", "port2/line6", "port2/line7"});
            // Only three ports are named, even though port0 carries 32 lines and the other two
            // carry eight each.
            builder.SetValue(rootElement, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(rootElement, DAQmxSymbols.DOLines,
                new[]
                {
                        "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12",
                        "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17",
                        "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21",
                        "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26",
                        "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30",
                        "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                        "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2",
                        "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                        "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4",
                        "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(rootElement, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // These are the same 48 line names as the input and output lists, but port0 is in
            // numeric order, so line2 follows line1. Position in this list therefore does not
            // match position in those lists.
            builder.SetValue(rootElement, DAQmxSymbols.DigitalPowerUpStateLines, 
                new[]
                {
                        "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4",
                        "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9",
                        "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14",
                        "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19",
                        "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24",
                        "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29",
                        "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2",
                        "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                        "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4",
                        "port2/line5", "port2/line6", "port2/line7"});
            // Every state written here is High.
            builder.SetValue(rootElement, DAQmxSymbols.DigitalPowerUpStates,
                new[]
                {
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                        DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
            // Reset and self-test modes are the integer 1, and self-calibration and power-up state
            // support are true, the same values the 75DE item sets.
            builder.SetValue(rootElement, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(rootElement, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootElement, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootElement, DiscoverySymbols.SupportsSelfCalibration, true);
            
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The XName cast parses the expanded {namespace}local form, so one literal supplies
            // both the namespace and the local name of the connector kind.
            var usbConnector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // The connector is marked Upstream, meaning this device is the side that connects to its
            // host over USB.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // AddConnector is called on the device helper rather than the connector helper, and it
            // attaches the fully configured connector under the root element.
            deviceHelper.AddConnector(rootElement, usbConnector);
        }
    }
}
