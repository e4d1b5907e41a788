/*
 * Supplies display metadata for NIcDAQ9188_7493CatalogItem through the attribute list on an empty
 * class implementing ICatalogMetadataAddendum for that type. With no members, its whole
 * contribution lies in those attributes. They give the palette name, Ethernet chassis icons, the
 * CompactDAQ chassis palette category, weight, context help key and example identifier, and
 * AddMetadataToCatalog refers back to this class.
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
    /// Weight .271 sits between NIcDAQ9185_78C7 at .270 and NIcDAQ9188XT_76E7 at .272. The help key
    /// "cDAQ-9188" is also the one that XT entry uses, so the two share help arguments and differ
    /// in weight. The icon view uses the 160x160 CDAQ resource.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NIcDAQ9188_7493DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NIcDAQ9188_7493DisplayInfo), "NIcDAQ9188_7493",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CompactDAQEthernetChassis_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        ParentCategory = typeof(CompactDAQChassisPaletteCategory),
        Weight = .271),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CompactDAQEthernetChassis_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml"
        ),
     WithContextHelpMetadata("cDAQ-9188", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
    ]
    public class NIcDAQ9188_7493DisplayInfo : ICatalogMetadataAddendum<NIcDAQ9188_7493CatalogItem>
    {
    }
}
