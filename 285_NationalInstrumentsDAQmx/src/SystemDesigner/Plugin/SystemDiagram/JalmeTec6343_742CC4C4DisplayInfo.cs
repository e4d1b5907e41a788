using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Same settings as JalmeTec6323_7428C4C4DisplayInfo apart from the key and weight: a single
    /// licence identifier and the "Suppressed" help topic. Weight 0.538 is the highest among these
    /// device entries. The code after the underscore is longer here than in the FD entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6343_742CC4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6343_742CC4C4DisplayInfo), "JalmeTec6343_742CC4C4",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.538
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6343_742CC4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6343_742CC4C4CatalogItem>
    {
    }
}
