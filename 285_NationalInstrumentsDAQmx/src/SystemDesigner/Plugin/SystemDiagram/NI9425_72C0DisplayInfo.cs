/*
 * Supplies palette, icon, help, example and license metadata for NI9425_72C0CatalogItem through
 * attributes alone. The class body contributes nothing.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Even though the class name has no connector suffix, the context help call passes "DSUB".
    /// That keeps its help key distinct from NI9425Spring_7923's "SpringTerm" under the same 9425
    /// model number. Weight 0.356 comes just before that sibling's 0.357 in
    /// CSeriesDigitalIOPaletteCategory. The palette name string matches the class name without
    /// "DisplayInfo" and has to be kept in line by hand.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9425_72C0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9425_72C0DisplayInfo), "NI9425_72C0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalInput_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = 0.356)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalInput_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [WithContextHelpMetadata("9425", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9425_72C0DisplayInfo : ICatalogMetadataAddendum<NI9425_72C0CatalogItem>
    {

    }
}
