/*
 * Carries the display metadata for the NI9986F_7819 catalog item. All of it is expressed as
 * attributes on a class with no members, and the interface's generic argument connects it to that
 * item type.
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
    /// The palette name string "NI9986F_7819" and both typeof references follow the class and item
    /// names, so a duplicate of this file needs all of them changed together. The icon paths are
    /// WPF pack URIs into the plugin assembly, with 16x16 resources for the table and parts views
    /// and one 40x40 resource for the palette, search and icon views. Weight is 0.515. The help
    /// attribute passes "Accessory" and "Model".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9986F_7819DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9986F_7819DisplayInfo),
        "NI9986F_7819",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.515)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NI9986F_7819DisplayInfo : ICatalogMetadataAddendum<NI9986F_7819CatalogItem>
    {
    }
}
