/*
 * Supplies display metadata for NI9253_79C5CatalogItem through the attribute list of an empty
 * class implementing ICatalogMetadataAddendum for that type. With no members, the class acts only
 * through what its attributes attach. Those attributes cover the palette name, icon resources, the
 * current-module palette category, weight, context help key and example identifier, and
 * AddMetadataToCatalog points back to this class.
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
    /// Weight .281 is the highest of the weights shown, one step above NI9247_77E7 at .280. The
    /// help key is "9253" with "Model", the icons are the shared current-module set, and
    /// PartMetadata lists the same three LicenseIdentifier values as the other module entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NI9253_79C5DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NI9253_79C5DisplayInfo), "NI9253_79C5",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Current_16x16.xml",
 PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
        Weight = .281),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
 PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Current_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml"
        ),
     WithContextHelpMetadata("9253", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
    ]
    public class NI9253_79C5DisplayInfo : ICatalogMetadataAddendum<NI9253_79C5CatalogItem>
    {
    }
}
