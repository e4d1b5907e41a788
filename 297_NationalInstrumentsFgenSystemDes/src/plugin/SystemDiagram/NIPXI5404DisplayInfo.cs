/*
 * Attaches palette, diagram icon, context help and example metadata to the PXI-5404 catalog item.
 * The metadata is supplied only as attributes on a class with no members.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using SourceModel;
    using MetaDiagram.SourceModel;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The weight of 0.01 follows the 5402 entry's 0 within the same PXI waveform generator
    /// category. The icon paths match those of the other module entries, and help is looked up by
    /// the "PXI-5404" model key.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5404DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5404DisplayInfo), "NI_PXI_5404",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
        Weight = 0.01)]
    [WithDiagramIconsMetadata(
            SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
            PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
            IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5404", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5404DisplayInfo : ICatalogMetadataAddendum<NIPXI5404CatalogItem>
    {
    }
}
