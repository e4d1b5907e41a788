/*
 * Registers one USB multifunction I/O device variant in the system-design catalog and records the
 * capabilities it advertises. Attributes export the class publicly, identify the hardware by USB
 * bus type and enable automatic detection, while Build does the population. Build creates the root
 * node through a device helper, stores each channel, port, line, power-up and discovery setting on
 * it through the builder, and then creates, configures and attaches a USB connector. Its discovery
 * settings use fully qualified reset and self-test enums and its connector direction is None. All
 * built state goes into the builder; the class holds only its static XName.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SystemModel;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SourceModel;
    
    /// <summary>
    /// The two GUID strings are opaque part metadata under the LicenseIdentifier key and are not
    /// read by Build.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new []{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}","{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [ExportItemToCatalog(typeof(GALTAVO636664MSRTSI_756ACatalogItem), AccessModifier=CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadataAttribute(HardwareIdentifier.UsbBusType, 0x3923, 0x756A)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class GALTAVO636664MSRTSI_756ACatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// The name of the GALTAVO636664MSRTSI_756A hardware
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO636664MSRTSI_756A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        /// <summary>
        /// Builds out the GALTAVO636664MSRTSI_756A hardware
        /// </summary>
        /// <param name="builder">The catalog builder to use</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because the same instance later attaches the connector
            // to the root it creates here.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root must exist before any SetValue call, since each one targets it. The third
            // argument repeats the local name of this class's Name field, so keep the two strings
            // in step when renaming.
            var root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO636664MSRTSI_756A", null);
            // Soft front panel types are given as type-name strings, so a typo only surfaces
            // wherever the strings are resolved, not at compile time.
            builder.SetValue(root, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Eight analog input channels, ai0 through ai7; analog output that follows has two,
            // ao0 and ao1.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[]{
                    "ai0",
                    "ai1",
                    "ai2",
                    "ai3",
                    "ai4",
                    "ai5",
                    "ai6",
                    "ai7"});
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]{
                    "ao0",
                    "ao1"});
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]{
                    "ctr0",
                    "ctr1",
                    "ctr2",
                    "ctr3"});
            // Counter output has the four counters from counter input plus freqout, so five names
            // against four.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]{
                    "ctr0",
                    "ctr1",
                    "ctr2",
                    "ctr3",
                    "freqout"});
            // Three ports of eight lines named portN/lineM give 3 × 8 = 24 digital input lines;
            // DIPorts below lists those same three ports.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]{
                    "port0/line0",
                    "port0/line1",
                    "port0/line2",
                    "port0/line3",
                    "port0/line4",
                    "port0/line5",
                    "port0/line6",
                    "port0/line7",
                    "port1/line0",
                    "port1/line1",
                    "port1/line2",
                    "port1/line3",
                    "port1/line4",
                    "port1/line5",
                    "port1/line6",
                    "port1/line7",
                    "port2/line0",
                    "port2/line1",
                    "port2/line2",
                    "port2/line3",
                    "port2/line4",
                    "port2/line5",
                    "port2/line6",
                    "port2/line7"});
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]{
                    "port0",
                    "port1",
                    "port2"});
            // Digital output repeats the input layout: the same 24 lines and, further down, the
            // same three ports.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]{
                    "port0/line0",
                    "port0/line1",
                    "port0/line2",
                    "port0/line3",
                    "port0/line4",
                    "port0/line5",
                    "port0/line6",
                    "port0/line7",
                    "port1/line0",
                    "port1/line1",
                    "port1/line2",
                    "port1/line3",
                    "port1/line4",
                    "port1/line5",
                    "port1/line6",
                    "port1/line7",
                    "port2/line0",
                    "port2/line1",
                    "port2/line2",
                    "port2/line3",
                    "port2/line4",
                    "port2/line5",
                    "port2/line6",
                    "port2/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]{
                    "port0",
                    "port1",
                    "port2"});
            // Lines whose power-up state is configurable, again the full 24-line list in the same
            // order.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{
                    "port0/line0",
                    "port0/line1",
                    "port0/line2",
                    "port0/line3",
                    "port0/line4",
                    "port0/line5",
                    "port0/line6",
                    "port0/line7",
                    "port1/line0",
                    "port1/line1",
                    "port1/line2",
                    "port1/line3",
                    "port1/line4",
                    "port1/line5",
                    "port1/line6",
                    "port1/line7",
                    "port2/line0",
                    "port2/line1",
                    "port2/line2",
                    "port2/line3",
                    "port2/line4",
                    "port2/line5",
                    "port2/line6",
                    "port2/line7"});
            // Holds 24 High values, one per entry of DigitalPowerUpStateLines and in the same
            // order; changing the line list requires changing this array to keep the lengths
            // equal.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High,
                    DigitalPowerUpStatesEnum.High});
            // Declares power-up state configuration supported, consistent with the two arrays
            // above.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode is a fully qualified SupportedDeviceResetModes member stored as its
            // integer value; the self-test mode on the next line is stored the same way from
            // SupportedDeviceSelfTestModes.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, ((int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, ((int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic));
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is an XName string in {namespace}local form, passed with the
            // shared USB connector display name and the text USB.
            var usbConnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Direction is None here, so this device's USB connector is not marked as the
            // connection-making side; it is set before the connector is attached.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.None);
            // Attaching the connector to the root finishes Build.
            deviceHelper.AddConnector(root, usbConnector);
        }
    }
}
