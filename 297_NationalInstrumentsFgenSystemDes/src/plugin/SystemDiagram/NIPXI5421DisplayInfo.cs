/*
 * Binds display metadata to the PXI-5421 catalog item. Palette placement, diagram icons, context
 * help and the example link are all declared as attributes, since the class itself is empty.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using SourceModel;
    using MetaDiagram.SourceModel;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The weight is 0.04 in the PXI waveform generator category, and the icon set is the same as
    /// every other entry here. Context help resolves through "PXI-5421".
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5421DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5421DisplayInfo), "NI_PXI_5421",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
        Weight = 0.04)]
    [WithDiagramIconsMetadata(
            SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
            PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
            IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5421", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5421DisplayInfo : ICatalogMetadataAddendum<NIPXI5421CatalogItem>
    {
    }
}
