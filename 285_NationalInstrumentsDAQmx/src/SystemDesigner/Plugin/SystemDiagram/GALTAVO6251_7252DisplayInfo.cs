/*
 * Attaches palette, diagram-icon, licensing, help and example metadata to
 * GALTAVO6251_7252CatalogItem through attributes on a memberless class. Implementing
 * ICatalogMetadataAddendum over that item type is the only link between them. Every value is a
 * literal, so changing how the item is shown means editing these attributes.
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
    /// Weight 0.023 is the largest value in this set, above 0.022 for the 6229 BNC entry. The help
    /// keys are "USB-6251", "Model", an empty value and "ScrewTerm". The icon view uses the Legacy
    /// image. Both typeof arguments name this class, so both must be updated if it is renamed or
    /// copied.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6251_7252DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6251_7252DisplayInfo), "GALTAVO6251_7252",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.023)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6251",
        "Model",
        "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6251_7252DisplayInfo : ICatalogMetadataAddendum<GALTAVO6251_7252CatalogItem>
    {
    }
}
