/*
 * Describes how JalmeTec6537B_76A5CatalogItem appears in the designer, with all settings held in
 * attributes on an empty class tied to that item by the interface's type argument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight .258 is the highest digital weight, directly below NIPXI6602_1360 at .259, though
    /// that card sits in PxiCounterIOPaletteCategory. Its license array, help key, images and
    /// example GUID match the other digital cards exactly, so only the type names, palette string
    /// and weight set it apart.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6537B_76A5DisplayInfo), "JalmeTec6537B_76A5", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml", ParentCategory = typeof(PxiDigitalIOPaletteCategory), Weight = .258)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml")]
    [WithContextHelpMetadata(@"OEM","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(JalmeTec6537B_76A5DisplayInfo))]
    public class JalmeTec6537B_76A5DisplayInfo : ICatalogMetadataAddendum<JalmeTec6537B_76A5CatalogItem>
    {
    }
}
