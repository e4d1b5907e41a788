/*
 * Describes NISC2043SG_463CatalogItem to the catalog by decorating a memberless
 * ICatalogMetadataAddendum implementation; the attribute values below carry every setting.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// The context help pair is "OEM" and "Model", and the license list holds two GUIDs. The
    /// palette name "NISC2043SG_463" matches the class name minus DisplayInfo. Weight
    /// 0.38700000000000001 is how the double 0.387 prints.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISC2043SG_463DisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2043SG_463DisplayInfo), "NISC2043SG_463",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.38700000000000001
     )]
    public class NISC2043SG_463DisplayInfo : ICatalogMetadataAddendum<NISC2043SG_463CatalogItem>
    {
        // Public, parameterless and empty; the class needs no setup beyond its attributes.
        public NISC2043SG_463DisplayInfo()
        {
        }
    }
}
