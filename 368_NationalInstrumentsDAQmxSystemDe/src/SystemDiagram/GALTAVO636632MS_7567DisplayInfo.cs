/*
 * Registers display metadata for a screw-terminal USB device variant through attributes on an
 * empty class. The catalog collects the attributes via AddMetadataToCatalog, which names this
 * type. The ICatalogMetadataAddendum generic argument binds them to
 * GALTAVO636632MS_7567CatalogItem, and changing that argument would reassign all of this metadata.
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
    /// Weight 0.099 places this entry just before the 0.100 entry. Its help arguments are identical
    /// to those of GALTAVO636664MS_7569DisplayInfo, so only the Weight, the palette key string and
    /// the catalog item type tell the two entries apart.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO636632MS_7567DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636632MS_7567DisplayInfo), "GALTAVO636632MS_7567", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.099)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")]
    [WithContextHelpMetadata("USB-6366", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO636632MS_7567DisplayInfo : ICatalogMetadataAddendum<GALTAVO636632MS_7567CatalogItem>
    {
    }
}
