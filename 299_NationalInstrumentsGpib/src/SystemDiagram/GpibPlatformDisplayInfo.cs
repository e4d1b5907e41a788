/*
 * Registers display metadata for eleven GPIB interface products. Each product is an empty class
 * deriving from DisplayInfoExport with a palette category. Its export attribute pairs the class
 * with a catalog item type and supplies a display-name resource key, four WPF pack URIs for icons
 * in the plug-in assembly, and a weight. The classes have no members, so the attribute data is all
 * they carry. Weights climb from 0.0001 to 0.0011 in steps of 0.0001 in declaration order, and
 * every class carries the same example identifier. Only the PXI entry uses the PXI palette
 * category; the rest use the desktop one.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Gpib.SystemDiagram
{
    /// <summary>
    /// This file contains display information for the GPIB interface devices.
    /// </summary>

    [ExportDisplayInfo(typeof(GpibPciPlusDisplayInfo),
        typeof(GpibPciPlusCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_PciPlus",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        Weight = 0.0001)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibPciPlusDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// ExportDisplayInfoAttribute is the same attribute as ExportDisplayInfo above, because C# lets
    /// the Attribute suffix be dropped. The first type argument is this class itself and the second
    /// is the PCIe catalog item, so the two types pair this name and these icons with that item.
    /// Weight 0.0002 follows PCI Plus at 0.0001.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibPcieDisplayInfo),
        typeof(GpibPcieCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_Pcie",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        Weight = 0.0002)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibPcieDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// Shares the plug-in card icon set: the module 16x16 small icon, the 40x40 palette icon, and
    /// one 24x24 file reused for both parts view and icon view. Weight 0.0003 keeps the
    /// one-step-per-entry sequence, so an entry inserted between neighbours would need a value
    /// between theirs to keep the order.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibPciePlusDisplayInfo),
        typeof(GpibPciePlusCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_PciePlus",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        Weight = 0.0003)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibPciePlusDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// The name is given as a resource key, not literal text. Every key in this file is
    /// GpibDisplayName_ followed by the product suffix, here Pmc. Weight is 0.0004.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibPmcDisplayInfo),
        typeof(GpibPmcCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_Pmc",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        Weight = 0.0004)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibPmcDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// This is the only entry deriving from DisplayInfoExport&lt;PxiGPIBPaletteCategory&gt;; all
    /// others use DesktopGPIBPaletteCategory. Moving PXI to another category therefore means
    /// changing this type argument, not the attribute. It still uses the module icons and takes the
    /// next weight step, 0.0005.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibPxiDisplayInfo),
        typeof(GpibPxiCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_Pxi",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        Weight = 0.0005)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibPxiDisplayInfo : DisplayInfoExport<PxiGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// This is the last entry with the module icons. It stays in the desktop category and reuses
    /// the 24x24 image for parts view and icon view, at weight 0.0006.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibExpressCardDisplayInfo),
        typeof(GpibExpressCardCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_ExpressCard",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        Weight = 0.0006)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibExpressCardDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// This is the first of three USB entries, which switch to the gpibusbinterface icon set. The
    /// parts view takes the 40x40 image instead of a 24x24 one, and the icon view points to a
    /// separate 160x160 iconview file. Weight is 0.0007.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibUsbBDisplayInfo),
        typeof(GpibUsbBCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_UsbB",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterfaceiconview_160x160.xml",
        Weight = 0.0007)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibUsbBDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// Uses exactly the same four USB icon paths as the USB-B entry; only the class pair, resource
    /// key and weight 0.0008 differ. An icon change for USB products must therefore be repeated in
    /// all three USB attributes.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibUsbHsDisplayInfo),
        typeof(GpibUsbHsCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_UsbHs",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterfaceiconview_160x160.xml",
        Weight = 0.0008)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibUsbHsDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// Weight 0.0009 ends the USB group. The icon paths repeat the USB-B literals verbatim.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibUsbHsPlusDisplayInfo),
        typeof(GpibUsbHsPlusCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_UsbHsPlus",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterface_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibusbinterfaceiconview_160x160.xml",
        Weight = 0.0009)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibUsbHsPlusDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// Weight 0.001 is written with three decimals but equals 0.0010, so it continues the step
    /// after 0.0009. The Ethernet icon set follows the USB layout: 40x40 for palette and parts
    /// view, and a 160x160 iconview file for icon view.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibEnet100DisplayInfo),
        typeof(GpibEnet100CatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_Enet100",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibethernet_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibethernet_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibethernet_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibetherneticonview_160x160.xml",
        Weight = 0.001)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibEnet100DisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }

    /// <summary>
    /// Highest weight in the file at 0.0011. It shares every icon path with the Enet100 entry and
    /// differs only in its class pair and display-name key.
    /// </summary>
    [ExportDisplayInfoAttribute(typeof(GpibEnet1000DisplayInfo),
        typeof(GpibEnet1000CatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_Enet1000",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibethernet_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibethernet_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibethernet_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibetherneticonview_160x160.xml",
        Weight = 0.0011)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibEnet1000DisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }
}
