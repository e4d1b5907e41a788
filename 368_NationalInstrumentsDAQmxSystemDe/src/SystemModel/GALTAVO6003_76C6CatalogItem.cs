/*
 * Registers a catalog entry for a low-cost USB multifunction I/O device, published with Private
 * catalog access. When the catalog calls Build, a device root is created first and then receives,
 * through the builder, its soft front panel list, analog and counter channels, digital lines and
 * ports, and discovery settings. Last, a USB connector is created with the connector helper, given
 * its direction and added to the root. The order matters because each SetValue needs the root
 * process, and the connector must exist before it can be attached; the only field is the static
 * qualified Name.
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
    /// Metadata for the exported part: Private access instead of Public, the three hardware
    /// identifier numbers passed as they stand, and detection Off.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6003_76C6CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(2, 14627, 30406)]
    [WithHardwareDetectionMetadata(HardwareDetection.Off)]
    public class GALTAVO6003_76C6CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Qualified name of the item; its local part equals the name string that Build gives
        /// CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6003_76C6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the item. </summary> 
        /// <param name="builder"> Item builder. </param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Kept in a local so the same device helper can attach the connector at the end of
            // Build.
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Returns the root process built from the device kind's name, the localized label and
            // the item's name string; all SetValue calls that follow target it.
            IProcess device = deviceHelper.CreateRoot(
                LowCostUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6003_76C6");
            // Five fully qualified soft front panel names, matching the five channel kinds
            // declared after this call.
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
            // Eight analog input channel names, numbered from ai0 to ai7.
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
            // Two analog outputs, then at 364 a single counter input.
            builder.SetValue(
                device,
                DAQmxSymbols.AOChannels,
                new[]
                {
                    "ao0", 
                    "ao1", 
                });
            builder.SetValue(
                device,
                DAQmxSymbols.CIChannels,
                new[]
                {
                    "ctr0", 
                });
            // Thirteen input lines in port/line form, split eight, four and one across port0,
            // port1 and port2.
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
            // Every port that prefixes a line above is listed here; the two lists must agree.
            builder.SetValue(
                device,
                DAQmxSymbols.DIPorts,
                new[]
                {
                    "port0", 
                    "port1", 
                    "port2", 
                });
            // Output lines and, at 418, output ports mirror the input lists exactly.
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
            // The integer 1 is recorded as given for reset modes and self-test modes, and
            // self-calibration is marked unsupported.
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
            // A second helper handles the connector; it is not tied to the device until
            // AddConnector runs.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is created, given the input direction, and only then added to the
            // device.
            IProcess usbConnector = connectorHelper.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");
            connectorHelper.SetConnectorDirection(
                usbConnector,
                ConnectorDirection.Input);
            // Attaching the connector is the final step, after its direction has been set.
            deviceHelper.AddConnector(
                device,
                usbConnector);
        }
    }
}
