/*
 * Builds the catalog description of a digital-only USB device called NIHarmonica_71DD. Build
 * creates a root of the low-cost USB device kind through the device helper and then sets two soft
 * front panel identifiers, digital input and output lines and ports, the reset and self-test
 * modes, and a false self-calibration flag. Next it attaches a USB input connector. Last, it
 * reuses the same helper object as an accessory connector helper to add two numbered accessory
 * slots. The digital line lists name 12 lines, eight on port0 and four on port1.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Sml;
using System.ComponentModel.Composition;
using NationalInstruments.SystemManagement;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for a NIHarmonica_71DD instrument model with physical connectors.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIHarmonica_71DDCatalogItem), AccessModifier = CatalogAccessModifier.FileOnly)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x71DD)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.IviDriver)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIHarmonica_71DDCatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Gets the name of the instrument model.
        /// </summary>
        public static readonly XName Name = XName.Get("NIHarmonica_71DD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper object serves three roles: it creates the root, it attaches the USB
            // connector, and after a cast it adds the accessory slots.
            var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The category label here is LocalizedStrings.Device, not a multifunction label, and
            // hardwareId is null; every later call writes to the instance this returns.
            var modelInstance = helper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.Device, displayNameSymbol:Name.LocalName, hardwareId:null);
            
            // Only the digital input and digital output panels are listed, which matches the
            // absence of any analog or counter channel values below.
            builder.SetValue(modelInstance,
                  SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                  new string[]
                  {
                        /*volt_supportedSoftFrontPanels_begin*/
                        "NationalInstruments.InstrumentFramework.DigitalInput",
                        "NationalInstruments.InstrumentFramework.DigitalOutput",
                        /*volt_supportedSoftFrontPanels_end*/
                  });

            // Set Digital Input Channels.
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
            // The self-test mode is stored as an int cast from the enum, in the same way as the
            // reset mode above.
            builder.SetValue(modelInstance,
                             DiscoverySymbols.SupportedSelfTestModes,
                             /*volt_supportedSelfTestModes_begin*/
                             (int)SelfTestMode.Device
                             /*volt_supportedSelfTestModes_end*/);
            // Self-calibration is a plain bool, set to false.
            builder.SetValue(modelInstance,
                             DiscoverySymbols.SupportsSelfCalibration,
                             /*volt_supportsSelfCalibration_begin*/
                             false
                             /*volt_supportsSelfCalibration_end*/);
            
            // Set USB Connector as Input
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The XName cast parses the "{namespace}local" string into a namespace and the local
            // name UsbConnector.
            var connector = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                                                           UsbConnectorCatalogItem.DisplayName,
                                                           "USB");
            // The connector is given the Input direction before it is attached, so it is already
            // configured when the root receives it.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Input);
            // The USB connector is attached before the accessory slots are added.
            helper.AddConnector(modelInstance, connector);

            // Add Accessory Slots for Connectors
            var accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)helper;
            // The cast on the line above is a hard cast, so if the helper does not implement
            // IAccessoryConnectorHighLevelHelper it throws InvalidCastException before any slot is
            // added; this slot gets the identifier "Connector0", index 0, an empty string sequence
            // and a localized label.
            accessoryConnectorHelper.AddAccessorySlot(modelInstance, "Connector0", 0, Enumerable.Empty<string>(), LocalizedStrings.Connector0);
            // The second slot follows the same pattern with "Connector1", index 1 and its own
            // label, so the two slots differ in identifier, index and label.
            accessoryConnectorHelper.AddAccessorySlot(modelInstance, "Connector1", 1, Enumerable.Empty<string>(), LocalizedStrings.Connector1);
        }
    }
}
