/*
 * Provides the palette, diagram-icon and context-help metadata for the PCI-5922 catalog item,
 * carried only by attributes. The ICatalogMetadataAddendum base links the metadata to
 * NIPCI5922CatalogItem, and the entry goes under TelveRexOscilloscopesPaletteCategory with the
 * same icon paths as its siblings.
 */
namespace NationalInstruments.TelveRex.SystemDesigner.SystemDiagram
{
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.TelveRex.SystemDesigner.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The name "NIPCI5922" is a LocalizedStrings key. Weight .08 is two steps below the end of the
    /// run, after PCI-5154 at .07 and before PCIe-5155 at .09.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5922DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5922DisplayInfo),
         "NIPCI5922",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .08)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCI-5922", "Model")]
    public class NIPCI5922DisplayInfo : ICatalogMetadataAddendum<NIPCI5922CatalogItem>
    {
    }
}
