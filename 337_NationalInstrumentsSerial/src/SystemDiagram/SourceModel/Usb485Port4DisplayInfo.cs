using NationalInstruments.Common;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// Display information for the Usb485Port4 module in the system diagram.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb485Port4DisplayInfo),
                       typeof(Usb485Port4DeviceCatalogItem),
                       DisplayNameResourceKey = "Usb485Port4",
                       ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
                       SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_16x16.xml",
                       PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_40x40.xml",
                       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_40x40.xml",
                       IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSBInterface_40x40.xml",
                       Weight = 0.80024)]
    public class Usb485Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }
}
