/*
 * Supplies palette, icon, help and example metadata for a device that appears in the sound and
 * vibration category rather than with the USB entries. AddMetadataToCatalog registers this type
 * with the catalog. The ICatalogMetadataAddendum generic argument binds the metadata to
 * NIFD11634_7A1CCatalogItem, and the empty class body carries nothing else.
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
    /// The license identifiers are the same pair the USB entries use, listed in the opposite order.
    /// All five image paths use FieldDAQ images instead of USB ones. Weight 0.103 applies within
    /// DesktopSoundAndVibrationPaletteCategory, and the help attribute takes only two arguments,
    /// with no variant argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11634_7A1CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11634_7A1CDisplayInfo), "NIFD11634_7A1C", SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_FieldDAQ_16x16.xml", PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml"  , ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory), Weight = 0.103)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_FieldDAQ_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_FieldDAQ_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_FieldDAQ_160x160.xml")]
    [WithContextHelpMetadata("FD-11634", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11634_7A1CDisplayInfo : ICatalogMetadataAddendum<NIFD11634_7A1CCatalogItem>
    {
    }
}
