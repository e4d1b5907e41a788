/*
 * Attaches palette, icon, context help, example and license metadata to
 * NI9421DSUB_7161CatalogItem. The attributes are the whole implementation, and the class body is
 * left empty.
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
    /// NI9421_7160 uses the same 9421 model number. The fourth context help argument distinguishes
    /// the two: "DSUB" here and "ScrewSpringTerm" there. Weight 0.353 sits directly above that
    /// sibling's 0.352 in CSeriesDigitalIOPaletteCategory. The palette name string must be kept in
    /// step with the class name by hand, because only the typeof arguments follow a rename.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9421DSUB_7161DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9421DSUB_7161DisplayInfo), "NI9421DSUB_7161", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalInput_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = 0.353)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalInput_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [WithContextHelpMetadata("9421", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9421DSUB_7161DisplayInfo : ICatalogMetadataAddendum<NI9421DSUB_7161CatalogItem>
    {

    }
}
