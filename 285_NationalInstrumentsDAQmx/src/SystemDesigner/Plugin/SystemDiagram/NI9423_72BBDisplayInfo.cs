/*
 * Attaches palette placement, icon, help, example and license metadata to NI9423_72BBCatalogItem
 * purely through attributes, so the class declares nothing itself.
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
    /// Weight 0.355 is one step above NI9422_72BA and below both 9425 variants, which use 0.356 and
    /// 0.357. Because the help key is just "9423" and "Model", only one class here can claim that
    /// key. The DigitalInput icon paths and the CSeriesDigitalIOPaletteCategory parent are the same
    /// as in the other digital entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9423_72BBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9423_72BBDisplayInfo), "NI9423_72BB", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalInput_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = 0.355)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalInput_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [WithContextHelpMetadata("9423", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9423_72BBDisplayInfo : ICatalogMetadataAddendum<NI9423_72BBCatalogItem>
    {

    }
}
