/*
 * Provides the catalog and palette metadata for NIPXI6533_1320CatalogItem through attributes on a
 * memberless class that the generic ICatalogMetadataAddendum argument links to that item.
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
    /// Weight .251 is the lowest among the twelve cards, putting it first in the digital sequence
    /// before NIPXI6534_1490 at .252. Although its class name follows the NIPXI counter cards'
    /// pattern, it takes the DigitalIO images, the digital category, the two-GUID license array and
    /// the "OEM" help key.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI6533_1320DisplayInfo), "NIPXI6533_1320", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml", ParentCategory = typeof(PxiDigitalIOPaletteCategory), Weight = .251)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml")]
    [WithContextHelpMetadata(@"OEM","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(NIPXI6533_1320DisplayInfo))]
    public class NIPXI6533_1320DisplayInfo : ICatalogMetadataAddendum<NIPXI6533_1320CatalogItem>
    {
    }
}
