/*
 * Declares, purely through attributes on an empty class, how the NI9985F_7818 catalog item is
 * shown and labelled. That covers its palette entry, its diagram icons, its help and example keys
 * and its license identifiers.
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
    /// ICatalogMetadataAddendum's type argument, NI9985F_7818CatalogItem, is what links these
    /// attributes to the item. Both AddMetadataToCatalog and WithPaletteDisplayInfoMetadata refer
    /// back to this class by typeof. The icon attributes use WPF pack URIs: 16x16 resources for the
    /// table and parts views, and one shared 40x40 resource for the palette, search and icon views.
    /// Weight 0.514 sits between the 0.513 and 0.515 entries shown.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9985F_7818DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9985F_7818DisplayInfo),
        "NI9985F_7818",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.514)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NI9985F_7818DisplayInfo : ICatalogMetadataAddendum<NI9985F_7818CatalogItem>
    {
    }
}
