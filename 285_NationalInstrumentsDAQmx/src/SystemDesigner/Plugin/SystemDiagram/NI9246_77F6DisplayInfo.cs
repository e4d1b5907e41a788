/*
 * Declares display metadata for NI9246_77F6CatalogItem through attributes on an empty class
 * implementing ICatalogMetadataAddendum for that type. Since the class has no members, it
 * contributes only through the metadata those attributes attach. That metadata is the palette
 * name, icon resources, the current-module palette category, weight, context help key and example
 * identifier, and AddMetadataToCatalog names this same class.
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
    /// Weight .279 follows NI9227_7420 at .278 and comes just before NI9247_77E7, whose .28 equals
    /// .280. The help key is "9246" with "Model", and search and icon view reuse the 40x40 palette
    /// icon. As in the other current-module entries, PartMetadata lists three LicenseIdentifier
    /// values.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NI9246_77F6DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NI9246_77F6DisplayInfo), "NI9246_77F6",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Current_16x16.xml",
 PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
        Weight = .279),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
 PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Current_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml"
        ),
     WithContextHelpMetadata("9246", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
     ]
    public class NI9246_77F6DisplayInfo : ICatalogMetadataAddendum<NI9246_77F6CatalogItem>
    {
    }
}
