/*
 * Attaches display metadata to NIcDAQ9191_7560CatalogItem through attributes on an empty class
 * implementing ICatalogMetadataAddendum for that item type. The class declares no members, so it
 * acts only through the attached metadata. That metadata supplies the palette name, icon
 * resources, the CompactDAQ chassis palette category, weight, context help key and example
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
    /// Unlike the other chassis entries, the small, palette, search and parts view paths use the
    /// CompactDAQEthernetWIFIChassis icon set, though the icon view still uses the shared
    /// IconView_CDAQ_160x160 resource. Weight .274 is the highest chassis weight and sits just
    /// below NI9203_72C8 at .275.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NIcDAQ9191_7560DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NIcDAQ9191_7560DisplayInfo), "NIcDAQ9191_7560",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CompactDAQEthernetWIFIChassis_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetWIFIChassis_40x40.xml",
        ParentCategory = typeof(CompactDAQChassisPaletteCategory),
        Weight = .274),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetWIFIChassis_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CompactDAQEthernetWIFIChassis_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml"
        ),
     WithContextHelpMetadata("cDAQ-9191", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
    ]
    public class NIcDAQ9191_7560DisplayInfo : ICatalogMetadataAddendum<NIcDAQ9191_7560CatalogItem>
    {
    }
}
