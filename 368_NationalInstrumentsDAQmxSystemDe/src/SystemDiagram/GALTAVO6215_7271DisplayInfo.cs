/*
 * Attaches palette, diagram-icon, context-help and example metadata to GALTAVO6215_7271CatalogItem
 * through attributes on an empty class. The generic argument of ICatalogMetadataAddendum selects
 * which catalog item the metadata belongs to. AddMetadataToCatalog and
 * WithPaletteDisplayInfoMetadata both take typeof this class, so a rename has to update those
 * arguments as well. No runtime logic exists here; every setting is a compile-time attribute
 * value.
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
    /// Besides the LicenseIdentifier part metadata, the attributes file the item under
    /// DesktopMultifunctionIOPaletteCategory at Weight 0.057 and use the USB-device table-view,
    /// palette and parts-view images. The icon-view image is the 1SidedWhite resource. Unlike the
    /// other entries shown, WithContextHelpMetadata gets only two arguments here, "USB-6215" and
    /// "Model".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6215_7271DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6215_7271DisplayInfo),
        "GALTAVO6215_7271",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.057)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices1SidedWhite_160x160.xml")]
    [WithContextHelpMetadata("USB-6215", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6215_7271DisplayInfo : ICatalogMetadataAddendum<GALTAVO6215_7271CatalogItem>
    {
    }
}
