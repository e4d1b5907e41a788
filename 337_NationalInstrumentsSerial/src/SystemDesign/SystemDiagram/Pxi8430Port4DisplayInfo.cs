/*
 * Supplies palette display metadata for the Pxi8430Port4 module catalog item. The attribute and
 * the DisplayInfoExport<PxiSerialPaletteCategory> base carry all of it, since the class body is
 * empty.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Ties this type to Pxi8430Port4ModuleCatalogItem and the Pxi8430Port4 display-name key. The
    /// icon URIs point at nine-grid XML resources in the plugin assembly, at sizes 16x16, 40x40 and
    /// 24x24. Weight 0.80001 sits one step of 0.00001 above Port2's 0.8 and one below Port8's
    /// 0.80002.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8430Port4DisplayInfo), typeof(Pxi8430Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8430Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80001)]
    public class Pxi8430Port4DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
