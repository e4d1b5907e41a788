namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the ICatalogItem interface for a USB digital I/O device named USB-6501 (718A).
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO6501_718ACatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 29066)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class GALTAVO6501_718ACatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Defines this catalog item's name.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6501_718A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Implements the Build method of ICatalogItem for the LowCostUSBDevice.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder used to construct the device system model representation.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // USB devices use the device helper, not the module helper, so the root is created
            // without the trailing count argument that the PCI and PXI entries pass.
            IDeviceHighLevelHelper helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // Create the device and add it to the catalog
            IProcess deviceInfo = helper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.DigitalIODevice, "GALTAVO6501_718A", null);

            // Build the Soft Front Panel details
            builder.SetValue(deviceInfo, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Set up the PropertyInfo Details
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.CIChannels, new string[] { "ctr0" });

            // Three ports of eight lines each gives 24 input lines, 0 through 7 on port0, port1
            // and port2; the names must stay in the "portN/lineM" form used across every entry.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                                                                                    "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                                                                                    "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});

            // Each port listed here must match a prefix used in the line list above.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });

            // Input and output share the same physical lines on this device, so this list is
            // identical to the input list, 3 ports by 8 lines giving 24 entries.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7",
                                                                                    "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                                                                                    "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            // Kept in step with the input ports because the same three ports serve both
            // directions.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // The properties are repeated here from the packaging.json file because the existing fields
            // link to the symbol objects that cannot be accessed from this plugin.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedResetModes, 1);
            // One reset mode and one self-test mode, the same values as the PCI and PXI boards
            // here.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration stays false for this digital-only device.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportsSelfCalibration, false);

            // Build the Container Information for the device
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given by its full namespaced name as a string, so it has to
            // match the shared USB connector catalog item exactly.
            IProcess connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Female marks the device side of the USB link, so a cable or host with a male end can
            // attach.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Female);
            // The connector is created apart from the device and only becomes part of it here, so
            // it must be added after the root exists.
            helper.AddConnector(deviceInfo, connector);

            // Build the Accessory Information for the device
            helper.AddAccessorySlot(deviceInfo, "Connector0", 0, Enumerable.Empty<string>(), LocalizedStrings.Connector0);
            // Both slots pass an empty accepted-type list, so no accessory type is named for them,
            // unlike the PCI-6154 slot that names "37-Pin TB"; the indexes 0 and 1 follow the slot
            // names.
            helper.AddAccessorySlot(deviceInfo, "Connector1", 1, Enumerable.Empty<string>(), LocalizedStrings.Connector1);
        }
    }
}
