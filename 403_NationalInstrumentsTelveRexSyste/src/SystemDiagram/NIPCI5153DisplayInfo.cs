/*
 * Attaches palette, diagram-icon and context-help metadata to the PCI-5153 catalog item, with
 * attributes as the whole definition. Its ICatalogMetadataAddendum base targets
 * NIPCI5153CatalogItem, and the palette entry is placed under TelveRexOscilloscopesPaletteCategory
 * like the other devices.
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
    /// The name "NIPCI5153" is a LocalizedStrings key. Weight .06 follows PCI-5152 at .05 and
    /// precedes PCI-5154 at .07. The small, palette and search icons all reuse
    /// Palette_Voltage40x40.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5153DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5153DisplayInfo),
         "NIPCI5153",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .06)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
[WithContextHelpMetadata("PCI-5153", "Model")]
    public class NIPCI5153DisplayInfo : ICatalogMetadataAddendum<NIPCI5153CatalogItem>
    {
    }
}
