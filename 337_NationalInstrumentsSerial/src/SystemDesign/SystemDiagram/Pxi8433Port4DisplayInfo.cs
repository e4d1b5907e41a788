/*
 * Exports display metadata for the Pxi8433Port4 module catalog item. It has no members of its own
 * beyond the attribute and the DisplayInfoExport<PxiSerialPaletteCategory> base.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Ties this type to Pxi8433Port4ModuleCatalogItem and the Pxi8433Port4 name key, using the
    /// shared SerialModule icons. Weight 0.8001 is the same number as 0.80010, so it continues the
    /// 0.00001 steps after 8433 Port2's 0.80009 and comes before the PXIe 8430 Port8 value 0.80011.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8433Port4DisplayInfo), typeof(Pxi8433Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8433Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.8001)]
    public class Pxi8433Port4DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
