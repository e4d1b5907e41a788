/*
 * Provides palette, icon, help and example metadata for the PXI-5412 catalog item by means of
 * attributes on a memberless addendum class. The catalog reads the metadata from those attributes.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using SourceModel;
    using MetaDiagram.SourceModel;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The weight of 0.03 falls between the 5406 entry at 0.02 and the 5421 entry at 0.04 under the
    /// same parent category. Help uses the "PXI-5412" key with "Model", and the example identifier
    /// matches the siblings.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5412DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5412DisplayInfo), "NI_PXI_5412",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
        Weight = 0.03)]
    [WithDiagramIconsMetadata(
            SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
            PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
            IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5412", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5412DisplayInfo : ICatalogMetadataAddendum<NIPXI5412CatalogItem>
    {
    }
}
