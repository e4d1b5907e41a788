/*
 * Exports display metadata for the Pxi8430Port2 module catalog item. Its empty class takes all
 * behavior from the attribute and the DisplayInfoExport base closed over PxiSerialPaletteCategory.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Binds this type to Pxi8430Port2ModuleCatalogItem and the Pxi8430Port2 name resource. Icons
    /// come from the plugin's nine-grid XML files: 16x16 for small, 40x40 for the palette, and
    /// 24x24 for every other view. Weight 0.8 equals 0.80000, the lowest of the 0.8000x values used
    /// by these serial module entries; Port4 follows at 0.80001.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8430Port2DisplayInfo), typeof(Pxi8430Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8430Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.8)]
    public class Pxi8430Port2DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
