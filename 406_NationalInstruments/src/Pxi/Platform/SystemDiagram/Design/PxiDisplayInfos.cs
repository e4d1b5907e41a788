/*
 * Registers palette display information for PXI controllers, remote-control and bridge modules,
 * and a generic peripheral module, using one empty class per catalog item. Each class defines no
 * members of its own: all of its data sits in the ExportDisplayInfo attribute, and the
 * DisplayInfoExport generic argument chooses the palette category. The attribute ties the class to
 * its catalog item type and sets a display-name resource key, four WPF pack URIs for icon
 * resources, and a Weight. Weights rise in file order and cluster by family: 0.24xxx for
 * controllers, 0.28xxx and 0.29xxx for remote controllers, 0.6, 0.90xxx and 0.91xxx, and 2.0 for
 * the peripheral.
 */
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    #region PXI 8840 RT

    /// <summary>
    /// Describes the display information for the PXI 8840 real-time controller.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8840RTDisplayInfo), typeof(Pxi8840RTControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8840Rt",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        Weight = 0.24003)]
    public class Pxi8840RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
    {
    }

    #endregion

    #region PXI 8820

    /// <summary>
    /// Describes the display information for the PXI 8820 controller.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8820DisplayInfo), typeof(Pxi8820ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8820",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        Weight = 0.24004)]
    public class Pxi8820DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    #endregion

    #region PXI 8820 RT

    /// <summary>
    /// Display information for Pxi8820RTControllerCatalogItem. It differs from the
    /// Pxi8820DisplayInfo entry in four ways: the resource key ends in Rt, the icons are the
    /// PxiRTController files, the category is PxiRealTimePaletteCategory rather than
    /// PxiWindowsPaletteCategory, and the Weight is 0.24005. That Weight falls between the 8820
    /// entry's 0.24004 and the 8119 entry's 0.24006. As in every entry here, PartsViewIconPath and
    /// IconViewIconPath name the same 24x24 resource.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8820RTDisplayInfo), typeof(Pxi8820RTControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8820Rt",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        Weight = 0.24005)]
    public class Pxi8820RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
    {
    }
    #endregion

    #region PXI 8119
    /// <summary>
    /// Describes the display information for the PXI 8119 controller.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8119DisplayInfo), typeof(Pxi8119ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8119",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        Weight = 0.24006)]
    public class Pxi8119DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }
    #endregion

    #region PXI 8119 RT
    /// <summary>
    /// Display information for Pxi8119RTControllerCatalogItem, built like the 8820 RT entry: a
    /// resource key ending in Rt, the PxiRTController icon files from the Pxi.Platform design
    /// plugin assembly, and PxiRealTimePaletteCategory. Its Weight of 0.24007 is the highest in the
    /// 0.240xx controller run. The next entry, Pxie8360DisplayInfo, starts the 0.28 range and uses
    /// the Mxi icon set.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8119RTDisplayInfo), typeof(Pxi8119RTControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8119Rt",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
        Weight = 0.24007)]
    public class Pxi8119RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
    {
    }
    #endregion

    #region PXIe 8360

    /// <summary>
    /// Describes the display information for the PXIe 8360 controller.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8360DisplayInfo), typeof(Pxie8360ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8360",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28)]
    public class Pxie8360DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8375
    /// <summary>
    /// Describes the display information for the PXIe 8375 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8375DisplayInfo), typeof(Pxie8375ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8375",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28001)]
    public class Pxie8375DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8370
    /// <summary>
    /// Describes the display information for the PXIe 8370 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8370DisplayInfo), typeof(Pxie8370ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8370",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28002)]
    public class Pxie8370DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8381
    /// <summary>
    /// Describes the display information for the PXIe 8381 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8381DisplayInfo), typeof(Pxie8381ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8381",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28003)]
    public class Pxie8381DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8388
    /// <summary>
    /// Describes the display information for the PXIe 8388 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8388DisplayInfo), typeof(Pxie8388ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8388",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28004)]
    public class Pxie8388DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8389
    /// <summary>
    /// Describes the display information for the PXIe 8389 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8389DisplayInfo), typeof(Pxie8389ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8389",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28005)]
    public class Pxie8389DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8398
    /// <summary>
    /// Describes the display information for the PXIe 8398 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8398DisplayInfo), typeof(Pxie8398ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8398",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28006)]
    public class Pxie8398DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8399
    /// <summary>
    /// Describes the display information for the PXIe 8399 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8399DisplayInfo), typeof(Pxie8399ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8399",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28007)]
    public class Pxie8399DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8301
    /// <summary>
    /// Describes the display information for the PXIe 8301 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8301DisplayInfo), typeof(Pxie8301ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8301",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.28008)]
    public class Pxie8301DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXI 8368
    /// <summary>
    /// Describes the display information for the PXI 8368 device.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8368DisplayInfo), typeof(Pxi8368ModuleCatalogItem),
        DisplayNameResourceKey = "NIPxi8368",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.29)]
    public class Pxi8368DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }
    #endregion

    #region PXI 8360
    /// <summary>
    /// Describes the display information for the PXI 8360 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8360DisplayInfo), typeof(Pxi8360ModuleCatalogItem),
        DisplayNameResourceKey = "NIPxi8360",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.29001)]
    public class Pxi8360DisplayInfo : DisplayInfoExport<PxiRemoteControllersPaletteCategory>
    {
    }

    #endregion
    #region Generic-Controller

    /// <summary>
    /// Describes the display information for a generic PXI controller.
    /// </summary>
    [ExportDisplayInfo(typeof(PxiGenericControllerDisplayInfo), typeof(PxiGenericControllerCatalogItem),
        DisplayNameResourceKey = "PxiGenericControllerAliasName",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        Weight = 0.6)]
    public class PxiGenericControllerDisplayInfo : DisplayInfoExport<PXIControllersPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8364 module
    /// <summary>
    /// Describes the display information for the PXIe 8364 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8364DisplayInfo), typeof(Pxie8364ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8364",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.9)]
    public class Pxie8364DisplayInfo : DisplayInfoExport<PxiRemoteControlPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8374
    /// <summary>
    /// Describes the display information for the PXIe 8374 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8374DisplayInfo), typeof(Pxie8374ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8374",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.90001)]
    public class Pxie8374DisplayInfo : DisplayInfoExport<PxiRemoteControlPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8384
    /// <summary>
    /// Describes the display information for the PXIe 8384 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8384DisplayInfo), typeof(Pxie8384ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8384",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.90002)]
    public class Pxie8384DisplayInfo : DisplayInfoExport<PxiRemoteControlPaletteCategory>
    {
    }
    #endregion

    #region PXIe 8394
    /// <summary>
    /// Describes the display information for the PXIe 8394 module.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8394DisplayInfo), typeof(Pxie8394ModuleCatalogItem),
        DisplayNameResourceKey = "JalmeTec8394",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.90003)]
    public class Pxie8394DisplayInfo : DisplayInfoExport<PxiRemoteControlPaletteCategory>
    {
    }
    #endregion

    #region PXI 8367
    /// <summary>
    /// Describes the display information for the PXI 8367 device.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8367DisplayInfo), typeof(Pxi8367ModuleCatalogItem),
        DisplayNameResourceKey = "NIPxi8367",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.91)]
    public class Pxi8367DisplayInfo : DisplayInfoExport<PxiRemoteControlPaletteCategory>
    {
    }
    #endregion

    #region PXI 8364
    /// <summary>
    /// Describes the display information for the PXI 8364 device.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8364DisplayInfo), typeof(Pxi8364ModuleCatalogItem),
        DisplayNameResourceKey = "NIPxi8364",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Palette_Mxi_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/Table_Mxi_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Mxi.Design.Plugin;component/SystemDiagram/Images/PartsView_Mxi_24x24.xml",
        Weight = 0.91001)]
    public class Pxi8364DisplayInfo : DisplayInfoExport<PxiRemoteControlPaletteCategory>
    {
    }
    #endregion

    #region Generic-Peripheral
    /// <summary>
    /// Describes the display information for a peripheral PXI module.
    /// </summary>
    [ExportDisplayInfo(typeof(PxiGenericPeripheralModuleDisplayInfo), typeof(PxiGenericPeripheralModuleCatalogItem),
        DisplayNameResourceKey = "PxiGenericPeripheralAliasName",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Design.Plugin;component/SystemDiagram/Images/Palette_PxiModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiModule_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Design.Plugin;component/SystemDiagram/Images/Table_PxiModule_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiModule_24x24.xml",
        Weight = 2.0)]
    public class PxiGenericPeripheralModuleDisplayInfo : DisplayInfoExport<PXIModulesPaletteCategory>
    {
    }
    #endregion
}
