/*
 * Registers display metadata for GALTAVO6229_72DECatalogItem using only attributes on an empty
 * class. The ICatalogMetadataAddendum generic argument ties the class to that item. The palette
 * name, category, icons, licensing, help and example values all sit in the attribute list, and the
 * class has no members to maintain.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.021 sits just below the 0.022 of the 6229 BNC entry. The icon view uses the Legacy
    /// image together with the "ScrewTerm" help suffix, as for 6221 and 6225. The extra indentation
    /// of the palette attribute's arguments does not change them.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6229_72DEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
       typeof(GALTAVO6229_72DEDisplayInfo), "GALTAVO6229_72DE",
       SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
       ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.021)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6229",
        "Model",
        "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229_72DEDisplayInfo : ICatalogMetadataAddendum<GALTAVO6229_72DECatalogItem>
    {
    }
}
