/*
 * Describes one USB multifunction I/O device model for the system-model catalog. The class
 * attributes export it as an internal catalog item and attach hardware-detection,
 * hardware-identifier and license metadata. Build creates a root element with the device helper
 * and writes channel, port, line, soft-front-panel, power-up and discovery values onto that root.
 * It then creates a USB connector through the connector helper and attaches it to the root. Every
 * value is a literal, so the result depends only on the builder passed in.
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
    /// Hardware detection is Optional and the identifier attribute carries three fixed numeric
    /// values. PartMetadata, from MEF composition, attaches a LicenseIdentifier key holding two
    /// strings to the exported part.
    /// </summary>
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(HardwareDetection.Optional)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(2, 0x3923, 0x75DE)]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO635632MSBNC_75DECatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    public class GALTAVO635632MSBNC_75DECatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Qualified name built from the plugin's system-model namespace and a local part identical
        // to the string Build passes as the third argument to CreateRoot.
        public static readonly XName Name = XName.Get("GALTAVO635632MSBNC_75DE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // CreateRoot takes three arguments: the name of XSeriesUSBDeviceKind, which is also
            // this class's type argument; a localized display label; and the model string. Every
            // later SetValue targets the element it returns, so this call must come first.
            var rootElement = deviceHelper.CreateRoot(
                XSeriesUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO635632MSBNC_75DE");
            // The panel identifiers are plain strings, so a misspelled name still compiles and is
            // passed on as written.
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
            // Eight analog inputs and two analog outputs. Counters ctr0 to ctr3 appear in both the
            // input and output lists, and the output list adds freqout, giving five output
            // channels.
            builder.SetValue(rootElement, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(rootElement, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(rootElement, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(rootElement, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // 24 lines, eight per port for port0 to port2, each written as port/line. The
            // output-line and power-up-line lists below repeat the same 24 strings in the same
            // order.
            builder.SetValue(rootElement, DAQmxSymbols.DILines,
                new[]
                {
                    "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4",
                    "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
                    "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6",
                    "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
                    "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(rootElement, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(rootElement, DAQmxSymbols.DOLines,
                new[]
                {
                    "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4",
                    "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
                    "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6",
                    "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
                    "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(rootElement, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(rootElement, DAQmxSymbols.DigitalPowerUpStateLines, 
                new[]
                {
                    "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4",
                    "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1",
                    "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6",
                    "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
                    "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // All 24 states are High, the same count as the 24 power-up line names set just above.
            builder.SetValue(rootElement, DAQmxSymbols.DigitalPowerUpStates,
                new[]
                {
                    DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High});
            // Reset and self-test modes are both given as the integer 1, and self-calibration and
            // power-up state support are both set to true.
            builder.SetValue(rootElement, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(rootElement, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootElement, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootElement, DiscoverySymbols.SupportsSelfCalibration, true);
            
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Same connector as the 75DD item: a USB connector instance marked Upstream and
            // attached to the root.
            var usbConnector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // AddConnector goes through the device helper, not the connector helper. It attaches
            // the connector only after its direction has been set.
            deviceHelper.AddConnector(rootElement, usbConnector);
        }
    }
}
