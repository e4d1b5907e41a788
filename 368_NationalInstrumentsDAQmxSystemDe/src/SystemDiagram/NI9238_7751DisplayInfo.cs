/*
 * Declares the license, palette, icon, help and example metadata for NI9238_7751CatalogItem. It
 * does this only through attributes on a member-less class that implements
 * ICatalogMetadataAddendum of that type. The license and example identifiers match those of every
 * sibling class shown, and the palette parent is CSeriesVoltagePaletteCategory, as it is for all
 * of them.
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
    /// Weight is 0.337, one step above the NI9229BNC entry. WithContextHelpMetadata gets only two
    /// arguments here, "9238" and "Model", with no connector argument. The icon set uses the
    /// Voltage images: a 16x16 table view icon, a 24x24 parts view icon, and a 40x40 palette icon
    /// that is also used for search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9238_7751DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9238_7751DisplayInfo),"NI9238_7751", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.337, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9238","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9238_7751DisplayInfo : ICatalogMetadataAddendum<NI9238_7751CatalogItem>
    {
    }
}
