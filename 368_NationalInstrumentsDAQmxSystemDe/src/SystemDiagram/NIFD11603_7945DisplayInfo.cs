/*
 * An attribute-only class that supplies palette, diagram-icon, help and example metadata for
 * SM.NIFD11603_7945CatalogItem, which it names as the type argument of ICatalogMetadataAddendum,
 * with no code or members of its own to run.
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
    /// The license array repeats the same two identifiers as the other NIFD files, in the same
    /// order. Weight 0.113 places this entry between NIFD11601_7A07 (0.112) and NIFD11605_7A32
    /// (0.114) among the DesktopVoltagePaletteCategory entries. SmallIconPath and PaletteIconPath
    /// use the shared FieldDAQ set, SearchIconPath equals PaletteIconPath, and "FD-11603" is the
    /// context-help key passed together with "Model". The palette name literal is not linked to the
    /// class name by the compiler.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11603_7945DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11603_7945DisplayInfo), "NIFD11603_7945",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), Weight = 0.113)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_FieldDAQ_160x160.xml"
        )]
    [WithContextHelpMetadata("FD-11603", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11603_7945DisplayInfo : ICatalogMetadataAddendum<SM.NIFD11603_7945CatalogItem>
    {
    }
}
