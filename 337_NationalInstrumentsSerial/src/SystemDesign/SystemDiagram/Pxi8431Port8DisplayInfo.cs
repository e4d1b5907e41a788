/*
 * Provides display metadata for the Pxi8431Port8 module catalog item through its attribute alone.
 * The DisplayInfoExport<PxiSerialPaletteCategory> base gets no added members.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Binds this type to Pxi8431Port8ModuleCatalogItem and the Pxi8431Port8 display-name key. The
    /// icon pack URIs are the same SerialModule files as the other PXI module entries. Weight
    /// 0.80006 comes after 8431 Port4 at 0.80005 and before 8432 Port2 at 0.80007.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8431Port8DisplayInfo), typeof(Pxi8431Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8431Port8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80006)]
    public class Pxi8431Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
