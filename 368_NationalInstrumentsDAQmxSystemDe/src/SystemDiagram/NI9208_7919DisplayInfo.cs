/*
 * Registers two catalog entries for the 9208, a base entry and a DSUB entry, each as an empty
 * class that implements ICatalogMetadataAddendum for its own catalog item type. Neither class has
 * members, so everything the program reads from them comes from the attributes on the class. These
 * cover a license identifier pair attached through MEF PartMetadata, catalog registration, palette
 * name, icons, category and weight, diagram icons, context help keys and an example identifier.
 * The two blocks match except for the class and item types, the palette name string, the Weight
 * and the last context help argument, so any change to the shared paths or identifiers has to be
 * made in both.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Controls.Plugin.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Description of Metadata for Palette, Diagram, and help (F1) info for 9208
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9208_7919DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9208_7919DisplayInfo), "NI9208_7919", SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Current_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Current_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory), Weight = .276)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Current_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Current_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Current_40x40.xml")]
	[WithContextHelpMetadata("9208", "Model", "", "SpringTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9208_7919DisplayInfo : ICatalogMetadataAddendum<NI9208_7919CatalogItem>
    { }
    /// <summary>
    /// This is the second 9208 entry. The type named in AddMetadataToCatalog and in
    /// WithPaletteDisplayInfoMetadata, the generic argument, and the palette name string must all
    /// name this class, so a copied block needs all four updated. Weight .277 follows .276 above
    /// and comes before .278 on the 9227 entry. The last help argument here is DSUB, where the
    /// first entry uses SpringTerm.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9208DSUB_74E0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9208DSUB_74E0DisplayInfo), "NI9208DSUB_74E0", SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Current_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Current_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory), Weight = .277)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Current_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Current_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Current_40x40.xml")]
    [WithContextHelpMetadata("9208", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9208DSUB_74E0DisplayInfo : ICatalogMetadataAddendum<NI9208DSUB_74E0CatalogItem> { }
}
