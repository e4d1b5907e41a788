/*
 * Carries only attributes: they register catalog, palette, icon, help and example metadata for
 * SM.NIFD11601_7A07CatalogItem, the type bound through the ICatalogMetadataAddendum type argument,
 * and this class itself is the type handed to the catalog and palette attributes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using SM = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Two license identifiers are listed. The first appears only in the five NIFD files, while the
    /// second is the same identifier every one of the twelve files carries. The FieldDAQ icon set
    /// is shared by all five NIFD files. Weight 0.112 is the lowest of the
    /// DesktopVoltagePaletteCategory weights used here: 0.112, 0.113 and 0.114 for the NIFD entries
    /// and 0.115 for NIPCI6704_1290. The example identifier is the same string in all twelve files.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11601_7A07DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11601_7A07DisplayInfo), "NIFD11601_7A07",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), Weight = 0.112)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_FieldDAQ_160x160.xml"
        )]
    [WithContextHelpMetadata("FD-11601", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11601_7A07DisplayInfo : ICatalogMetadataAddendum<SM.NIFD11601_7A07CatalogItem>
    {

    }
}
