/*
 * Supplies the palette display data for the 4-port PXI-8431 module catalog item under the PXI
 * serial palette category. The class has no members, so all of its data sits in the
 * ExportDisplayInfo attribute below.
 */
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// At 0.80005, this is the highest weight of the six serial module entries. Keeping the values
    /// distinct gives each module its own fixed slot relative to the others. Icons and the example
    /// identifier are the same as on the rest.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8431Port4DisplayInfo), typeof(Pxi8431Port4ModuleCatalogItem), SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_40x40.xml", ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}", Weight = 0.80005, DisplayNameResourceKey = "Pxi8431Port4")]
    public class Pxi8431Port4DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
