/*
 * Attaches catalog metadata to NI9201DSUB_72C6CatalogItem purely through attributes. Implementing
 * ICatalogMetadataAddendum<NI9201DSUB_72C6CatalogItem> binds this empty class to that item type,
 * and AddMetadataToCatalog is given the class's own type. With no members it holds no state and
 * needs no call order, so any change to how the item is shown is made only in the attribute
 * arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The LicenseIdentifier GUID pair and the example GUID are the same in every sibling class
    /// here. The palette name is the class name minus its DisplayInfo suffix. Weight 0.312 lies
    /// between NI9201_72C5 at 0.311 and NI9202_788D at 0.313. Help names model "9201" with the
    /// variant "DSUB". Every icon is a WPF pack URI into the Voltage images, and the search and
    /// icon views reuse the 40x40 palette icon.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9201DSUB_72C6DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9201DSUB_72C6DisplayInfo), "NI9201DSUB_72C6",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.312)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9201", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9201DSUB_72C6DisplayInfo : ICatalogMetadataAddendum<NI9201DSUB_72C6CatalogItem>
    {

    }
}
