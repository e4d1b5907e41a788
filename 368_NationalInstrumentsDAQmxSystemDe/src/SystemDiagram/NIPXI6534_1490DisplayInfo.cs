/*
 * Carries the palette, icon, license, help and example settings for NIPXI6534_1490CatalogItem in
 * attributes only; the empty class exists to hold them and to name the item type through its
 * interface.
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
    /// Weight .252 falls between NIPXI6533_1320 at .251 and JalmeTec6535_72F7C4C4 at .253, so the
    /// NIPXI digital cards come before the JalmeTec ones. Apart from the names and weight, each
    /// attribute value matches the other digital cards, including the shared example GUID.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI6534_1490DisplayInfo), "NIPXI6534_1490", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml", ParentCategory = typeof(PxiDigitalIOPaletteCategory), Weight = .252)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml")]
    [WithContextHelpMetadata(@"OEM","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(NIPXI6534_1490DisplayInfo))]
    public class NIPXI6534_1490DisplayInfo : ICatalogMetadataAddendum<NIPXI6534_1490CatalogItem>
    {
    }
}
