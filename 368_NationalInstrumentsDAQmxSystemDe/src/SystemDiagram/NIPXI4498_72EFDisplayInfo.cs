/*
 * Attaches license, palette, diagram-icon, context-help and example metadata to
 * NIPXI4498_72EFCatalogItem through attributes on an empty class that implements
 * ICatalogMetadataAddendum for that item.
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
    /// Weight 0.208 lies between NIPXI4496_72F0 at 0.207 and JalmeTec4463_7712C4C4 at 0.209 under
    /// the same parent category. The license identifiers and example identifier are the same values
    /// used in every file of this set. None of the pack URI strings is checked when the code is
    /// compiled.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPXI4498_72EFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4498_72EFDisplayInfo), "NIPXI4498_72EF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.208
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXI-4498", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4498_72EFDisplayInfo : ICatalogMetadataAddendum<NIPXI4498_72EFCatalogItem>
    {
    }
}
