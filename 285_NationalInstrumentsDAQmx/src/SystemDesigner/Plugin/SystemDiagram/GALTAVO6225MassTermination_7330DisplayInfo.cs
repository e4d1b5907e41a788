/*
 * Attaches catalog display metadata to GALTAVO6225MassTermination_7330CatalogItem with attributes
 * only. The empty class implements ICatalogMetadataAddendum over that item type, which is the
 * binding between the two. The attributes fix the palette name and category, icon resources,
 * license and example identifiers, and the help keys "USB-6225", "Model", an empty value and
 * "MassTerm".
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
    /// Weight is written as 0.020, which as a double equals 0.02. It comes after 0.019 for
    /// GALTAVO6225_732F. The icon-view image is Legacy rather than the MassTermWhite image that the
    /// 6216 mass-termination entry uses. Both palette references pass typeof this class, so they
    /// must change with any rename.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6225MassTermination_7330DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6225MassTermination_7330DisplayInfo), "GALTAVO6225MassTermination_7330",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.020)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6225",
        "Model",
        "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6225MassTermination_7330DisplayInfo : ICatalogMetadataAddendum<GALTAVO6225MassTermination_7330CatalogItem>
    {
    }
}
