/*
 * Builds the catalog entry for a USB temperature input device. Build creates the device root and
 * sets one user channel, one internal channel and its capability values. It then creates a female
 * USB connector through a separate connector helper and attaches it to the device. The connector
 * must be created and given its direction before AddConnector links it to the root.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;
    using static NationalInstruments.SystemManagement.DiscoverySymbols;

    [ExportItemToCatalog(typeof(NIUSBTC01_74B7CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 14627, 29879)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIUSBTC01_74B7CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        public static readonly XName Name = XName.Get("NIUSBTC01_74B7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            var device = helper.CreateRoot(LowCostUSBDeviceKind.Name, Resources.LocalizedStrings.TemperatureInputDevice, "NIUSBTC01_74B7", null);

            builder.SetValue(device, SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue(device, DAQmxSymbols.AIChannels, new[] { "ai0" });
            // The internal channel "_cjtemp" is stored under AIInternalChannels, apart from the
            // user channel list in AIChannels.
            builder.SetValue(device, DAQmxSymbols.AIInternalChannels, new[] { "_cjtemp" });
            // Reset is Reserved while self-test is supported, so the two capabilities differ on
            // this device.
            builder.SetValue(device, SupportedResetModes, (int)ResetMode.Reserved);
            builder.SetValue(device, SupportedSelfTestModes, (int)SelfTestMode.SupportsSelfTest);
            builder.SetValue(device, SupportsSelfCalibration, false);

            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The type string is in "{namespace}local" XName form and names a USB connector type
            // in another namespace.
            var usbConnector = connectorHelper.CreateInstance(
                "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName,
                "USB");

            connectorHelper.SetConnectorDirection(
                usbConnector,
                ConnectorDirection.Female);

            // Adding the connector last attaches it only after its direction is set.
            helper.AddConnector(
                device,
                usbConnector);
        }
    }
}
