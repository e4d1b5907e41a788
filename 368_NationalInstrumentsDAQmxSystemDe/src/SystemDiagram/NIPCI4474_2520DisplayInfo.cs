/*
 * Holds only attributes, which register SM.NIPCI4474_2520CatalogItem (the ICatalogMetadataAddendum
 * type argument) in DesktopSoundAndVibrationPaletteCategory with the same SoundAndVibration icons
 * and plain-string license identifier as NIPCI4461_716F.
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
    /// Weight 0.105 places this entry after NIPCI4461_716F (0.104) and before the two GALTAVO
    /// entries (0.106 and 0.107) in the shared category. The context-help key is "OEM". The other
    /// files pass a key shaped like their model name, each with "Model" as the second argument.
    /// IconViewIconPath repeats the 40x40 palette resource, and SearchIconPath does the same. The
    /// palette name "NIPCI4474_2520" is a literal that a class rename leaves untouched.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI4474_2520DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4474_2520DisplayInfo), "NIPCI4474_2520",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory), Weight = 0.105)]
    [WithDiagramIconsMetadata(
       SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml"
       )]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCI4474_2520DisplayInfo : ICatalogMetadataAddendum<SM.NIPCI4474_2520CatalogItem>
    {
    }
}
