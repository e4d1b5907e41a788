/*
 * Attaches catalog display metadata to the NI9983F_7816 catalog item. The class body is empty, so
 * everything it contributes sits in the attributes: palette name and icons, diagram icons, help
 * and example keys, and license identifiers.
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
    /// The generic argument of ICatalogMetadataAddendum binds these attributes to
    /// NI9983F_7816CatalogItem. AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both take
    /// this class's own type, so a copy made for another item must change both typeof arguments
    /// together with the class and item names. Each icon path is a WPF pack URI into the plugin
    /// assembly's resources. Weight 0.512 differs from every other display-info class shown; the
    /// shown weights run from 0.512 to 0.524.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9983F_7816DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9983F_7816DisplayInfo),
        "NI9983F_7816",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.512)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NI9983F_7816DisplayInfo : ICatalogMetadataAddendum<NI9983F_7816CatalogItem>
    {
    }
}
