using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Defines display info for the PXIe-8839.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8839DisplayInfo), typeof(Pxie8839ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8839",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        Weight = 0.20014)]
    [PartMetadata("CodeReadiness", CodeReadiness.Stable)]
    public class Pxie8839DisplayInfo : DisplayInfoExport<global::NationalInstruments.SystemDiagram.Design.PxiWindowsPaletteCategory>
    {
    }
}
