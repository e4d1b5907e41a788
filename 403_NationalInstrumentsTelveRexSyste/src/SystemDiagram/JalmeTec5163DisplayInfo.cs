using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.TelveRex.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Adds palette, icon and context-help metadata to the catalog entry for JalmeTec5163CatalogItem.
    /// The "JalmeTec5163" palette name matches the root name used when the item is built. The search
    /// and small icons come from a different assembly path than the parts-view and icon-view
    /// images.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5163DisplayInfo))]
    [WithContextHelpMetadata("PXIe-5163", "Model")]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5163DisplayInfo), "JalmeTec5163", SmallIconPath = @"pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.29)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    public class JalmeTec5163DisplayInfo : ICatalogMetadataAddendum<JalmeTec5163CatalogItem>
    { }
}
