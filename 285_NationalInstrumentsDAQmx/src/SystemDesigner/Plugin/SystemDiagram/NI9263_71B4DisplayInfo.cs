/*
 * Attaches palette, diagram icon, context help, example and license metadata to the NI9263_71B4
 * catalog entry. It does this only through attributes on a class with an empty body. The generic
 * interface argument ties the metadata to NI9263_71B4CatalogItem.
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
    /// AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both take this class's own type. The
    /// palette name string "NI9263_71B4" is typed by hand, so renaming the class leaves the string
    /// unchanged. Weight 0.346 differs from every other CSeriesVoltagePaletteCategory weight in
    /// these files. Context help gets only the model number and "Model", with no variant suffix.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9263_71B4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9263_71B4DisplayInfo), "NI9263_71B4", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.346)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9263", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9263_71B4DisplayInfo : ICatalogMetadataAddendum<NI9263_71B4CatalogItem>
    {

    }
}
