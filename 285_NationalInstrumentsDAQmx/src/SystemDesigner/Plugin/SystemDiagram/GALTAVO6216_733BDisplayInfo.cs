/*
 * Registers palette, diagram-icon, license, help and example metadata for
 * GALTAVO6216_733BCatalogItem through attributes on a class with no members.
 * ICatalogMetadataAddendum, with that item as its type argument, is the only connection between
 * this class and the item. Any reading of these values is done by the code that consumes the
 * attributes.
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
    /// SearchIconPath repeats PaletteIconPath, and the small, palette, search and parts-view paths
    /// are identical across all of these classes. Only the icon-view image and the help suffix
    /// differ, here the 2SidedWhite image and "ScrewTerm". Each path is a WPF pack URI to a
    /// resource in the NationalInstruments.DAQmx.SystemDesigner.Plugin assembly. Renaming that
    /// assembly or moving a NineGridImages file breaks the reference. Weight is 0.012.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6216_733BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6216_733BDisplayInfo), "GALTAVO6216_733B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.012)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6216",
        "Model", 
        "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6216_733BDisplayInfo : ICatalogMetadataAddendum<GALTAVO6216_733BCatalogItem>
    {
    }
}
