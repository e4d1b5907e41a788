/*
 * Supplies the palette display data for the 8-port PXI-8430 module catalog item under the PXI
 * serial palette category. The class has no members, so all of its data sits in the
 * ExportDisplayInfo attribute below.
 */
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// A weight of 0.80002 falls between the 4-port (0.80001) and 16-port (0.80003) entries. Icons
    /// and the example identifier are the same as on the other entries. Only the catalog item,
    /// weight and display-name key set this module apart.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8430Port8DisplayInfo), typeof(Pxi8430Port8ModuleCatalogItem), SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_40x40.xml", ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}", Weight = 0.80002, DisplayNameResourceKey = "Pxi8430Port8")]
    public class Pxi8430Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
