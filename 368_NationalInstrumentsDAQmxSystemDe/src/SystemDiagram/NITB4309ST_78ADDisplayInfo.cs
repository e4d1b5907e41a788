/*
 * Declares the NITB4309ST_78AD catalog item's palette, icon, help, example and license metadata.
 * All of it lives in attributes on an empty class tied to the item by its interface's generic
 * argument.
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
    /// The string "NITB4309ST_78AD", the two self-referencing typeof arguments and the interface
    /// argument NITB4309ST_78ADCatalogItem must keep matching one another. The icon attributes give
    /// 16x16 pack-URI resources to the table and parts views, and one 40x40 resource to the
    /// palette, search and icon views. Weight 0.522 is distinct across the shown classes, and the
    /// help keys are "Accessory" and "Model".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4309ST_78ADDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4309ST_78ADDisplayInfo),
        "NITB4309ST_78AD",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.522)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NITB4309ST_78ADDisplayInfo : ICatalogMetadataAddendum<NITB4309ST_78ADCatalogItem>
    {
    }
}
