/*
 * Declares the catalog presentation of GALTAVO6229_72DECatalogItem, covering palette placement,
 * icons, context help and an example identifier, solely with attributes on an empty class.
 * ICatalogMetadataAddendum closed over that item type binds the metadata to it. Both attributes
 * that take a type point to this class. The palette name argument is "GALTAVO6229_72DE". Any
 * display change is made in the attribute arguments.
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
    /// PartMetadata adds the LicenseIdentifier GUID to the MEF part. The entry is placed under
    /// DesktopMultifunctionIOPaletteCategory at Weight 0.067, the highest Weight among the entries
    /// shown, which run from 0.056 to 0.067. The icon-view image is the Legacy resource.
    /// WithContextHelpMetadata receives "USB-6229", "Model" and "ScrewTerm".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6229_72DEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6229_72DEDisplayInfo),
        "GALTAVO6229_72DE",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.067)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [WithContextHelpMetadata("USB-6229", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6229_72DEDisplayInfo : ICatalogMetadataAddendum<GALTAVO6229_72DECatalogItem>
    {
    }
}
