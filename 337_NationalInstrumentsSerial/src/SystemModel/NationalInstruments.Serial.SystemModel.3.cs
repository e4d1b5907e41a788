/*
 * Describes NI USB serial devices for the hardware catalog. Each exported class passes its local
 * name, a numeric identifier, a localized model name and a port count to
 * SerialUsbDeviceBuilderHelper.Build. The helper creates a device root with identifier
 * HardwareIdentifier(2, 14627, id) and sets its discovery and model symbols. It then adds a
 * required, bidirectional USB communications connector. Only when the port count is positive does
 * it add a serial connector and serial interfaces with slot numbers starting at 1. Unlike the PXI
 * helper, it adds no slot connector.
 */
using System.Xml.Linq;
using NationalInstruments.Serial.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Persistence.Schemas;
using NationalInstruments.SourceModel.Validation;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemModel
{
       internal static class SerialUsbDeviceBuilderHelper
    {
        /// <summary>
        /// Produces a UsbSerialModuleKind device under the localized DesktopSerialDevice type name.
        /// discoveryName becomes the third part of the identifier, whose first two parts are fixed
        /// at 2 and 14627, matching each USB class's WithHardwareIdentifierMetadata attribute.
        /// </summary>
        public static void Build(ICatalogItemBuilder builder, string catalogItemName, int discoveryName, string modelName, int serialPortCount)
        {
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var device = deviceHelper.CreateRoot(UsbSerialModuleKind.Name, LocalizedStrings.DesktopSerialDevice, catalogItemName, new HardwareIdentifier(2, 14627, discoveryName));
            builder.SetValue(device, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);

            builder.SetValue(device, Symbols.ModelName, modelName);

            // we need to add the USB connector manually.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
        // The connector is instantiated from the USB connector catalog item under the name "USB".
        // It is set as required, as a communications connector and as bidirectional before it is
        // attached to the device.
        var usbConnector = builder.InstantiateCatalogItem(UsbConnectorCatalogItem.Name, "USB") as IProcess;
            connectorHelper.SetRequired(usbConnector, true);
            connectorHelper.SetIsCommunicationsConnector(usbConnector, true);
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Bidirectional);

            deviceHelper.AddConnector(device, usbConnector);

            // This guard skips both the serial connector and the port loop. A count of 0, as
            // UsbSerialDeviceCatalogItem passes, yields a device with only its USB connector,
            // whereas the PXI helper always makes the serial connector call.
            if (serialPortCount > 0)
            {
                var serialHelper = builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>();
                serialHelper.CreateSerialConnectorIfNeeded(device, null);

                for (var i = 0; i < serialPortCount; i++)
                {
                    var port = serialHelper.AddSerialInterface(device);
                    // As in the PXI helper, slots start at 1: for a count of 2, the ports get slot
                    // numbers 1 and 2.
                    builder.SetValue(port, Symbols.SlotNumber, i + 1);
                }
            }
        }
    }

    /// <summary>
    /// Single-port entry: identifier 28692 matches its attribute, and the count 1 gives one serial
    /// interface with slot number 1.
    /// </summary>
    [ExportItemToCatalog(typeof(Usb232Port1DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-232 Interface", 2, 14627, 28692)]
    public class Usb232Port1DeviceCatalogItem : ICatalogItemExport<UsbSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
                SerialUsbDeviceBuilderHelper.Build(builder, Usb232Port1DeviceCatalogItem.DeviceLocalName, 28692, LocalizedStrings.Usb232Port1, 1);
        }

        private const string DeviceLocalName = "Usb232Port1";
        private const int DevicePortCount = 1;
        public static readonly XName Name = XName.Get("Usb232Port1", Globals.SystemModelNamespace);
    }

    [ExportItemToCatalog(typeof(Usb232Port2DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-232/2 Interface", 2, 14627, 28688)]
    public class Usb232Port2DeviceCatalogItem : ICatalogItemExport<UsbSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
                SerialUsbDeviceBuilderHelper.Build(builder, Usb232Port2DeviceCatalogItem.DeviceLocalName, 28688, LocalizedStrings.Usb232Port2, 2);
        }

        private const string DeviceLocalName = "Usb232Port2";
        private const int DevicePortCount = 2;
        public static readonly XName Name = XName.Get("Usb232Port2", Globals.SystemModelNamespace);
    }

    [ExportItemToCatalog(typeof(Usb232Port4DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-232/4 Interface", 2, 14627, 28689)]
    public class Usb232Port4DeviceCatalogItem : ICatalogItemExport<UsbSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
                SerialUsbDeviceBuilderHelper.Build(builder, Usb232Port4DeviceCatalogItem.DeviceLocalName, 28689, LocalizedStrings.Usb232Port4, 4);
        }

        private const string DeviceLocalName = "Usb232Port4";
        private const int DevicePortCount = 4;
        public static readonly XName Name = XName.Get("Usb232Port4", Globals.SystemModelNamespace);
    }

    /// <summary>
    /// RS-485 entries follow the same pattern as the RS-232 ones; only the identifier, model name
    /// and port count differ.
    /// </summary>
    [ExportItemToCatalog(typeof(Usb485Port1DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-485 Interface", 2, 14627, 28693)]
    public class Usb485Port1DeviceCatalogItem : ICatalogItemExport<UsbSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
                SerialUsbDeviceBuilderHelper.Build(builder, Usb485Port1DeviceCatalogItem.DeviceLocalName, 28693, LocalizedStrings.Usb485Port1, 1);
            
        }

        private const string DeviceLocalName = "Usb485Port1";
        private const int DevicePortCount = 1;
        public static readonly XName Name = XName.Get("Usb485Port1", Globals.SystemModelNamespace);
    }

    [ExportItemToCatalog(typeof(Usb485Port2DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-485/2 Interface", 2, 14627, 28690)]
    public class Usb485Port2DeviceCatalogItem : ICatalogItemExport<UsbSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
                SerialUsbDeviceBuilderHelper.Build(builder, Usb485Port2DeviceCatalogItem.DeviceLocalName, 28690, LocalizedStrings.Usb485Port2, 2);
        }

        private const string DeviceLocalName = "Usb485Port2";
        private const int DevicePortCount = 2;
        public static readonly XName Name = XName.Get("Usb485Port2", Globals.SystemModelNamespace);
    }

    /// <summary>
    /// Four-port RS-485 device; its ports get slot numbers 1 through 4.
    /// </summary>
    [ExportItemToCatalog(typeof(Usb485Port4DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-485/4 Interface", 2, 14627, 28691)]
    public class Usb485Port4DeviceCatalogItem : ICatalogItemExport<UsbSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
                SerialUsbDeviceBuilderHelper.Build(builder, Usb485Port4DeviceCatalogItem.DeviceLocalName, 28691, LocalizedStrings.Usb485Port4, 4);
        }

        private const string DeviceLocalName = "Usb485Port4";
        private const int DevicePortCount = 4;
        public static readonly XName Name = XName.Get("Usb485Port4", Globals.SystemModelNamespace);
    }

    /// <summary>
    /// Exported with the FilePrivate access modifier, unlike the other USB entries here, and built
    /// with a port count of 0, so the helper adds the USB connector but no serial connector or
    /// serial interfaces.
    /// </summary>
    [ExportItemToCatalog(typeof(UsbSerialDeviceCatalogItem), AccessModifier = CatalogAccessModifier.FilePrivate)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-Serial Interface", 2, 14627, 28732)]
    public class UsbSerialDeviceCatalogItem : ICatalogItemExport<UsbSerialModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
                SerialUsbDeviceBuilderHelper.Build(builder, UsbSerialDeviceCatalogItem.DeviceLocalName, 28732, LocalizedStrings.UsbSerial, 0);
        }

        private const string DeviceLocalName = "UsbSerial";
        private const int DevicePortCount = 0;
        public static readonly XName Name = XName.Get("UsbSerial", Globals.SystemModelNamespace);
    }
}
