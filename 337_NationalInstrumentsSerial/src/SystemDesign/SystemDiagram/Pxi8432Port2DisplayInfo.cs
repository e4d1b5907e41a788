/*
 * Exports display metadata for the Pxi8432Port2 module catalog item. Its empty class relies
 * entirely on the attribute and the DisplayInfoExport base typed with PxiSerialPaletteCategory.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Links this type to Pxi8432Port2ModuleCatalogItem and the Pxi8432Port2 name key. The icons
    /// are the shared SerialModule nine-grid XML files: 16x16 small, 40x40 palette, and 24x24 for
    /// the rest. Weight 0.80007 follows the 8431 Port8 value 0.80006 and precedes 8432 Port4 at
    /// 0.80008.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8432Port2DisplayInfo), typeof(Pxi8432Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8432Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80007)]
    public class Pxi8432Port2DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
