/*
 * Declares, through attributes only, how the NIPXI6122_7149 catalog item is shown in the palette,
 * search, parts and icon views. ICatalogMetadataAddendum binds these values to that item type.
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
    /// The weight 0.163 places this entry after PXI-6120 (0.162) and before PXI-6123 (0.164) among
    /// the PXI multifunction entries. The part metadata holds a single license identifier, as on
    /// the other PXI entries. The search view reuses the 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPXI6122_7149DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
         typeof(NIPXI6122_7149DisplayInfo),
        "NIPXI6122_7149",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.163)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXI-6122", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI6122_7149DisplayInfo : ICatalogMetadataAddendum<NIPXI6122_7149CatalogItem>
    {
    }
}
