using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    #region PXI(e) Controllers
    /// <summary>
    /// Registration information for the <see cref="Pxie8822ControllerCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8822DisplayInfo),
        typeof(Pxie8822ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8822",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        Weight = 0.24015)]
    public class Pxie8822DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// Registration information for the <see cref="Pxie8822RTControllerCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8822RTDisplayInfo),
        typeof(Pxie8822RTControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8822Rt",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        Weight = 0.24016)]
    public class Pxie8822RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
    {
    }

    /// <summary>
    /// Registration information for the <see cref="Pxie8842ControllerCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8842DisplayInfo),
        typeof(Pxie8842ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8842",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        Weight = 0.24017)]
    public class Pxie8842DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// Registration information for the <see cref="Pxie8842RTControllerCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8842RTDisplayInfo),
        typeof(Pxie8842RTControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8842Rt",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        Weight = 0.24018)]
    public class Pxie8842RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
    {
    }

    /// <summary>
    /// Registration information for the <see cref="Pxie8862ControllerCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8862DisplayInfo),
        typeof(Pxie8862ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8862",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        Weight = 0.24019)]
    public class Pxie8862DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// Registration information for the <see cref="Pxie8862RTControllerCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8862RTDisplayInfo),
        typeof(Pxie8862RTControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8862Rt",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        Weight = 0.24020)]
    public class Pxie8862RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
    {
    }
    #endregion

    #region PXI Ethernet
    /// <summary>
    /// Registration information for the <see cref="Pxie8280ModuleCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8280DisplayInfo),
        typeof(Pxie8280ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8280",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiEthernetModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiEthernetModule_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        Weight = 0.50006)]
    public class Pxie8280DisplayInfo : DisplayInfoExport<PxiEthernetPaletteCategory>
    {
    }

    /// <summary>
    /// Registration information for the <see cref="Pxie8285ModuleCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxie8285DisplayInfo),
        typeof(Pxie8285ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8285",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiEthernetModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiEthernetModule_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiEthernetModule_24x24.xml",
        Weight = 0.50007)]
    public class Pxie8285DisplayInfo : DisplayInfoExport<PxiEthernetPaletteCategory>
    {
    }

    /// <summary>
    /// Registration information for the <see cref="Pxi8361ModuleCatalogItem"/> catalog item.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pxi8361DisplayInfo),
        typeof(Pxi8361ModuleCatalogItem),
        DisplayNameResourceKey = "NIPxi8361",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.SystemDesign.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Mxi.SystemDesign.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.SystemDesign.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.SystemDesign.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.SystemDesign.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.29001)]
    public class Pxi8361DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion
}
