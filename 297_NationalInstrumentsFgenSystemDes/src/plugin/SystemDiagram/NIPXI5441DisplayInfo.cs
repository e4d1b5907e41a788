/*
 * Declares palette, diagram icon, context help and example metadata for the PXI-5441 catalog item
 * through attributes. The class has no body, so the catalog uses nothing but that metadata.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using SourceModel;
    using MetaDiagram.SourceModel;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// With a weight of 0.06, this entry has the highest weight among the seven PXI waveform
    /// generator entries. It reuses the common module icon paths and the shared example identifier,
    /// and its help is found through "PXI-5441".
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5441DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5441DisplayInfo), "NI_PXI_5441",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
        Weight = 0.06)]
    [WithDiagramIconsMetadata(
            SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
            PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
            IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5441", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5441DisplayInfo : ICatalogMetadataAddendum<NIPXI5441CatalogItem>
    {
    }
}
