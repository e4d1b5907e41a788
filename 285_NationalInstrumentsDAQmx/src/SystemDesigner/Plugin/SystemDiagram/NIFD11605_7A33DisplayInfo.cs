/*
 * Describes how NIFD11605_7A33CatalogItem is shown and licensed, entirely through attributes on an
 * empty class. The ICatalogMetadataAddendum type argument selects the catalog item that this
 * metadata extends.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // AddMetadataToCatalog names this class itself, which makes it the source of the metadata that
    // follows. The class carries the same two licence identifiers, the hidden parent category and
    // the generic icon paths as the other FD entries. Weight 0.536 sits just above NIFD11634_7A1B
    // at 0.535 and just below the JalmeTec6323 entry at 0.537. The context help key is "FD-11605"
    // with the "Model" second argument, which is the same second argument every entry passes.
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11605_7A33DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11605_7A33DisplayInfo), "NIFD11605_7A33",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.536
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("FD-11605", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11605_7A33DisplayInfo : ICatalogMetadataAddendum<NIFD11605_7A33CatalogItem>
    {
    }
}
