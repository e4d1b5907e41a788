/*
 * Describes GALTAVO6218_7272CatalogItem for the palette and diagram through attributes on a
 * memberless class. The attributes cover the palette name and parent category, icon paths, license
 * identifiers, help keys and an example identifier. Implementing ICatalogMetadataAddendum with
 * that item type is what joins the attributes to the item. No method here runs.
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
    /// The icon-view image is the 2SidedWhite variant, the same one used by GALTAVO6216_733B, and
    /// the help suffix is "ScrewTerm". The parent category is
    /// DesktopMultifunctionIOPaletteCategory, as in every class of this set. Moving an entry to
    /// another category means changing ParentCategory, not the class. Weight is 0.015.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6218_7272DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6218_7272DisplayInfo), "GALTAVO6218_7272",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.015)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6218",
        "Model",
        "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6218_7272DisplayInfo : ICatalogMetadataAddendum<GALTAVO6218_7272CatalogItem>
    {
    }
}
