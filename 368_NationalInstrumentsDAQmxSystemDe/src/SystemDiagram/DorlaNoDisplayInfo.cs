/*
 * Attaches catalog metadata to DorlaNoCatalogItem using attributes alone: a pair of license
 * identifiers, a palette entry with its icons, diagram icons, a context-help key and an example
 * identifier. The class body is empty, so no code runs here. Anything that uses this metadata has
 * to read the attributes from the type by reflection.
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
    /// Both typeof arguments name this class, so the compiler checks them and a rename updates
    /// them. The "DorlaNo" palette string is not checked and must be edited by hand. Its weight,
    /// 0.210, lies between the 0.209 and 0.211 weights of other items under
    /// PxiSoundAndVibrationPaletteCategory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(DorlaNoDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(DorlaNoDisplayInfo), "DorlaNo",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.210
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-4464", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class DorlaNoDisplayInfo : ICatalogMetadataAddendum<DorlaNoCatalogItem>
    {
    }
}
