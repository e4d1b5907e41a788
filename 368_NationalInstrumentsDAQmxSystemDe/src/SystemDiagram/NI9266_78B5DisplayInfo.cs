/*
 * Registers two catalog entries for the 9266, a ScrewTerm entry and a DSUB entry, each as an empty
 * class that implements ICatalogMetadataAddendum for its own catalog item type. All data lives in
 * the attributes: MEF PartMetadata carries the license identifier pair, and the other attributes
 * give the catalog registration, palette name, icons, category, weight, diagram icons, context
 * help keys and example identifier. Both entries take their icons from the SignalGeneration set,
 * as the 9265 entry does. Their ParentCategory is CSeriesCurrentPaletteCategory, which the 9203
 * through 9253 entries share. Weights .283 and .284 continue the sequence after the 9265's .282.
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
    /// Description of Metadata for Palette, Diagram, and help (F1) info for 9266
    /// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9266_78B5DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9266_78B5DisplayInfo), "NI9266_78B5", SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SignalGeneration_16x16.xml",
		PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml",
		ParentCategory = typeof(CSeriesCurrentPaletteCategory), Weight=.283)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml",
		PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SignalGeneration_24x24.xml",
		IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
	[WithContextHelpMetadata("9266", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9266_78B5DisplayInfo : ICatalogMetadataAddendum<NI9266_78B5CatalogItem>
    { }
    /// <summary>
    /// This is the DSUB entry. It shares the first block's icons, category, license pair and
    /// example identifier, and differs in four ways: the class and item types, the palette name,
    /// Weight .284, and DSUB as the last help argument. Both typeof arguments, the generic argument
    /// and the palette name string must refer to this class. This is the highest weight in the
    /// CSeriesCurrentPaletteCategory group across these files, so a new entry in that group placed
    /// after it would need a value above .284.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9266DSUB_79FDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9266DSUB_79FDDisplayInfo), "NI9266DSUB_79FD", SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory), Weight = .284)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9266", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9266DSUB_79FDDisplayInfo : ICatalogMetadataAddendum<NI9266DSUB_79FDCatalogItem>
    { }
}
