using NationalInstruments.Common;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// Display information for the Usb485Port1 module in the system diagram.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb485Port1DisplayInfo),
                       typeof(Usb485Port1DeviceCatalogItem),
                       DisplayNameResourceKey = "Usb485Port1",
                       ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
                       SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_16x16.xml",
                       PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_40x40.xml",
                       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_40x40.xml",
                       IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSBInterface_40x40.xml",
                       Weight = 0.80022)]
    public class Usb485Port1DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }
}
