/*
 * Exports display metadata for the Pxi8431Port2 module catalog item, with an empty class. The
 * attribute and the PxiSerialPaletteCategory-typed DisplayInfoExport base supply everything.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Connects this type to Pxi8431Port2ModuleCatalogItem and the Pxi8431Port2 name resource. It
    /// reuses the same SerialModule icons as the 8430 entries: 16x16 small, 40x40 palette, and
    /// 24x24 for the other views. Weight 0.80004 follows the 8430 Port16 value 0.80003 and starts
    /// the 8431 run.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8431Port2DisplayInfo), typeof(Pxi8431Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8431Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80004)]
    public class Pxi8431Port2DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
