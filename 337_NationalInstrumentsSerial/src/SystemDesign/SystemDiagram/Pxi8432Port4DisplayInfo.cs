/*
 * Declares display metadata for the Pxi8432Port4 module catalog item. It adds no members beyond
 * the attribute and the DisplayInfoExport<PxiSerialPaletteCategory> base.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Associates this type with Pxi8432Port4ModuleCatalogItem under the Pxi8432Port4 name
    /// resource. It uses the same SerialModule icon set at 16x16, 40x40 and 24x24. Weight 0.80008
    /// lies between 8432 Port2 at 0.80007 and 8433 Port2 at 0.80009.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8432Port4DisplayInfo), typeof(Pxi8432Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8432Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80008)]
    public class Pxi8432Port4DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
