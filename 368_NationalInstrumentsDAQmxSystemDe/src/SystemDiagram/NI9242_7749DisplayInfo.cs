/*
 * Declares the license, palette, icon, help and example metadata for NI9242_7749CatalogItem,
 * through attributes on an empty class that implements ICatalogMetadataAddendum of that type. The
 * class has no fields or methods. The license identifiers, the example identifier and the
 * CSeriesVoltagePaletteCategory parent are the same as in every other display-info class shown.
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
    /// Weight is 0.340, the next step after the two 9239 entries. WithContextHelpMetadata passes
    /// only the model string "9242" and "Model", with no connector argument. The icons are the
    /// Voltage set: a 16x16 table view icon, a 24x24 parts view icon and a 40x40 palette icon. The
    /// palette icon is also used for search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9242_7749DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9242_7749DisplayInfo),"NI9242_7749", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.340, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9242","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9242_7749DisplayInfo : ICatalogMetadataAddendum<NI9242_7749CatalogItem>
    {
    }
}
