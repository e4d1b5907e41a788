/*
 * Adds palette, diagram icon and context help metadata for the USB instrument catalog item through
 * attributes only, with an empty class body. AddMetadataToCatalog points back at this type, and
 * ICatalogMetadataAddendum<VisaUsbInstrumentCatalogItem> links the attributes to that item.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Palette Weight 0.6 sets this entry apart from the TCP socket entry, which has 0.5 under the
    /// same VisaResourcePaletteCategory. The icon paths and the help domain match that entry, and
    /// only the help key differs.
    /// </summary>
    [AddMetadataToCatalog(typeof(UsbInstrumentDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(UsbInstrumentDisplayInfo),
        "VisaUsbInstrument",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
        ParentCategory = typeof(VisaResourcePaletteCategory),
        Weight = 0.6)]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrumentIconView_160x160.xml")]
    [WithContextHelpMetadata("NI.SystemDiagram", "VisaUsbInstrument")]
    public class UsbInstrumentDisplayInfo : ICatalogMetadataAddendum<VisaUsbInstrumentCatalogItem>, ICatalogMetadataAddendum
    {
    }
}
