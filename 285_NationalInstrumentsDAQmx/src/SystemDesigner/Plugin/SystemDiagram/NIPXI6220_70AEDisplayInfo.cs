/*
 * Supplies the palette and diagram display metadata for the NIPXI6220_70AE catalog item using
 * attributes on a memberless class. ICatalogMetadataAddendum for that item type makes the link.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The weight 0.157 is the lowest among the PXI multifunction entries here, which run from
    /// 0.157 to 0.164. A single license identifier is listed. The multifunction image set covers
    /// all views, and search shares the 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPXI6220_70AEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
         typeof(NIPXI6220_70AEDisplayInfo),
        "NIPXI6220_70AE",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.157)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXI-6220", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI6220_70AEDisplayInfo : ICatalogMetadataAddendum<NIPXI6220_70AECatalogItem>
    {
    }
}
