/*
 * Adds no code; its attributes register SM.NIFD11614_79FFCatalogItem, named in the
 * ICatalogMetadataAddendum type argument, in DesktopTemperaturePaletteCategory with FieldDAQ
 * icons, a context-help key and the example identifier shared by every file here.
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
    /// Weight 0.110 sits between NIFD11613_7941 at 0.109 and NIUSBTC01_74B7 at 0.111, the other two
    /// temperature entries in these files. Apart from the names and the help key, every argument
    /// matches NIFD11613_7941, including the two-entry license array and the FieldDAQ pack URIs.
    /// SearchIconPath reuses the palette icon resource. The palette name literal "NIFD11614_79FF"
    /// has to be kept in step with the class by hand, because only typeof follows a rename.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11614_79FFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11614_79FFDisplayInfo), "NIFD11614_79FF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopTemperaturePaletteCategory), Weight = 0.110)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_FieldDAQ_160x160.xml"
        )]
    [WithContextHelpMetadata("FD-11614", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11614_79FFDisplayInfo : ICatalogMetadataAddendum<SM.NIFD11614_79FFCatalogItem>
    {
    }
}
