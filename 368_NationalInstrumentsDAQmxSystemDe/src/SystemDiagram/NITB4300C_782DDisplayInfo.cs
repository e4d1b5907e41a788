/*
 * Defines how the NITB4300C_782D catalog item is displayed. The definition consists only of
 * attributes on an empty class, which the interface's generic argument links to that item type.
 */
using System.ComponentModel.Composition;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// NITB4300C_782DCatalogItem in ICatalogMetadataAddendum picks the target item, and both typeof
    /// arguments must name this class. The table and parts views use 16x16 pack-URI resources, and
    /// the palette, search and icon views share one 40x40 resource. ParentCategory is
    /// NotInPaletteCategory. Weight 0.519 is distinct from the other shown weights. The example
    /// identifier GUID is the same in every shown class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4300C_782DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4300C_782DDisplayInfo),
        "NITB4300C_782D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.519)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NITB4300C_782DDisplayInfo : ICatalogMetadataAddendum<NITB4300C_782DCatalogItem>
    {
    }
}
