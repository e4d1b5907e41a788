/*
 * Holds no code of its own; the attributes on this empty class carry every display and catalog
 * setting for JalmeTec6536B_76A4CatalogItem, the type named in the ICatalogMetadataAddendum
 * argument.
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
    /// Weight .256 follows the non-B JalmeTec6536_72F8C4C4 at .255 and precedes
    /// JalmeTec6537_72F9C4C4 at .257, so each B card here sits one step after its non-B partner.
    /// The help key is "OEM", as on every digital card, not a model string as on the counter cards.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6536B_76A4DisplayInfo), "JalmeTec6536B_76A4", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml", ParentCategory = typeof(PxiDigitalIOPaletteCategory), Weight = .256)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml")]
    [WithContextHelpMetadata(@"OEM","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(JalmeTec6536B_76A4DisplayInfo))]
    public class JalmeTec6536B_76A4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6536B_76A4CatalogItem>
    {
    }
}
