/*
 * Declares designer display metadata for the NISC2061_46D catalog item through attributes on a
 * class that declares no members. Its ICatalogMetadataAddendum<NISC2061_46DCatalogItem>
 * implementation is the only code that ties the attributes to the item type. Appearance, ordering
 * weight, help key and licensing are edited here as attribute values.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The two license GUIDs match the rest of the NISC entries, in the same order. The palette
    /// name "NISC2061_46D" mirrors the class name. Weight 0.390 falls between NISC2060_46C (0.389)
    /// and NISC2062_46E (0.391). The help key is "OEM". The search and icon-view paths reuse the
    /// 40x40 palette resource rather than separate images.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NISC2061_46DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2061_46DDisplayInfo), "NISC2061_46D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.390)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISC2061_46DDisplayInfo : ICatalogMetadataAddendum<NISC2061_46DCatalogItem>
    {
    }
}
