/*
 * Attaches display metadata to NIcDAQ9184_7617CatalogItem by decorating an empty
 * ICatalogMetadataAddendum class bound to that item through its generic argument. No members are
 * declared, so its effect is entirely declarative. The attributes give the palette name, Ethernet
 * chassis icons, the CompactDAQ chassis palette category, weight, help key and example identifier,
 * and AddMetadataToCatalog names this class.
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
    /// PartMetadata lists two LicenseIdentifier values here, while the current-module entries list
    /// three. Weight .269 is the lowest weight shown, just under NIcDAQ9185_78C7 at .270. The icon
    /// view uses the shared IconView_CDAQ_160x160 resource instead of reusing the palette icon.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NIcDAQ9184_7617DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NIcDAQ9184_7617DisplayInfo), "NIcDAQ9184_7617",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CompactDAQEthernetChassis_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        ParentCategory = typeof(CompactDAQChassisPaletteCategory),
        Weight = .269),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CompactDAQEthernetChassis_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml"
        ),
     WithContextHelpMetadata("cDAQ-9184", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
    ]
    public class NIcDAQ9184_7617DisplayInfo : ICatalogMetadataAddendum<NIcDAQ9184_7617CatalogItem>
    {
    }
}
