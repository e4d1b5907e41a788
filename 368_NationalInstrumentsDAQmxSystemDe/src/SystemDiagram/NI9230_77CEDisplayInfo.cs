/*
 * Registers two catalog entries for the 9230, a ScrewTerm entry and a BNC entry, each as an empty
 * class that implements ICatalogMetadataAddendum for its own catalog item type. All data lives in
 * the attributes: MEF PartMetadata carries the license identifier pair, and the other attributes
 * give the catalog registration, palette name, icons, category, weight, diagram icons, context
 * help keys and example identifier. Unlike the current-input entries, both use the
 * SoundAndVibration icon set and the CSeriesSoundAndVibrationPaletteCategory parent. Their
 * weights, .285 and .286, sit above every weight used by the CSeriesCurrentPaletteCategory entries
 * in these files, which run from .275 to .284.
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
    /// Description of Metadata for Palette, Diagram, and help (F1) info for 9230
    /// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9230_77CEDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9230_77CEDisplayInfo), "NI9230_77CE", SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
		PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
		ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory), Weight=.285)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
		PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
		IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
	[WithContextHelpMetadata("9230", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9230_77CEDisplayInfo : ICatalogMetadataAddendum<NI9230_77CECatalogItem>
    { }
    /// <summary>
    /// This is the BNC entry. It repeats the first block's icons, category, license pair and
    /// example identifier, and differs in four ways: the class and item types, the palette name, a
    /// Weight one step higher (.286), and BNC in place of ScrewTerm as the last help argument. The
    /// typeof arguments and the palette name string must name this class, or the metadata is
    /// attached under the wrong type.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9230BNC_7869DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9230BNC_7869DisplayInfo), "NI9230BNC_7869", SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory), Weight = .286)]        
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("9230", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9230BNC_7869DisplayInfo : ICatalogMetadataAddendum<NI9230BNC_7869CatalogItem> { }
}
