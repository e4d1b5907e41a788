/*
 * Supplies the palette display data for the 16-port PXI-8430 module catalog item under the PXI
 * serial palette category. The class has no members, so all of its data sits in the
 * ExportDisplayInfo attribute below.
 */
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// The palette uses the 40x40 icon, and the icon and parts views share the 24x24 one. The name
    /// comes from a resource key, and the example identifier is the same as on the other five
    /// serial modules. A weight of 0.80003 places this entry between the 8-port (0.80002) and 8431
    /// 2-port (0.80004) entries.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8430Port16DisplayInfo), typeof(Pxi8430Port16ModuleCatalogItem), SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_40x40.xml", ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}", Weight = 0.80003, DisplayNameResourceKey = "Pxi8430Port16")]
    public class Pxi8430Port16DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
    }
}
