/*
 * Attaches display metadata to NI9247_77E7CatalogItem by decorating an empty
 * ICatalogMetadataAddendum class whose generic argument selects that item. The class holds no
 * members, so all it contributes is declared in its attributes. Those attributes supply the
 * palette name, icons, the current-module palette category, weight, help key and example
 * identifier, and AddMetadataToCatalog refers to this class.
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
    /// Weight .28 has no third digit, so it equals .280. It falls between NI9246_77F6 at .279 and
    /// NI9253_79C5 at .281. All other values except the help key "9247" match the neighbouring
    /// current-module entries, including the three LicenseIdentifier values.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NI9247_77E7DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NI9247_77E7DisplayInfo), "NI9247_77E7",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Current_16x16.xml",
 PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
        Weight = .28),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
 PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Current_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml"
        ),
     WithContextHelpMetadata("9247", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
     ]
    public class NI9247_77E7DisplayInfo : ICatalogMetadataAddendum<NI9247_77E7CatalogItem>
    {
    }
}
