/*
 * Registers display metadata for the Pxi8430Port16 module catalog item: a localized name,
 * serial-module icons and a weight. The class adds no members, so everything it supplies comes
 * from the attribute and the DisplayInfoExport<PxiSerialPaletteCategory> base.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Links this type to Pxi8430Port16ModuleCatalogItem. The icons are WPF pack URIs into the
    /// plugin assembly's nine-grid XML resources: 16x16 for small, 40x40 for the palette, and 24x24
    /// for large, parts view and icon view. Weight 0.80003 falls between the 8430 Port8 value
    /// 0.80002 and the 8431 Port2 value 0.80004.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8430Port16DisplayInfo), typeof(Pxi8430Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8430Port16",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80003)]
    public class Pxi8430Port16DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
