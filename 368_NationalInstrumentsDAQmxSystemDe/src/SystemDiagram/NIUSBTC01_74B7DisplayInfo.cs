/*
 * An attribute-only class that lists SM.NIUSBTC01_74B7CatalogItem, named by its
 * ICatalogMetadataAddendum type argument, in DesktopTemperaturePaletteCategory, pairing USB icons
 * with a dedicated TC01 icon-view image.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using SM = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.111 follows the two NIFD temperature entries at 0.109 and 0.110. The license
    /// identifier is a plain string, not an array. The small, palette, search and parts-view paths
    /// match the GALTAVO files' USB set, but IconViewIconPath points to the TC01 160x160 resource,
    /// the only file here that uses it. "USB-TC01" is the help key, and the palette name literal
    /// does not follow a rename.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIUSBTC01_74B7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIUSBTC01_74B7DisplayInfo), "NIUSBTC01_74B7",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopTemperaturePaletteCategory), Weight = 0.111)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_TC01_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-TC01", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIUSBTC01_74B7DisplayInfo : ICatalogMetadataAddendum<SM.NIUSBTC01_74B7CatalogItem>
    {

    }
}
