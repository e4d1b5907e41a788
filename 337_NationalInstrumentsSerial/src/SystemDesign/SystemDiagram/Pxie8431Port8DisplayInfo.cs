/*
 * Exports display metadata for the Pxie8431Port8 module catalog item. The class adds nothing
 * beyond its attribute and the PxiSerialPaletteCategory-typed DisplayInfoExport base.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Associates this type with Pxie8431Port8ModuleCatalogItem under the Pxie8431Port8 name key,
    /// using the shared SerialModule nine-grid icons. Weight 0.80013 falls between Pxie8430Port16
    /// at 0.80012 and Pxie8431Port16 at 0.80014.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8431Port8DisplayInfo), typeof(Pxie8431Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8431Port8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80013)]
    public class Pxie8431Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
