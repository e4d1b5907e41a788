/*
 * Supplies catalog metadata for one DAQmx catalog item purely through attributes. The class body
 * is empty and only carries the attributes for the catalog to read. The palette entry sits under
 * the hidden DAQmx palette category, uses the generic image resources for every icon size,
 * suppresses context help and is linked to an example identifier. Apart from its type and item
 * names, it differs from its sibling display-info class only in palette weight.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    #region Display Info
    /// <summary>
    /// The palette weight 0.539 is 0.001 higher than the sibling entry's 0.538. Everything else,
    /// including both license identifiers and the example identifier, matches that entry.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6343_742CC4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6343_742CC4C4DisplayInfo), "JalmeTec6343_742CC4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.539)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6343_742CC4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6343_742CC4C4CatalogItem>
    {
    }
    #endregion
}
