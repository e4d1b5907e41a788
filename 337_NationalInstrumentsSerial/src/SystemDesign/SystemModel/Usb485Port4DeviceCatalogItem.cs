/*
 * Adds the four-port USB-485 device to the catalog as a USB serial device kind, with hardware
 * identifier metadata and platform support limited to a Windows host. Build passes the local name,
 * the localized display string and the port count to SerialCatalogBuilderUtilities.BuildUsbDevice.
 */
using System.Xml.Linq;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
    /// <summary>
    /// Catalog item for the USB-485 port4 device.
    /// </summary>
    [ExportItemToCatalog(typeof(Usb485Port4DeviceCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-485/4 Interface", 2, 14627, 28691)]
    [WithPlatformSupportMetadata(NationalInstruments.SystemManagement.PlatformSupportType.WindowsHost)]
    public class Usb485Port4DeviceCatalogItem : ICatalogItemExport<UsbSerialDeviceKind>
    {
        /// <summary>
        /// Used by both Name and Build, so the public catalog name and the built item share one
        /// local name.
        /// </summary>
        private const string DeviceLocalName = "Usb485Port4";
        /// <summary>
        /// Passed to BuildUsbDevice as this device's port count.
        /// </summary>
        private const int DevicePortCount = 4;

        /// <summary>
        /// The kind item name
        /// </summary>
        public static readonly XName Name = XName.Get(DeviceLocalName, SerialSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The display text comes from the localized Usb485Port4 resource string.
            SerialCatalogBuilderUtilities.BuildUsbDevice(builder, DeviceLocalName, LocalizedStrings.Usb485Port4, DevicePortCount);
        }
    }
}
