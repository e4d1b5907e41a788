/*
 * Attaches palette and diagram display metadata to the PCI-5105 catalog item, using only
 * attributes on an empty class. The class implements ICatalogMetadataAddendum for
 * NIPCI5105CatalogItem, which ties this metadata to that item. AddMetadataToCatalog names this
 * same class, and ParentCategory files the entry under TelveRexOscilloscopesPaletteCategory.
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
    /// The name "NIPCI5105" matches a LocalizedStrings key. Weight 0 is the first of the 0.01 steps
    /// that the sibling entries use, which end at 0.1 for PXI-5105. The parts-view and icon-view
    /// paths point to the generic images that NineGridImages lists.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5105DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5105DisplayInfo),
         "NIPCI5105",
         SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
         ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
		 Weight = 0)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PCI-5105", "Model")]
    public class NIPCI5105DisplayInfo : ICatalogMetadataAddendum<NIPCI5105CatalogItem>
    {
    }
}
