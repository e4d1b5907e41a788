using NationalInstruments.Common;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// Display information for the Pcie8431Port2 module in the system diagram.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8431Port2DisplayInfo),
                       typeof(Pcie8431Port2ModuleCatalogItem),
                       DisplayNameResourceKey = "Pcie8431Port2",
                       ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
                       SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_16x16.xml",
                       PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_40x40.xml",
                       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml",
                       IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/SystemDiagram/Images/SerialModule_24x24.xml",
                       Weight = 0.80014)]
    public class Pcie8431Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }
}
