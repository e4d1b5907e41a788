/*
 * Declares display metadata for NI9987L_77A0CatalogItem using only attributes on an empty class.
 * Implementing ICatalogMetadataAddendum<NI9987L_77A0CatalogItem> names the target item. The
 * AddMetadataToCatalog attribute refers back to this same class.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.500 is written with three decimals and fits the 0.001 steps running from 0.49 up to
    /// 0.501 across the D/L pairs. The "NI9987L_77A0" key drops the DisplayInfo suffix from the
    /// class name. The license, help, example and icon arguments are identical to those on the
    /// neighbouring classes. If a shared resource path changes, each of these classes needs the
    /// same edit.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9987L_77A0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9987L_77A0DisplayInfo), "NI9987L_77A0", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.500)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9987L_77A0DisplayInfo : ICatalogMetadataAddendum<NI9987L_77A0CatalogItem>
    {
    }
}
