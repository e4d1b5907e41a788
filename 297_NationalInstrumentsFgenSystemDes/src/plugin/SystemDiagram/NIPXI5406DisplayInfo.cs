/*
 * Declares, through attributes alone, how the PXI-5406 catalog item appears in the palette, on the
 * diagram, in context help and in examples. The class body is empty.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using SourceModel;
    using MetaDiagram.SourceModel;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The weight of 0.02 puts this entry third of the seven in the shared waveform generator
    /// category. The 40x40 icon serves the palette, search and icon views, and the 24x24 icon
    /// serves the parts view.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5406DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5406DisplayInfo), "NI_PXI_5406",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
        Weight = 0.02)]
    [WithDiagramIconsMetadata(
            SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
            PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
            IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5406", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5406DisplayInfo : ICatalogMetadataAddendum<NIPXI5406CatalogItem>
    {
    }
}
