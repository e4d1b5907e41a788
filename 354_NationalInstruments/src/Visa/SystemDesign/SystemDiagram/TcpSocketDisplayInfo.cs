/*
 * Adds palette, diagram icon and context help metadata for the TCP socket catalog item through
 * attributes alone. The class body is empty. AddMetadataToCatalog names this same type, and the
 * generic ICatalogMetadataAddendum interface ties these attributes to VisaTcpSocketCatalogItem.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Palette Weight 0.5 against 0.6 on the USB instrument entry in the same parent category is
    /// the only placement difference between the two entries. Both entries use the same small,
    /// palette and icon-view image resources.
    /// </summary>
    [AddMetadataToCatalog(typeof(TcpSocketDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(TcpSocketDisplayInfo),
        "VisaTcpipSocket",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
        ParentCategory = typeof(VisaResourcePaletteCategory),
        Weight = 0.5)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrumentIconView_160x160.xml")]
    [WithContextHelpMetadata("NI.SystemDiagram", "VisaTcpipSocket")]
    public class TcpSocketDisplayInfo : ICatalogMetadataAddendum<VisaTcpSocketCatalogItem>, ICatalogMetadataAddendum
    {
    }
}
