/*
 * Supplies display metadata for the NI9984F_7817 catalog item through attributes alone. The
 * palette, diagram-icon, help, example and license entries all hang on an empty class that is tied
 * to its item type by the interface's generic argument.
 */
using System.ComponentModel.Composition;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.PlatformFramework.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Both typeof arguments name this class and must keep matching it, while
    /// NI9984F_7817CatalogItem in the interface picks the item that receives the metadata. The
    /// table and parts views take 16x16 resources, and the palette, search and icon views share a
    /// single 40x40 resource. ParentCategory is NotInPaletteCategory, and Weight 0.513 is unique
    /// among the shown classes. The two LicenseIdentifier GUID strings match those of most
    /// neighbouring classes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9984F_7817DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9984F_7817DisplayInfo),
        "NI9984F_7817",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.513)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NI9984F_7817DisplayInfo : ICatalogMetadataAddendum<NI9984F_7817CatalogItem>
    {
    }
}
