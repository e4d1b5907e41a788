/*
 * Supplies the palette entry, diagram icons and context-help key for the PCI-5124 catalog item,
 * carried only by attributes on an empty class. Through the ICatalogMetadataAddendum base, the
 * metadata applies to NIPCI5124CatalogItem, and the entry is grouped under
 * TelveRexOscilloscopesPaletteCategory.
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
    /// "NIPCI5124" is a LocalizedStrings key. Weight 0.03 is one 0.01 step above PCI-5122 and one
    /// below PCI-5142 at .04. The context-help pair is "PCI-5124" and "Model", in the same form
    /// that every sibling uses.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5124DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5124DisplayInfo),
         "NIPCI5124",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = 0.03)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
[WithContextHelpMetadata("PCI-5124", "Model")]
    public class NIPCI5124DisplayInfo : ICatalogMetadataAddendum<NIPCI5124CatalogItem>
    {
    }
}
