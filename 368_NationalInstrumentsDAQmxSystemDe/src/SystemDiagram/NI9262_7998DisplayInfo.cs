/*
 * Declares the license, palette, icon, help and example metadata for NI9262_7998CatalogItem,
 * through attributes on an empty class that implements ICatalogMetadataAddendum of that type. The
 * class has no members, so all of its behaviour comes from how those attributes are read. It uses
 * the SignalGeneration icon set under CSeriesVoltagePaletteCategory, with the same license and
 * example identifiers as every sibling.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.346 follows the two 9260 entries. WithContextHelpMetadata passes only "9262" and
    /// "Model", with no connector argument. All icon paths are WPF pack URIs to the
    /// SignalGeneration resources in the plugin assembly. The 40x40 palette image serves as the
    /// palette, search and icon view icon, and a separate 24x24 image is used for the parts view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9262_7998DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9262_7998DisplayInfo),"NI9262_7998", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.346, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SignalGeneration_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9262","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9262_7998DisplayInfo : ICatalogMetadataAddendum<NI9262_7998CatalogItem>
    {
    }
}
