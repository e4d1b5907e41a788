/*
 * Attaches catalog display metadata to JalmeTec6349_763DC4C4CatalogItem with attributes alone, and
 * the class declares nothing. The attributes and the ICatalogMetadataAddendum generic argument
 * link this metadata to that item. The same typeof(JalmeTec6349_763DC4C4DisplayInfo) appears in
 * two attributes and must match the class name, while the quoted palette string is independent of
 * it.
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
    /// Two licence identifiers are listed, in the same order as the SolvaRix, 6345 and 6355 entries
    /// and in the reverse of the order used by the NIPXI6280 to 6289 entries. Weight 0.189 sits
    /// just below the 6355 entry's 0.19.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6349_763DC4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6349_763DC4C4DisplayInfo), "JalmeTec6349_763DC4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.189)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6349", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6349_763DC4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6349_763DC4C4CatalogItem>
    {
    }
}
