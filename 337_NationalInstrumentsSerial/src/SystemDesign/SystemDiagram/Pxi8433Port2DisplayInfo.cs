/*
 * Registers display metadata for the Pxi8433Port2 module catalog item. The class is empty, so the
 * attribute and the PxiSerialPaletteCategory-typed DisplayInfoExport base define it.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Pairs this type with Pxi8433Port2ModuleCatalogItem and the Pxi8433Port2 display-name key.
    /// The icon URIs reference the plugin's SerialModule nine-grid files. Weight 0.80009 follows
    /// 8432 Port4's 0.80008, and the next entry, 8433 Port4, is written 0.8001.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8433Port2DisplayInfo), typeof(Pxi8433Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8433Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80009)]
    public class Pxi8433Port2DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
