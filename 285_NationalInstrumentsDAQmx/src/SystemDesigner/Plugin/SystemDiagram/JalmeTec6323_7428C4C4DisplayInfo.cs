/*
 * Supplies catalog display metadata for JalmeTec6323_7428C4C4CatalogItem. The class is empty, so
 * everything it contributes comes from the attributes on its declaration. The generic argument of
 * ICatalogMetadataAddendum names the catalog item those attributes describe.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// One licence identifier is listed here, where the FD and RM entries list two.
    /// AddMetadataToCatalog names this same class, so the attributes are read from it. The entry
    /// sits under DAQmxHiddenPaletteCategory, and each icon path is a WPF pack URI to a generic
    /// image in the plugin assembly's NineGridImages resources. Weight 0.537 is one step above
    /// NIFD11605_7A33 at 0.536. The help topic "Suppressed" replaces the model-named topic that the
    /// FD entries use.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6323_7428C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6323_7428C4C4DisplayInfo), "JalmeTec6323_7428C4C4",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.537
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6323_7428C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6323_7428C4C4CatalogItem>
    {
    }
}
