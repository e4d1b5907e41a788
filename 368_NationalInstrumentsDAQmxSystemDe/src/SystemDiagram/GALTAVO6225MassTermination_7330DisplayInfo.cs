/*
 * Provides display metadata for GALTAVO6225MassTermination_7330CatalogItem, with all of it
 * expressed as attributes on an empty class. Implementing ICatalogMetadataAddendum over that item
 * type associates these attributes with the item. AddMetadataToCatalog and
 * WithPaletteDisplayInfoMetadata both name this class by typeof. The palette name string is
 * "GALTAVO6225MassTermination_7330". Changing how the item is shown means editing attribute
 * arguments here.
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
    /// PartMetadata, from System.ComponentModel.Composition, tags the MEF part with a
    /// LicenseIdentifier GUID. The palette entry is under DesktopMultifunctionIOPaletteCategory at
    /// Weight 0.066. Unlike the GALTAVO6212 and GALTAVO6216 mass-termination entries, which use
    /// MassTermWhite, the icon-view image here is the Legacy resource. Context help uses "USB-6225"
    /// and "MassTerm".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6225MassTermination_7330DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6225MassTermination_7330DisplayInfo),
        "GALTAVO6225MassTermination_7330",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.066)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [WithContextHelpMetadata("USB-6225", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6225MassTermination_7330DisplayInfo : ICatalogMetadataAddendum<GALTAVO6225MassTermination_7330CatalogItem>
    {
    }
}
