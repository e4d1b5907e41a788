/*
 * Holds the catalog display metadata for NIFD11614_7A09CatalogItem. The empty class body leaves
 * the attributes as its whole content. It is the second of the two NIFD11614 entries, and the
 * generic argument binds it to its own catalog item.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The settings mirror NIFD11614_79FEDisplayInfo: the same two licence identifiers, the same
    // hidden category, the same generic icons and the same "FD-11614" help topic. Only the key
    // suffix, the catalog item and the weight differ. Weight 0.534 places it between
    // NIFD11601_7A06 at 0.533 and NIFD11634_7A1B at 0.535. AddMetadataToCatalog names this class
    // so that the attributes are taken from it.
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11614_7A09DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11614_7A09DisplayInfo), "NIFD11614_7A09",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.534
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("FD-11614", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11614_7A09DisplayInfo : ICatalogMetadataAddendum<NIFD11614_7A09CatalogItem>
    {
    }
}
