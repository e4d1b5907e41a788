/*
 * Registers display metadata for the PXI-5402 catalog item through attributes on an empty class.
 * The class has no members, so all of its effect comes from the attributes that the catalog reads.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using SourceModel;
    using MetaDiagram.SourceModel;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The item is placed under the PXI waveform generator palette category with weight 0, the
    /// lowest of the seven sibling entries. It uses the shared 16, 24 and 40 pixel module icons.
    /// Help is keyed to "PXI-5402", and it uses the example identifier shared by all seven entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5402DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5402DisplayInfo), "NI_PXI_5402",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
        Weight = 0)]
    [WithDiagramIconsMetadata(
            SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
            PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
            IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5402", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5402DisplayInfo : ICatalogMetadataAddendum<NIPXI5402CatalogItem>
    {
    }
}
