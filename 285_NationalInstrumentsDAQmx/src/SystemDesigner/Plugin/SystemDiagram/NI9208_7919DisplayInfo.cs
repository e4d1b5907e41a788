/*
 * Registers display metadata for NI9208_7919CatalogItem through the attribute list on an empty
 * class implementing ICatalogMetadataAddendum for that type. With no members, the class acts only
 * through the metadata its attributes attach. That metadata covers the palette name, icon
 * resources, the current-module palette category, weight, context help key and example identifier,
 * and AddMetadataToCatalog names this class itself.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This entry shares help key "9208" with NI9208DSUB_74E0 and differs from it only in the
    /// fourth help argument, "SpringTerm". Its weight, .276, is one step below that entry's .277.
    /// Both entries use identical icon paths, and the parts view icon is the 24x24 resource rather
    /// than a 40x40 one.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NI9208_7919DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NI9208_7919DisplayInfo), "NI9208_7919",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Current_16x16.xml",
 PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
        Weight = .276),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
 PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Current_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml"
        ),
     WithContextHelpMetadata("9208", "Model", "", "SpringTerm"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
     ]
    public class NI9208_7919DisplayInfo : ICatalogMetadataAddendum<NI9208_7919CatalogItem>
    {
    }
}
