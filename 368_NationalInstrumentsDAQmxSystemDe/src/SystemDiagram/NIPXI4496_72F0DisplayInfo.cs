/*
 * Declares the catalog metadata for NIPXI4496_72F0CatalogItem purely as attributes. The class has
 * no members and exists to carry those attributes for the item named in its
 * ICatalogMetadataAddendum type argument.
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
    /// The closing parenthesis of WithDiagramIconsMetadata sits on its last path line here, which
    /// is only layout. Weight 0.207 comes after 0.206 for NIPXI4495_7359 and before 0.208 for
    /// NIPXI4498_72EF. This type is separate from JalmeTec4496_73A2DisplayInfo, which has weight
    /// 0.214.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPXI4496_72F0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4496_72F0DisplayInfo), "NIPXI4496_72F0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.207
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXI-4496", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4496_72F0DisplayInfo : ICatalogMetadataAddendum<NIPXI4496_72F0CatalogItem>
    {
    }
}
