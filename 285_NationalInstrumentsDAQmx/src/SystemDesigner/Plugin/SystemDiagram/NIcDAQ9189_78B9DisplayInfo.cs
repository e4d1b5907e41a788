/*
 * Registers display metadata for NIcDAQ9189_78B9CatalogItem by attaching attributes to an empty
 * ICatalogMetadataAddendum class tied to that item through its generic argument. No members exist,
 * so everything it adds is declared in those attributes. They cover the palette name, Ethernet
 * chassis icons, the CompactDAQ chassis palette category, weight, help key and example identifier,
 * with AddMetadataToCatalog naming this class.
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
    /// Weight .273 follows NIcDAQ9188XT_76E7 at .272 and precedes NIcDAQ9191_7560 at .274. The help
    /// key is "cDAQ-9189" with "Model". Icons, category, example identifier and the two
    /// LicenseIdentifier values match the other Ethernet chassis entries, and the icon view uses
    /// the 160x160 CDAQ resource.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NIcDAQ9189_78B9DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NIcDAQ9189_78B9DisplayInfo), "NIcDAQ9189_78B9",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CompactDAQEthernetChassis_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        ParentCategory = typeof(CompactDAQChassisPaletteCategory),
        Weight = .273),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CompactDAQEthernetChassis_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml"
        ),
     WithContextHelpMetadata("cDAQ-9189", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
    ]
    public class NIcDAQ9189_78B9DisplayInfo : ICatalogMetadataAddendum<NIcDAQ9189_78B9CatalogItem>
    {
    }
}
