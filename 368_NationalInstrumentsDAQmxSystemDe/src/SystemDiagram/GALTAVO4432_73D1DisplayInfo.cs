/*
 * Adds no members; its attributes hang palette, icon, help and example metadata on
 * SM.GALTAVO4432_73D1CatalogItem through the ICatalogMetadataAddendum type argument, matching its
 * GALTAVO4431_744F counterpart in every value but the names, the help key and the weight.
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
    /// With Weight 0.107 this is the largest of the four DesktopSoundAndVibrationPaletteCategory
    /// weights here (0.104, 0.105, 0.106, 0.107), one step above the GALTAVO4431_744F entry. Its
    /// SmallIconPath, PaletteIconPath and the three diagram icon paths are identical to that
    /// entry's. As there, SearchIconPath repeats PaletteIconPath, and each pack URI points into the
    /// assembly named before ";component/". The palette name string must be edited by hand if the
    /// class is renamed, since only the typeof arguments follow a rename.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO4432_73D1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO4432_73D1DisplayInfo), "GALTAVO4432_73D1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory), Weight = 0.107)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-4432", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO4432_73D1DisplayInfo : ICatalogMetadataAddendum<SM.GALTAVO4432_73D1CatalogItem>
    {
    }
}
