/*
 * Registers display metadata for the Pxi8431Port4 module catalog item. The class is empty; its
 * content lives in the attribute and the DisplayInfoExport<PxiSerialPaletteCategory> base.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Maps this type to Pxi8431Port4ModuleCatalogItem under the Pxi8431Port4 name key. It uses the
    /// shared SerialModule nine-grid icons at 16x16, 40x40 and 24x24. Weight 0.80005 is one step of
    /// 0.00001 above 8431 Port2's 0.80004 and below 8431 Port8's 0.80006.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8431Port4DisplayInfo), typeof(Pxi8431Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8431Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80005)]
    public class Pxi8431Port4DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
