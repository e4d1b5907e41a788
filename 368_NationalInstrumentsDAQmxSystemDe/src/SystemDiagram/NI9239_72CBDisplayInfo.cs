/*
 * Declares the license, palette, icon, help and example metadata for NI9239_72CBCatalogItem,
 * through attributes on a member-less class that implements ICatalogMetadataAddendum of that type.
 * It shares the "9239" help model string with the BNC entry. The two are told apart by their
 * display names, their weights and the final context-help argument, which is "ScrewTerm" here.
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
    /// Weight 0.338 comes between NI9238 (0.337) and NI9239BNC (0.339). The context-help call
    /// passes four arguments, the last being "ScrewTerm", which differs from the "BNC" of its
    /// sibling. The Voltage icons are referenced through WPF pack URIs, and the 40x40 palette image
    /// is reused for search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9239_72CBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9239_72CBDisplayInfo),"NI9239_72CB", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.338, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9239","Model","","ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9239_72CBDisplayInfo : ICatalogMetadataAddendum<NI9239_72CBCatalogItem>
    {
    }
}
