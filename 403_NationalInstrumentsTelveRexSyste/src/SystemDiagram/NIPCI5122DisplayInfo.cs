/*
 * Gives the PCI-5122 catalog item its palette entry, diagram icons and context help, with
 * attributes as the class's only content. The ICatalogMetadataAddendum base binds this metadata to
 * NIPCI5122CatalogItem, and ParentCategory places the entry in
 * TelveRexOscilloscopesPaletteCategory alongside the other device entries.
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
    /// "NIPCI5122" matches a LocalizedStrings key. Weight 0.02 comes after PCI-5114 at .01 and
    /// before PCI-5124 at 0.03. The small, palette and search icons share a single
    /// Palette_Voltage40x40 resource.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5122DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5122DisplayInfo),
         "NIPCI5122",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = 0.02)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
[WithContextHelpMetadata("PCI-5122", "Model")]
    public class NIPCI5122DisplayInfo : ICatalogMetadataAddendum<NIPCI5122CatalogItem>
    {
    }
}
