/*
 * An empty class whose attributes give SM.NIPCI4461_716FCatalogItem its palette entry, diagram
 * icons, context-help key and example identifier via ICatalogMetadataAddendum, using the
 * SoundAndVibration icon set rather than the USB icons of the GALTAVO files in the same category.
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
    /// The license identifier is passed as a plain string, not wrapped in an array as in the
    /// GALTAVO and NIFD files, so the metadata value type differs. Weight 0.104 is the lowest of
    /// the four DesktopSoundAndVibrationPaletteCategory weights (0.104 to 0.107). IconViewIconPath
    /// reuses the 40x40 palette resource, while PartsViewIconPath points at a 24x24 resource. The
    /// NIUSBTC and GALTAVO files instead use 40x40 parts-view images and their own 160x160
    /// icon-view images.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI4461_716FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4461_716FDisplayInfo), "NIPCI4461_716F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory), Weight = 0.104)]
    [WithDiagramIconsMetadata(
       SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml"
       )]
    [WithContextHelpMetadata("PCI-4461", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCI4461_716FDisplayInfo : ICatalogMetadataAddendum<SM.NIPCI4461_716FCatalogItem>
    {

    }
}
