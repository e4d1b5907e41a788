/*
 * Declares the license, palette, icon, help and example metadata for NI9252_79C9CatalogItem, using
 * attributes on a member-less class that implements ICatalogMetadataAddendum of that type. It is
 * the plain counterpart of the DSUB entry and shares its "9252" model string. It is also the last
 * entry shown that uses the Voltage icon images.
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
    /// Weight 0.342 comes between NI9244 (0.341) and NI9252DSUB (0.343). WithContextHelpMetadata
    /// gets only "9252" and "Model", with no connector argument, and that is how it differs from
    /// the DSUB entry's help metadata. The license identifiers and the example identifier are the
    /// same values that every sibling class uses.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9252_79C9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9252_79C9DisplayInfo),"NI9252_79C9", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.342, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9252","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9252_79C9DisplayInfo : ICatalogMetadataAddendum<NI9252_79C9CatalogItem>
    {
    }
}
