/*
 * Supplies display metadata for the Pxie8430Port16 module catalog item in the same PXI serial
 * palette category type as the PXI entries. The class body is empty.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Binds this type to Pxie8430Port16ModuleCatalogItem and the Pxie8430Port16 name resource,
    /// using the same SerialModule nine-grid icons as the PXI modules: 16x16, 40x40 and 24x24.
    /// Weight 0.80012 follows Pxie8430Port8 at 0.80011 and precedes Pxie8431Port8 at 0.80013.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8430Port16DisplayInfo), typeof(Pxie8430Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8430Port16",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80012)]
    public class Pxie8430Port16DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
