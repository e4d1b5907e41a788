/*
 * Provides display metadata for NI9422_72BACatalogItem through attributes only: palette name,
 * category and weight, four icon paths, help key, example identifier and license identifiers. The
 * class body is empty.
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
    /// Weight 0.354 falls between NI9421DSUB_7161 (0.353) and NI9423_72BB (0.355) in
    /// CSeriesDigitalIOPaletteCategory. No other entry in these files uses the same value. Context
    /// help passes "9422" and "Model" with no variant suffix, because this model number has only
    /// one class here. The license and example GUIDs match those of every sibling file.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9422_72BADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9422_72BADisplayInfo), "NI9422_72BA", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalInput_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = 0.354)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalInput_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [WithContextHelpMetadata("9422", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9422_72BADisplayInfo : ICatalogMetadataAddendum<NI9422_72BACatalogItem>
    {

    }
}
