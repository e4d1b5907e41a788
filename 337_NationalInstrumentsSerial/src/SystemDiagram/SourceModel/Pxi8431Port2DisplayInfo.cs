/*
 * Supplies the palette display data for the 2-port PXI-8431 module catalog item under the same PXI
 * serial palette category as the PXI-8430 entries. The class has no members, so all of its data
 * sits in the ExportDisplayInfo attribute below.
 */
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// A weight of 0.80004 comes after all four PXI-8430 entries (0.8 to 0.80003) and before the
    /// 4-port 8431 entry (0.80005). Icon paths and the example identifier are the same as on the
    /// other serial modules.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8431Port2DisplayInfo), typeof(Pxi8431Port2ModuleCatalogItem), SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_40x40.xml", ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}", Weight = 0.80004, DisplayNameResourceKey = "Pxi8431Port2")]
    public class Pxi8431Port2DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
