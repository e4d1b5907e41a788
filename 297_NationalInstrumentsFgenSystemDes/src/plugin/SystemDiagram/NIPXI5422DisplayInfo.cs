/*
 * Supplies the PXI-5422 catalog item with its palette entry, diagram icons, help key and example
 * identifier, all expressed as attributes on an empty class that implements the addendum
 * interface.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using SourceModel;
    using MetaDiagram.SourceModel;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The weight of 0.05 places this entry just before the 5441 entry at 0.06 in the shared
    /// category. The help key is "PXI-5422", and the example identifier is the one used by all
    /// seven entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5422DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5422DisplayInfo), "NI_PXI_5422",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
        Weight = 0.05)]
    [WithDiagramIconsMetadata(
            SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
            PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
            IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5422", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5422DisplayInfo : ICatalogMetadataAddendum<NIPXI5422CatalogItem>
    {
    }
}
