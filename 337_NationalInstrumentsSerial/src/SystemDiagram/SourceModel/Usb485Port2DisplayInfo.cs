using NationalInstruments.Common;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// Display information for the Usb485Port2 module in the system diagram.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb485Port2DisplayInfo),
                       typeof(Usb485Port2DeviceCatalogItem),
                       DisplayNameResourceKey = "Usb485Port2",
                       ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
                       SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_16x16.xml",
                       PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_40x40.xml",
                       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSB_40x40.xml",
                       IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialUSBInterface_40x40.xml",
                       Weight = 0.80023)]
    public class Usb485Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }
}
