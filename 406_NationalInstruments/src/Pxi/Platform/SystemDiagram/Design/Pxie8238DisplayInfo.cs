using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// DisplayInfo for the PXIe-8238 system diagram item.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8238DisplayInfo), typeof(Pxie8238ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8238",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiEthernetModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiEthernetModule_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        Weight = 0.5
    )]
    public class Pxie8238DisplayInfo : DisplayInfoExport<PxiEthernetPaletteCategory>
    {
    }

    /// <summary>
    /// DisplayInfo for the PXIe-8240 system diagram item.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8240DisplayInfo), typeof(Pxie8240ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8240",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiEthernetModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiEthernetModule_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        Weight = 0.50001
    )]
    public class Pxie8240DisplayInfo : DisplayInfoExport<PxiEthernetPaletteCategory>
    {
    }

    /// <summary>
    /// DisplayInfo for the PXIe-8245 system diagram item.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8245DisplayInfo), typeof(Pxie8245ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8245",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiEthernetModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiEthernetModule_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        Weight = 0.50005
    )]
    public class Pxie8245DisplayInfo : DisplayInfoExport<PxiEthernetPaletteCategory>
    {
    }
}
