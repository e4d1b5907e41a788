/*
 * Declares designer display metadata for the NIBNC2121_4E9 catalog item with attributes on a class
 * that declares no members. Its link to NIBNC2121_4E9CatalogItem is the ICatalogMetadataAddendum
 * type argument. Appearance, ordering weight, help lookup and licensing are changed only through
 * the attribute arguments below.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Unlike the other files here, the license metadata is a single GUID string rather than a
    /// two-element array, so only that one identifier is attached. The palette name "NIBNC2121_4E9"
    /// matches the class name. Weight 0.397 is the highest value in this set. The icon resources
    /// and the example identifier are the same ones the other accessory entries use.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIBNC2121_4E9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2121_4E9DisplayInfo), "NIBNC2121_4E9",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.397)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIBNC2121_4E9DisplayInfo : ICatalogMetadataAddendum<NIBNC2121_4E9CatalogItem>
    {
    }

}
