/*
 * Purely declarative: the attributes supply catalog, palette, icon, help and example metadata for
 * SM.NIFD11637_7943CatalogItem through ICatalogMetadataAddendum, and this is the only class here
 * placed in DesktopStrainPressureAndForcePaletteCategory, so it has no sibling weights among these
 * files.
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
    /// Weight 0.108 falls between the sound-and-vibration weights (0.104 to 0.107) and the
    /// temperature weights (0.109 to 0.111), so every weight in the twelve files stays distinct.
    /// The license array carries the NIFD-only identifier followed by the identifier shared by all
    /// files. Icons are the shared FieldDAQ resources, with SearchIconPath equal to
    /// PaletteIconPath. "FD-11637" is the context-help key, and the palette name literal is not
    /// updated by a class rename.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11637_7943DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11637_7943DisplayInfo), "NIFD11637_7943",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopStrainPressureAndForcePaletteCategory), Weight = 0.108)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_FieldDAQ_160x160.xml"
        )]
    [WithContextHelpMetadata("FD-11637", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11637_7943DisplayInfo : ICatalogMetadataAddendum<SM.NIFD11637_7943CatalogItem>
    {
    }
}
