/*
 * Declares catalog metadata for NIPXI4461_7342CatalogItem purely through attributes. The empty
 * class implements ICatalogMetadataAddendum only to bind those attributes to that item type.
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
    /// Weight 0.204 is the lowest of the weights given under PxiSoundAndVibrationPaletteCategory in
    /// this set, which runs up to 0.214. The palette name string and the two typeof arguments must
    /// all refer to this class. Only the typeof arguments are checked when the code is compiled.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPXI4461_7342DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4461_7342DisplayInfo), "NIPXI4461_7342",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.204
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-4461", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4461_7342DisplayInfo : ICatalogMetadataAddendum<NIPXI4461_7342CatalogItem>
    {
    }
}
