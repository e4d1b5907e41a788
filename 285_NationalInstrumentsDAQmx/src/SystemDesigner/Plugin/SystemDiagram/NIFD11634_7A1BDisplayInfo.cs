/*
 * Registers display, help and licence metadata for NIFD11634_7A1BCatalogItem through the
 * attributes on an otherwise empty class. ICatalogMetadataAddendum, typed to that item, links the
 * metadata to the catalog entry.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The palette key "NIFD11634_7A1B" repeats the class name minus DisplayInfo. The key, the help
    // topic "FD-11634" and the weight are the only values that set this entry apart from the other
    // FD entries. Weight 0.535 lies between NIFD11614_7A09 at 0.534 and NIFD11605_7A33 at 0.536.
    // The icon paths are WPF pack URIs to the generic images in the plugin assembly, and the
    // parent category is DAQmxHiddenPaletteCategory.
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11634_7A1BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11634_7A1BDisplayInfo), "NIFD11634_7A1B",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.535
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("FD-11634", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11634_7A1BDisplayInfo : ICatalogMetadataAddendum<NIFD11634_7A1BCatalogItem>
    {
    }
}
