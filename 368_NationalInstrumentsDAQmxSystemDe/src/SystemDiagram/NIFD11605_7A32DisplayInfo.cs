/*
 * Declares nothing but metadata: its attributes register SM.NIFD11605_7A32CatalogItem, the
 * ICatalogMetadataAddendum type argument, for the catalog, palette, diagram icons, context help
 * and example lookup, and its empty body adds no behaviour.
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
    /// Weight 0.114 makes this the last NIFD entry in DesktopVoltagePaletteCategory, just below
    /// NIPCI6704_1290 at 0.115. The palette name "NIFD11605_7A32" and each typeof refer to this
    /// class, but only the typeof arguments are checked by the compiler. The two license
    /// identifiers match those of the other NIFD files. All five icon paths are pack URIs into the
    /// plugin resource assembly, and they are identical across the NIFD files, so a FieldDAQ icon
    /// change applies to all five.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11605_7A32DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11605_7A32DisplayInfo), "NIFD11605_7A32",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), Weight = 0.114)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_FieldDAQ_160x160.xml"
        )]
    [WithContextHelpMetadata("FD-11605", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11605_7A32DisplayInfo : ICatalogMetadataAddendum<SM.NIFD11605_7A32CatalogItem>
    {
    }
}
