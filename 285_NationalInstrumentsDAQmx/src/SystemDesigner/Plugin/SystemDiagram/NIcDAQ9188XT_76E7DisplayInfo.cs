/*
 * Declares display metadata for NIcDAQ9188XT_76E7CatalogItem by decorating an empty
 * ICatalogMetadataAddendum class whose generic argument selects that item. The class has no
 * members, so it contributes only what its attributes attach. These are the palette name, Ethernet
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
    /// Context help uses "cDAQ-9188", the same key as NIcDAQ9188_7493, so both entries pass
    /// identical help arguments. Their weights still differ, .272 here against .271 there. Icons,
    /// category and the two LicenseIdentifier values match the other Ethernet chassis entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NIcDAQ9188XT_76E7DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NIcDAQ9188XT_76E7DisplayInfo), "NIcDAQ9188XT_76E7",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CompactDAQEthernetChassis_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        ParentCategory = typeof(CompactDAQChassisPaletteCategory),
        Weight = .272),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CompactDAQEthernetChassis_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml"
        ),
     WithContextHelpMetadata("cDAQ-9188", "Model"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
    ]
    public class NIcDAQ9188XT_76E7DisplayInfo : ICatalogMetadataAddendum<NIcDAQ9188XT_76E7CatalogItem>
    {
    }
}
