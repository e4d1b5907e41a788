/*
 * Attaches palette, diagram-icon, licensing, help and example metadata to
 * GALTAVO6215_7271CatalogItem, using only attributes on an empty class. Implementing
 * ICatalogMetadataAddendum with that item type is what ties the attributes to the item. The class
 * has no members and no state, so any behaviour comes from whatever reads these attributes at
 * catalog load.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This attribute and the palette attribute both pass typeof this class, and the palette name
    /// equals the item type without its CatalogItem suffix. A copy made for another device must
    /// update all three along with the interface argument. Unlike the 6216 and later entries, the
    /// help attribute here passes only the model string and "Model", with no empty third value or
    /// terminal suffix.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6215_7271DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6215_7271DisplayInfo), "GALTAVO6215_7271",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.011)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevices1SidedWhite_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6215",
        "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6215_7271DisplayInfo : ICatalogMetadataAddendum<GALTAVO6215_7271CatalogItem>
    {
    }
}
