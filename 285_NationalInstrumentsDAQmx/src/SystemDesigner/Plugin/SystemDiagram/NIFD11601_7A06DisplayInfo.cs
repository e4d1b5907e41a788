/*
 * Supplies the catalog display metadata for NIFD11601_7A06CatalogItem. The class has no members,
 * so all of its effect comes from the attributes on its declaration. The generic argument of
 * ICatalogMetadataAddendum names the catalog item that those attributes describe.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Two licence identifiers are listed, and the device entries in this folder use the same pair.
    // AddMetadataToCatalog points back at this class, so the attributes are read from here. The
    // entry sits under DAQmxHiddenPaletteCategory and uses the generic pack-URI icons. Weight
    // 0.533 falls between NIFD11614_79FE at 0.532 and NIFD11614_7A09 at 0.534. Its help topic is
    // "FD-11601", and the example identifier is shared with every other entry.
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11601_7A06DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11601_7A06DisplayInfo), "NIFD11601_7A06",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.533
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("FD-11601", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11601_7A06DisplayInfo : ICatalogMetadataAddendum<NIFD11601_7A06CatalogItem>
    {
    }
}
