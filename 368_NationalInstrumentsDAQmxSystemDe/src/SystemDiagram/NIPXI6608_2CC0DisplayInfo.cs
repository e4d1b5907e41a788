/*
 * Holds the palette placement, icons, license, help key and example for NIPXI6608_2CC0CatalogItem
 * in attributes, with no members on the class itself.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight .260 falls between NIPXI6602_1360 at .259 and NIPXI6624_1E40 at .261 in the counter
    /// category. The help key "PXI-6608" is a model string, as on every counter card, whereas the
    /// digital cards all use "OEM". The single-GUID license array matches the other counter cards.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI6608_2CC0DisplayInfo), "NIPXI6608_2CC0", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml", ParentCategory = typeof(PxiCounterIOPaletteCategory), Weight = .260)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml")]
    [WithContextHelpMetadata("PXI-6608","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(NIPXI6608_2CC0DisplayInfo))]
    public class NIPXI6608_2CC0DisplayInfo : ICatalogMetadataAddendum<NIPXI6608_2CC0CatalogItem>
    {
    }
}
