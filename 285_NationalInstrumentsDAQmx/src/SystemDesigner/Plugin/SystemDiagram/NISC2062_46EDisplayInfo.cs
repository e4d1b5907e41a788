/*
 * Registers metadata for NISC2062_46ECatalogItem purely through attributes on an empty
 * ICatalogMetadataAddendum implementation.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// The palette name "NISC2062_46E" matches the class name without DisplayInfo, and the parent
    /// category is NotInPaletteCategory. Weight is written as 0.39 here, unlike the padded literals
    /// in the other classes, but it is still one value in the 0.001 steps these classes use.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISC2062_46EDisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2062_46EDisplayInfo), "NISC2062_46E",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.39
     )]
    public class NISC2062_46EDisplayInfo : ICatalogMetadataAddendum<NISC2062_46ECatalogItem>
    {
        // Does no work; it only exposes a public constructor that takes no arguments.
        public NISC2062_46EDisplayInfo()
        {
        }
    }
}
