/*
 * Attaches palette, diagram-icon, help, example and license metadata to the NITB9212MiniTC_781B
 * catalog item. Everything is set through attributes on a memberless class bound to the item by
 * the addendum interface's type argument.
 */
using System.ComponentModel.Composition;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The palette name "NITB9212MiniTC_781B", both self-referencing typeof arguments and the
    // interface argument NITB9212MiniTC_781BCatalogItem must stay consistent. Icons are WPF pack
    // URIs: 16x16 resources for the table and parts views, and one 40x40 resource for the palette,
    // search and icon views. Weight 0.517 is distinct from every other shown weight.
    // ParentCategory is NotInPaletteCategory, and the help keys are "Accessory" and "Model".
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB9212MiniTC_781BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB9212MiniTC_781BDisplayInfo),
        "NITB9212MiniTC_781B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.517)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NITB9212MiniTC_781BDisplayInfo : ICatalogMetadataAddendum<NITB9212MiniTC_781BCatalogItem>
    {
    }
}
