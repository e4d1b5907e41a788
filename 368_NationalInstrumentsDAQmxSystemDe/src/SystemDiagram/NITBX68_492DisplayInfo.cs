/*
 * Attaches palette, icon, help, example and license metadata for the NITBX68_492 catalog item via
 * attributes on a class that declares no members. The type argument NITBX68_492CatalogItem of
 * ICatalogMetadataAddendum is the only code that names the item this metadata describes. Display
 * changes are made by editing the attribute values.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The two license GUIDs appear in the order also used by NIBNC2110_4D8 and NICB68LP_454. The
    /// palette name "NITBX68_492" mirrors the class name. Weight 0.393 sits between NISC2075_474
    /// (0.392) and NIBNC2111_4D7 (0.394). The help key returns to "Accessory". Search and icon
    /// views reuse the 40x40 palette image, and the example identifier GUID matches every other
    /// file here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITBX68_492DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITBX68_492DisplayInfo), "NITBX68_492",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.393)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITBX68_492DisplayInfo : ICatalogMetadataAddendum<NITBX68_492CatalogItem>
    {
    }
}
