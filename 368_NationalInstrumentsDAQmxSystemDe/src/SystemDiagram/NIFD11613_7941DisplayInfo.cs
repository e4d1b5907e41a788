/*
 * A member-free class whose attributes attach palette, icon, context-help and example metadata to
 * SM.NIFD11613_7941CatalogItem via ICatalogMetadataAddendum, placing it under
 * DesktopTemperaturePaletteCategory rather than the voltage category used by three of the other
 * NIFD files.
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
    /// The temperature category holds three entries across these files, weighted 0.109 here, 0.110
    /// for NIFD11614_79FF and 0.111 for NIUSBTC01_74B7. No weight repeats anywhere in the twelve
    /// files. The license array keeps the NIFD-only identifier first and the identifier shared by
    /// all twelve files second. Icons come from the FieldDAQ set, and "FD-11613" is the
    /// context-help key. Renaming the class changes the typeof arguments but not the
    /// "NIFD11613_7941" palette name string.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11613_7941DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11613_7941DisplayInfo), "NIFD11613_7941",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopTemperaturePaletteCategory), Weight = 0.109)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_FieldDAQ_160x160.xml"
        )]
    [WithContextHelpMetadata("FD-11613", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11613_7941DisplayInfo : ICatalogMetadataAddendum<SM.NIFD11613_7941CatalogItem>
    {
    }
}
