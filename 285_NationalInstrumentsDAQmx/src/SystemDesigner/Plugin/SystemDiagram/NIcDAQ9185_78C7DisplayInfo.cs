/*
 * Provides display metadata for NIcDAQ9185_78C7CatalogItem through attributes on an empty class
 * implementing ICatalogMetadataAddendum for that item type. Because the class has no members, only
 * the attached metadata matters. That metadata is the palette name, Ethernet chassis icons, the
 * CompactDAQ chassis palette category, weight, context help key and example identifier, and
 * AddMetadataToCatalog refers to this class itself.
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
    /// Weight .27 equals .270 and sits between NIcDAQ9184_7617 at .269 and NIcDAQ9188_7493 at .271.
    /// Except for the names, the weight and help key "cDAQ-9185", this attribute list matches the
    /// other Ethernet chassis entries. It lists two LicenseIdentifier values and uses the 160x160
    /// icon view resource.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NIcDAQ9185_78C7DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NIcDAQ9185_78C7DisplayInfo), "NIcDAQ9185_78C7",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CompactDAQEthernetChassis_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        ParentCategory = typeof(CompactDAQChassisPaletteCategory),
        Weight = .27),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CompactDAQEthernetChassis_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml"
        ),
     WithContextHelpMetadata("cDAQ-9185", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
    ]
    public class NIcDAQ9185_78C7DisplayInfo : ICatalogMetadataAddendum<NIcDAQ9185_78C7CatalogItem>
    {
    }
}
