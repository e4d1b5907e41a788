/*
 * Describes a student USB data acquisition device for the system model catalog. Build creates an
 * educational USB device root. It stores the device's soft front panels, channel and port names
 * and discovery capabilities on that root with builder.SetValue. Then it creates a USB connector
 * and attaches it to the root. All SetValue calls depend on the device returned by CreateRoot, and
 * the connector becomes part of the device only through AddConnector at the end.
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
    /// nimydaq 755B
    /// </summary>
    [ExportItemToCatalog(typeof(NImyDAQ_755BCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(2, 14627, 30043)]
    
    [WithHardwareDetectionMetadata(HardwareDetection.Full)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NImyDAQ_755BCatalogItem : ICatalogItemExport<EducationalUSBDeviceKind>
    {
        /// <summary>
        /// The XName for the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NImyDAQ_755B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Populates the source model with the contents described by this catalog item.
        /// </summary>
        /// <param name="builder">A <see cref="ICatalogItemBuilder"/> object.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            #pragma warning disable 618
            // The device helper both creates the root here and, at the end, attaches the USB
            // connector.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var device = deviceHelper.CreateRoot(EducationalUSBDeviceKind.Name, Plugin.Resources.LocalizedStrings.MyDAQStudentDataAcquisitionDevice, "NImyDAQ_755B", null);
            // This is the same soft front panel list as the X Series item in these files, stored
            // under the SoftFrontPanel symbol.
            builder.SetValue(device, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Besides ai0 and ai1, the analog input list carries left and right audio inputs and a
            // dmm channel, five names in all. The outputs likewise add left and right audio to ao0
            // and ao1.
            builder.SetValue(device, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "audioInputLeft", "audioInputRight", "dmm" });
            builder.SetValue(device, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1", "audioOutputLeft", "audioOutputRight" });
            // Counter input has only ctr0, and counter output adds freqout, giving two names.
            builder.SetValue(device, DAQmxSymbols.CIChannels, new [] { "ctr0" });
            builder.SetValue(device, DAQmxSymbols.COChannels, new [] { "ctr0", "freqout" });
            // A single port of eight lines uses the same names for input and output. Unlike the X
            // Series item, no digital power-up state lists are set here.
            builder.SetValue(device, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(device, DAQmxSymbols.DIPorts, new [] { "port0" });
            builder.SetValue(device, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(device, DAQmxSymbols.DOPorts, new [] { "port0" });
            // Reset and self-test modes are stored as 1, and self-calibration is set false.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type string and display name are the same as in the X Series item, and
            // the third argument names the port USB.
            var usbPort = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // This port's direction is set to Outgoing before it is attached to the device root.
            connectorHelper.SetConnectorDirection(usbPort, ConnectorDirection.Outgoing);
            deviceHelper.AddConnector(device, usbPort);
            #pragma warning restore 618
        }
    }
}
