/*
 * Registers a catalog entry for a low-cost USB multifunction I/O device, declaring its channels,
 * digital lines and ports, discovery settings and a USB connector. The export attributes make the
 * class discoverable, and the catalog drives it by calling Build with an item builder. Build
 * creates the device root through the device helper, then sets each list on that root with
 * builder.SetValue, then builds a connector with the connector helper and links it to the root.
 * All values hang off the single root process, so creating it must precede everything else; the
 * class itself holds only the static Name.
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
    /// Part metadata: the item is exported with Public catalog access, the hardware identifier
    /// numbers are passed unchanged, and detection is set to Off.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6003OEM_76C7CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 30407)]
    [WithHardwareDetectionMetadata(HardwareDetection.Off)]
    public class GALTAVO6003OEM_76C7CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Static qualified name in the plugin's system model namespace; its local part is
        /// identical to the name string passed to CreateRoot below.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6003OEM_76C7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the item. </summary> 
        /// <param name="builder"> Item builder. </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Fetched once and reused after the connector is built, so the same helper both
            // creates the root and attaches the connector.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the root process from the device kind's name, the localized multifunction
            // device label and the item's name string; every later call in Build configures this
            // node.
            IProcess device = deviceHelper.CreateRoot(
                LowCostUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6003OEM_76C7");
            // One soft front panel per channel kind set below, given by fully qualified type name.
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
            // Analog inputs ai0 through ai7, eight channels.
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
            // Analog outputs ao0 and ao1.
            builder.SetValue(
                device,
                DAQmxSymbols.AOChannels,
                new[]
                {
                    "ao0", 
                    "ao1", 
                });
            // One counter input, ctr0.
            builder.SetValue(
                device,
                DAQmxSymbols.CIChannels,
                new[]
                {
                    "ctr0", 
                });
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
            // Lists every port named as a prefix in the input lines above, in the same order.
            builder.SetValue(
                device,
                DAQmxSymbols.DIPorts,
                new[]
                {
                    "port0", 
                    "port1", 
                    "port2", 
                });
            // Output lines copy the input line names one for one, and the output ports at 268 copy
            // the input ports.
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
            // Discovery settings: reset and self-test modes both receive the integer 1 as given,
            // and self-calibration is set false at 285.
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
            // The connector helper creates and configures the connector process separately from
            // the device.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given as a qualified name string in the common system model
            // namespace, with the shared USB display name and the instance name USB.
            IProcess usbConnector = connectorHelper.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");
            // The direction is set to Output while the connector is still detached from the
            // device.
            connectorHelper.SetConnectorDirection(
                usbConnector,
                ConnectorDirection.Output);
            // Linking the configured connector to the root ends Build.
            deviceHelper.AddConnector(
                device,
                usbConnector);
        }
    }
}
