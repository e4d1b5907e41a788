/*
 * Gives NI9201_72C5CatalogItem its palette, icon, help and example metadata without any code. The
 * class is empty, and ICatalogMetadataAddendum<NI9201_72C5CatalogItem> ties it to that catalog
 * item, while AddMetadataToCatalog points back at this type. Nothing is computed or stored, so the
 * attribute arguments are the only thing to edit.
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
    /// Weight 0.311 is the lowest among the voltage entries shown. It sits just below
    /// NI9201DSUB_72C6 at 0.312, the same one-step gap that separates each pair of sibling
    /// variants. Help uses model "9201" with "ScrewSpringTerm", and the palette name "NI9201_72C5"
    /// repeats the class name without DisplayInfo. The license GUID pair, example GUID and voltage
    /// icon URIs match every sibling.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9201_72C5DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9201_72C5DisplayInfo), "NI9201_72C5",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.311)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9201", "Model", "", "ScrewSpringTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9201_72C5DisplayInfo : ICatalogMetadataAddendum<NI9201_72C5CatalogItem>
    {

    }
}
