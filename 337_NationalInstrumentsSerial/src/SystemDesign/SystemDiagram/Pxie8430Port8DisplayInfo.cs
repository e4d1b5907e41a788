/*
 * Registers display metadata for the Pxie8430Port8 module catalog item. All of it is carried by
 * the attribute and the DisplayInfoExport<PxiSerialPaletteCategory> base.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Links this type to Pxie8430Port8ModuleCatalogItem under the Pxie8430Port8 name key, using
    /// the shared SerialModule icon files. Weight 0.80011 is the first PXIe value, one step above
    /// 8433 Port4's 0.8001 (that is, 0.80010) and below Pxie8430Port16's 0.80012.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8430Port8DisplayInfo), typeof(Pxie8430Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8430Port8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80011)]
    public class Pxie8430Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
