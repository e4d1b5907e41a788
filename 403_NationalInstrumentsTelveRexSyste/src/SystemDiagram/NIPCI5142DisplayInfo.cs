/*
 * Declares how the PCI-5142 catalog item appears in the palette, in diagram views and in context
 * help, using only attributes on an empty class. Implementing ICatalogMetadataAddendum for
 * NIPCI5142CatalogItem connects these attributes to that item, and ParentCategory puts it in the
 * oscilloscope palette category.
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
    /// The name "NIPCI5142" is also a LocalizedStrings key. Weight .04 lies between PCI-5124 at
    /// 0.03 and PCI-5152 at .05. The parts-view icon is the 32x32 generic image, and the icon view
    /// uses the generic icon-view image.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5142DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5142DisplayInfo),
         "NIPCI5142",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = .04)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCI-5142", "Model")]
    public class NIPCI5142DisplayInfo : ICatalogMetadataAddendum<NIPCI5142CatalogItem>
    {
    }
}
