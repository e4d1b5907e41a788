/*
 * Builds the catalog description of a multifunction USB device called GALTAVO6009OEM1_71D7. Build
 * gets a device helper, creates a root instance of the low-cost USB device kind, and then writes
 * each property onto that instance with builder.SetValue. Those properties are five soft front
 * panel identifiers, channel and line names for analog input and output, counter input and digital
 * input and output, the reset and self-test modes, and a false self-calibration flag. The digital
 * line lists name 12 lines, eight on port0 and four on port1, and are the same for input and
 * output. Build ends by creating a USB connector, marking it as an input and attaching it to the
 * root.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.Sml;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for a GALTAVO6009OEM1_71D7 instrument model.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(GALTAVO6009OEM1_71D7CatalogItem), AccessModifier = CatalogAccessModifier.FileOnly)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(2, 0x3923, 0x71D7)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.IviDriver)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6009OEM1_71D7CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Gets the name of the instrument model.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6009OEM1_71D7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because Build uses it twice: here to create the
            // root, and at the end to attach the connector.
            var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The returned instance is the target of every later SetValue call, so it must be
            // created first; its display name symbol is the local part of Name, without the
            // namespace, and hardwareId is passed as null.
            var modelInstance = helper.CreateRoot(LowCostUSBDeviceKind.Name,
                                LocalizedStrings.MultifunctionIODevice,
                                displayNameSymbol:Name.LocalName, hardwareId:null);

            // The five panel identifiers match the five kinds of channel set below: analog input,
            // analog output, counter input, digital input and digital output.
            builder.SetValue(modelInstance,
                                 SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                                 new string[]
                                 {
                                     /*volt_supportedSoftFrontPanels_begin*/
                                     "NationalInstruments.InstrumentFramework.AnalogInput",
                                     "NationalInstruments.InstrumentFramework.AnalogOutput",
                                     "NationalInstruments.InstrumentFramework.CounterInput",
                                     "NationalInstruments.InstrumentFramework.DigitalInput",
                                     "NationalInstruments.InstrumentFramework.DigitalOutput",
                                     /*volt_supportedSoftFrontPanels_end*/
                                 });

            // Set Analog Input Channels
            builder.SetValue(modelInstance,
                             DAQmxSymbols.AIChannels,
                             /*volt_aIChannels_begin*/
                             new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" }
                             /*volt_aIChannels_end*/);

            // Set Analog Output Channels
            builder.SetValue(modelInstance,
                             DAQmxSymbols.AOChannels,
                             /*volt_aOChannels_begin*/
                             new[] { "ao0", "ao1" }
                             /*volt_aOChannels_end*/);

            // Set Counter Input Channels
            builder.SetValue(modelInstance,
                             DAQmxSymbols.CIChannels,
                             /*volt_cIChannels_begin*/
                             new[] { "ctr0" }
                             /*volt_cIChannels_end*/);

            // Set Digital Input Channels
            builder.SetValue(modelInstance,
                             DAQmxSymbols.DILines,
                             /*volt_dILines_begin*/
                             new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3" }
                             /*volt_dILines_end*/);

            // Set Digital Input Ports
            builder.SetValue(modelInstance,
                             DAQmxSymbols.DIPorts,
                             /*volt_dIPorts_begin*/
                             new[] { "port0", "port1" }
                             /*volt_dIPorts_end*/);

            // Set Digital Output Channels
            builder.SetValue(modelInstance,
                             DAQmxSymbols.DOLines,
                             /*volt_dOLines_begin*/
                             new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3" }
                             /*volt_dOLines_end*/);

            // Set Digital Output Ports
            builder.SetValue(modelInstance,
                             DAQmxSymbols.DOPorts,
                             /*volt_dOPorts_begin*/
                             new[] { "port0", "port1" }
                             /*volt_dOPorts_end*/);

            // Set Supported Modes
            builder.SetValue(modelInstance,
                             DiscoverySymbols.SupportedResetModes,
                             /*volt_supportedResetModes_begin*/
                             (int)ResetMode.Device
                             /*volt_supportedResetModes_end*/);
            // Like the reset mode above, the self-test mode is stored as an int cast from the enum
            // value Device, not as the enum itself.
            builder.SetValue(modelInstance,
                             DiscoverySymbols.SupportedSelfTestModes,
                             /*volt_supportedSelfTestModes_begin*/
                             (int)SelfTestMode.Device
                             /*volt_supportedSelfTestModes_end*/);
            // Self-calibration is a plain bool, set to false, while reset and self-test get mode
            // values.
            builder.SetValue(modelInstance,
                             DiscoverySymbols.SupportsSelfCalibration,
                             /*volt_supportsSelfCalibration_begin*/
                             false
                             /*volt_supportsSelfCalibration_end*/);

            // A second helper is taken from the same builder; it creates and configures the
            // connector, but the device helper does the attaching.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is an XName cast from the "{namespace}local" string form, which
            // gives the local name UsbConnector; the display name comes from
            // UsbConnectorCatalogItem, and the label is "USB".
            var connector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                                                           UsbConnectorCatalogItem.DisplayName,
                                                           "USB");
            // The direction is set on the connector itself before the connector is attached on the
            // next line.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Input);
            // Attaching is the last step, so the root only receives the connector once it is fully
            // configured.
            helper.AddConnector(modelInstance, connector);
        } 
    }
}
