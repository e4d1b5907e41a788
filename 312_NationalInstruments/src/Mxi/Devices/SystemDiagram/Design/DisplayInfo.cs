/*
 * Provides display metadata for ten MXI hardware catalog items through the ExportDisplayInfo
 * attribute, using one empty class per item that derives from
 * DisplayInfoExport<DesktopRemoteControlPaletteCategory>. Each attribute pairs the class itself
 * with the catalog item type it describes. It also gives a display-name resource key, four icon
 * paths taken from MxiDisplayInfoConstants, and a Weight. The nine PCIe and PCI module entries
 * share the MXI module icons, while the CPS-8910 device entry uses the switchbox icons instead.
 */
using NationalInstruments.Mxi.Devices.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Mxi.Devices.SystemDiagram.Design
{
    /// <summary>
    /// The first type argument names this exporting class and the second the catalog item it
    /// describes. IconViewIconPath reuses the parts-view icon, as MxiDisplayInfoConstants defines
    /// no icon-view image for MXI modules.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pcie8362DisplayInfo), 
        typeof(Pcie8362ModuleCatalogItem), 
        DisplayNameResourceKey = "NIPcie8362",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .9)]
    public class Pcie8362DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// Weight .90001 sits just above the PCIe-8362 entry's .9, and each PCIe entry after this adds
    /// another 0.00001, so no two exports here share a weight.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pcie8361DisplayInfo),
        typeof(Pcie8361ModuleCatalogItem),
        DisplayNameResourceKey = "NIPcie8361",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .90001)]
    public class Pcie8361DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// Weights follow declaration order rather than model number, so PCIe-8375 gets .90002 while
    /// PCIe-8371 below gets .90003.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pcie8375DisplayInfo),
        typeof(Pcie8375ModuleCatalogItem),
        DisplayNameResourceKey = "NIPcie8375",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .90002)]
    public class Pcie8375DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// Only the type pair, resource key and Weight differ between module entries, so adding a
    /// module means copying an entry and giving it an unused weight.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pcie8371DisplayInfo),
        typeof(Pcie8371ModuleCatalogItem),
        DisplayNameResourceKey = "NIPcie8371",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .90003)]
    public class Pcie8371DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// PCIe-8381 continues the PCIe sequence at .90004.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pcie8381DisplayInfo),
        typeof(Pcie8381ModuleCatalogItem),
        DisplayNameResourceKey = "NIPcie8381",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .90004)]
    public class Pcie8381DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// PCIe-8388 takes .90005 in the same sequence.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pcie8388DisplayInfo),
        typeof(Pcie8388ModuleCatalogItem),
        DisplayNameResourceKey = "NIPcie8388",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .90005)]
    public class Pcie8388DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// PCIe-8398 holds .90006, the highest PCIe weight and still below the PCI band that starts at
    /// .91.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pcie8398DisplayInfo),
        typeof(Pcie8398ModuleCatalogItem),
        DisplayNameResourceKey = "NIPcie8398",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .90006)]
    public class Pcie8398DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// PCI modules start a separate band at .91, above every PCIe weight (.9 to .90006), so the two
    /// families stay apart wherever Weight is compared.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pci8366DisplayInfo), 
        typeof(Pci8366ModuleCatalogItem), 
        DisplayNameResourceKey = "NIPci8366",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .91)]
    public class Pci8366DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }

    /// <summary>
    /// PCI-8361 follows PCI-8366 at .91001, mirroring the 0.00001 step used for PCIe.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Pci8361DisplayInfo),
        typeof(Pci8361ModuleCatalogItem),
        DisplayNameResourceKey = "NIPci8361",
        PaletteIconPath = MxiDisplayInfoConstants.MxiModulePaletteIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.MxiModuleTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.MxiModulePartsViewIcon,
        Weight = .91001)]
    public class Pci8361DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }
    
    /// <summary>
    /// This entry describes a device catalog item rather than a module catalog item and gets the
    /// highest weight in the file, .92. PaletteIconPath uses SwitchboxPartsViewIcon, which holds
    /// the same path as SwitchboxPaletteIcon.
    /// </summary>
    [ExportDisplayInfo(
        typeof(Cps8910DisplayInfo),
        typeof(Cps8910DeviceCatalogItem),
        DisplayNameResourceKey = "NICps8910",
        PaletteIconPath = MxiDisplayInfoConstants.SwitchboxPartsViewIcon,
        PartsViewIconPath = MxiDisplayInfoConstants.SwitchboxPartsViewIcon,
        SmallIconPath = MxiDisplayInfoConstants.SwitchboxTableIcon,
        IconViewIconPath = MxiDisplayInfoConstants.SwitchboxIconViewIcon,
        Weight = .92)]
    public class Cps8910DisplayInfo : DisplayInfoExport<DesktopRemoteControlPaletteCategory> { }
}
