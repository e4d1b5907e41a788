/*
 * Describes one USB multifunction I/O device for the system model catalog. Build creates a device
 * root of the X Series USB kind. It then records the device's analog, counter and digital channel
 * names, its digital power-up states and its discovery capabilities on that root through
 * builder.SetValue. Last, it creates a USB connector and attaches it. Every SetValue call targets
 * the single device object returned by CreateRoot, so that call has to come first. The connector
 * is built as a separate instance and joins the device only when AddConnector runs at the end.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region Using Directives
    
    using System.ComponentModel.Composition;
    
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    
    using System.Xml.Linq;
    #endregion
    
    /// <summary>
    /// galtavo 6356 32MS 7561
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO635632MS_7561CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 14627, 30049)]
    
    [WithHardwareDetectionMetadata(HardwareDetection.Full)]
    [PartMetadata("LicenseIdentifier", new [] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class GALTAVO635632MS_7561CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// The XName for the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO635632MS_7561", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Populates the source model with the contents described by this catalog item.
        /// </summary>
        /// <param name="builder">A <see cref="ICatalogItemBuilder"/> object.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            #pragma warning disable 618
            // The same helper object is used twice: once to create the root here and again at the
            // end to attach the USB connector.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // CreateRoot returns the node that every following SetValue writes to. Its third
            // argument matches the local name in Name, and the last argument is passed as null.
            var device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "GALTAVO635632MS_7561", null);
            // The soft front panel list is keyed by a symbol from the SoftFrontPanel namespace,
            // not by the DAQmx symbols used for the channel lists below.
            builder.SetValue(device, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog inputs, ai0 to ai7, are followed by two analog outputs. Counters ctr0
            // to ctr3 appear in both the input and output lists, and freqout is added only to the
            // output list.
            builder.SetValue(device, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(device, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1" });
            builder.SetValue(device, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(device, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Digital lines are named port/line. Three ports of eight lines give 24 entries, and
            // the DI, DO and power-up line lists repeat the same 24 names in the same order.
            builder.SetValue(device, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(device, DAQmxSymbols.DIPorts, new [] { "port0", "port1", "port2" });
            builder.SetValue(device, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(device, DAQmxSymbols.DOPorts, new [] { "port0", "port1", "port2" });
            // DigitalPowerUpStateLines and DigitalPowerUpStates are parallel arrays: the state at
            // index i belongs to the line at index i. Both must keep 24 entries in matching order,
            // and here every line is set to High.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            // Flags digital power-up state as supported, which is the feature the two parallel
            // arrays above describe.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the integer 1. Self-calibration is set true
            // here, whereas the two chassis items and the myDAQ item in these files set it false.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector helper builds the USB port as a standalone instance before it is
            // linked to the device.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector is built in the same way as for the myDAQ: a connection toward the host,
            // attached to the device root.
            var usbPort = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // This item marks its USB port Upstream, while the myDAQ item in these files uses
            // Outgoing for the same connector type.
            connectorHelper.SetConnectorDirection(usbPort, ConnectorDirection.Upstream);
            // AddConnector links the USB port instance to the device root created at the start of
            // Build.
            deviceHelper.AddConnector(device, usbPort);
            #pragma warning restore 618
        }
    }
}
