/*
 * Registers a catalog entry for a low-cost USB multifunction I/O device and describes its
 * resources in the system model. The attributes export the class to the catalog, and when the
 * catalog calls Build it creates the device root, attaches channel and line lists and discovery
 * settings to it through the builder, and finally adds a USB connector. Every SetValue and
 * AddConnector call targets the root returned by CreateRoot, so that call has to come first. The
 * class keeps no instance state; its only field is the static qualified Name.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    
    /// <summary>
    /// Metadata exported with the part: Public access makes the item visible in the public catalog,
    /// the three hardware identifier numbers are passed as they stand, and detection is recorded as
    /// Off for this item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6002OEM_76C5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 30405)]
    [WithHardwareDetectionMetadata(HardwareDetection.Off)]
    public class GALTAVO6002OEM_76C5CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Qualified XML name of the item in the plugin's system model namespace; its local part is
        /// the same string that Build passes to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6002OEM_76C5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the item. </summary> 
        /// <param name="builder"> Item builder. </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is needed twice: to create the root
            // here and to attach the connector at the end.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // CreateRoot takes the device kind's name, the localized display text and the item's
            // own name string, and returns the process node that all later calls in Build
            // configure.
            IProcess device = deviceHelper.CreateRoot(
                LowCostUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6002OEM_76C5");
            // Five soft front panels named by fully qualified type name, one for each channel kind
            // declared below: analog in, analog out, counter in, digital in and digital out.
            builder.SetValue(
                device,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.AnalogOutput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });
            // Eight analog input channels, ai0 through ai7; the trailing comma after the last
            // element is legal in a C# array initializer.
            builder.SetValue(
                device,
                DAQmxSymbols.AIChannels,
                new[]
                {
                    "ai0", 
                    "ai1", 
                    "ai2", 
                    "ai3", 
                    "ai4", 
                    "ai5", 
                    "ai6", 
                    "ai7", 
                });
            // Two analog output channels, ao0 and ao1.
            builder.SetValue(
                device,
                DAQmxSymbols.AOChannels,
                new[]
                {
                    "ao0", 
                    "ao1", 
                });
            // A single counter input channel, ctr0.
            builder.SetValue(
                device,
                DAQmxSymbols.CIChannels,
                new[]
                {
                    "ctr0", 
                });
            // Thirteen digital input lines in port/line form: eight on port0, four on port1 and
            // one on port2.
            builder.SetValue(
                device,
                DAQmxSymbols.DILines,
                new[]
                {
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
                    "port2/line0", 
                });
            // Each port prefix used in the line list above appears here, so the two lists stay
            // consistent; a line added on a new port needs its port listed too.
            builder.SetValue(
                device,
                DAQmxSymbols.DIPorts,
                new[]
                {
                    "port0", 
                    "port1", 
                    "port2", 
                });
            // Output lines repeat the input line list name for name, and the output ports at 116
            // repeat the input ports, so a change to one pair should be mirrored in the other.
            builder.SetValue(
                device,
                DAQmxSymbols.DOLines,
                new[]
                {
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
                    "port2/line0", 
                });
            builder.SetValue(
                device,
                DAQmxSymbols.DOPorts,
                new[]
                {
                    "port0", 
                    "port1", 
                    "port2", 
                });
            // The integer 1 is stored as given for the supported reset modes and, at 129, the
            // self-test modes; self-calibration is declared unsupported at 133.
            builder.SetValue(
                device,
                DiscoverySymbols.SupportedResetModes,
                1);
            builder.SetValue(
                device,
                DiscoverySymbols.SupportedSelfTestModes,
                1);
            builder.SetValue(
                device,
                DiscoverySymbols.SupportsSelfCalibration,
                false);
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // USB connector set as female and then attached to the device root; the connector
            // must exist before AddConnector can be called.
            IProcess usbConnector = connectorHelper.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");
            connectorHelper.SetConnectorDirection(
                usbConnector,
                ConnectorDirection.Female);
            // AddConnector is the last step of Build, so the connector reaches the root with its
            // direction already set.
            deviceHelper.AddConnector(
                device,
                usbConnector);
        }
    }
}
