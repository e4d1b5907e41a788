/*
 * Supplies the designer metadata for NIPXI6602_1360CatalogItem through attributes on an empty
 * class that the ICatalogMetadataAddendum type argument binds to that item.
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
    /// Weight .259 is the lowest in PxiCounterIOPaletteCategory, just ahead of NIPXI6608_2CC0 at
    /// .260 and one step past the last digital card at .258. The license array keeps only the
    /// second GUID that the digital cards carry, and the help key is the model string "PXI-6602".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI6602_1360DisplayInfo), "NIPXI6602_1360", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml", ParentCategory = typeof(PxiCounterIOPaletteCategory), Weight = .259)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml")]
    [WithContextHelpMetadata("PXI-6602","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(NIPXI6602_1360DisplayInfo))]
    public class NIPXI6602_1360DisplayInfo : ICatalogMetadataAddendum<NIPXI6602_1360CatalogItem>
    {
    }
}
