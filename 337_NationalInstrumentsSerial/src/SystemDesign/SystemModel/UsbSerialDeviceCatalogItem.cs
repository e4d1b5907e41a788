/*
 * Adds the USB-Serial device to the catalog as a USB serial device kind, exported with a protected
 * access modifier, with hardware identifier metadata and platform support limited to a Windows
 * host. Build passes the local name, the localized display string and a port count of zero to
 * SerialCatalogBuilderUtilities.BuildUsbDevice.
 */
using System.Xml.Linq;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
    /// <summary>
    /// Catalog item for the USB-Serial device.
    /// </summary>
    [ExportItemToCatalog(typeof(UsbSerialDeviceCatalogItem), AccessModifier = CatalogAccessModifier.Protected)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-Serial Interface", 2, 14627, 28732)]
    [WithPlatformSupportMetadata(NationalInstruments.SystemManagement.PlatformSupportType.WindowsHost)]
    public class UsbSerialDeviceCatalogItem : ICatalogItemExport<UsbSerialDeviceKind>
    {
        /// <summary>
        /// Used by both Name and Build, so the public catalog name and the built item share one
        /// local name.
        /// </summary>
        private const string DeviceLocalName = "UsbSerial";
        /// <summary>
        /// Zero, unlike the USB-485 items; how a zero count is handled is decided inside
        /// BuildUsbDevice.
        /// </summary>
        private const int DevicePortCount = 0;

        /// <summary>
        /// The kind item name
        /// </summary>
        public static readonly XName Name = XName.Get(DeviceLocalName, SerialSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The display text comes from the localized UsbSerial resource string.
            SerialCatalogBuilderUtilities.BuildUsbDevice(builder, DeviceLocalName, LocalizedStrings.UsbSerial, DevicePortCount);
        }
    }
}
