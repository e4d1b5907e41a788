/*
 * Holds the catalog display metadata for NIPXI6281_70BFCatalogItem: a palette entry under
 * PxiMultifunctionIOPaletteCategory, four icon slots given as pack URIs into the plugin assembly,
 * a context-help model string and an example identifier. The class has no members, so everything
 * is carried by its attributes and by the ICatalogMetadataAddendum type argument.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Shares its two-entry licence array, in the same order, with the other NIPXI628x classes.
    /// Weight 0.181 places it between the 6280 entry at 0.18 and the 6284 entry at 0.182.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPXI6281_70BFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI6281_70BFDisplayInfo), "NIPXI6281_70BF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.181)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXI-6281", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI6281_70BFDisplayInfo : ICatalogMetadataAddendum<NIPXI6281_70BFCatalogItem>
    {
    }
}
