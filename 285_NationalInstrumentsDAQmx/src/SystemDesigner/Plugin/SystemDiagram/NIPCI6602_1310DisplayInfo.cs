/*
 * Supplies the display metadata for the NIPCI6602_1310 catalog item as attributes on an empty
 * class. The ICatalogMetadataAddendum type argument picks the item that the metadata belongs to.
 * AddMetadataToCatalog points back at this same class.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The weight is 0.154, which falls between the PCI-6601 entry (0.153) and the PCI-6624 entry
    /// (0.155) in the same desktop counter category. Context help is keyed by "PCI-6602" with the
    /// "Model" kind. The example identifier is the same one that every entry in this set uses.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6602_1310DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
         typeof(NIPCI6602_1310DisplayInfo),
        "NIPCI6602_1310",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        ParentCategory = typeof(DesktopCounterIOPaletteCategory),
        Weight = 0.154)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithContextHelpMetadata("PCI-6602", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCI6602_1310DisplayInfo : ICatalogMetadataAddendum<NIPCI6602_1310CatalogItem>
    {
    }
}
