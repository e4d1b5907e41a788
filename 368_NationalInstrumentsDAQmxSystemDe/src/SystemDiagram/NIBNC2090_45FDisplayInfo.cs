/*
 * Describes how the NIBNC2090_45F catalog item appears in the designer, using only attributes on a
 * class that declares no members. The ICatalogMetadataAddendum type argument
 * NIBNC2090_45FCatalogItem ties this metadata to that catalog item type. To change an icon,
 * weight, help key or license list, edit the attributes; the empty body has nothing to update.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The MEF license metadata is an array of two GUIDs. The palette name "NIBNC2090_45F" repeats
    /// the class name without its suffix. Weight 0.386 lies between NICB68LP_454 (0.385) and
    /// NISC2042RTD_461 (0.387) in this set. The search and icon views reuse the 40x40 palette
    /// image, while the table and parts views use 16x16 XML resources addressed by WPF pack URIs.
    /// The help key is "Accessory".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NIBNC2090_45FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2090_45FDisplayInfo), "NIBNC2090_45F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.386)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIBNC2090_45FDisplayInfo : ICatalogMetadataAddendum<NIBNC2090_45FCatalogItem>
    {
    }
}
