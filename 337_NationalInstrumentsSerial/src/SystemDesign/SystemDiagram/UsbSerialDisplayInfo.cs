/*
 * Exports display metadata for the USB serial device catalog item under
 * DesktopSerialPaletteCategory rather than the PXI category. Its empty class takes everything from
 * the attribute and the DisplayInfoExport base.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Binds this type to UsbSerialDeviceCatalogItem and the UsbSerial name key. Its icon set
    /// differs from the module entries: a 16x16 SerialUSB small icon, 40x40 SerialUSB images for
    /// the palette, large and parts views, and a separate SerialUSBInterface 40x40 image for the
    /// icon view. Weight is 0.80025.
    /// </summary>
    [ExportDisplayInfo(typeof(UsbSerialDisplayInfo), typeof(UsbSerialDeviceCatalogItem),
        DisplayNameResourceKey = "UsbSerial",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml",
        Weight = 0.80025)]
    public class UsbSerialDisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }
}
