/*
 * Declares display metadata for the Pxie8431Port16 module catalog item, exported through the
 * attribute onto an empty DisplayInfoExport<PxiSerialPaletteCategory> subclass.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Maps this type to Pxie8431Port16ModuleCatalogItem and the Pxie8431Port16 display-name key.
    /// It uses the SerialModule icons at 16x16, 40x40 and 24x24. Weight 0.80014 is the highest of
    /// the PXI and PXIe module weights, one step above Pxie8431Port8's 0.80013.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8431Port16DisplayInfo), typeof(Pxie8431Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8431Port16",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80014)]
    public class Pxie8431Port16DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
