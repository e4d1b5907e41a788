/*
 * Declares display metadata for the Pxi8430Port8 module catalog item. It adds no code, so the
 * attribute values and the DisplayInfoExport<PxiSerialPaletteCategory> base define everything it
 * provides.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Pairs this type with Pxi8430Port8ModuleCatalogItem under the Pxi8430Port8 name key. The
    /// small icon is 16x16, the palette icon is 40x40, and the large, parts view and icon view
    /// images are 24x24, all as pack URIs. Weight 0.80002 falls between Port4 at 0.80001 and Port16
    /// at 0.80003.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8430Port8DisplayInfo), typeof(Pxi8430Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8430Port8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80002)]
    public class Pxi8430Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
