/*
 * Registers display metadata for the PCI-5152 catalog item: a palette entry, search, parts-view
 * and icon-view images, and a context-help key. The empty class carries all of it in attributes,
 * and its ICatalogMetadataAddendum base names NIPCI5152CatalogItem as the item the metadata
 * belongs to.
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
    /// "NIPCI5152" matches a LocalizedStrings key. Weight .05 is halfway along the 0 to 0.1 run of
    /// this category's device entries, between PCI-5142 at .04 and PCI-5153 at .06.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5152DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5152DisplayInfo),
         "NIPCI5152",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .05)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCI-5152", "Model")]
    public class NIPCI5152DisplayInfo : ICatalogMetadataAddendum<NIPCI5152CatalogItem>
    {
    }
}
