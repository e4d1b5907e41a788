extern alias IO;
using System.ComponentModel.Composition;
using IO::NationalInstruments.MetaDiagram.SourceModel;
using IO::NationalInstruments.SourceModel;
using IO::NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Display Information class for <see cref="NI9435_72BCCatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9435_72BCDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9435_72BCDisplayInfo),
        "NI9435_72BC",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalInput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.359)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalInput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [WithContextHelpMetadata("9435", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9435_72BCDisplayInfo : ICatalogMetadataAddendum<NI9435_72BCCatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9436_786DCatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9436_786DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9436_786DDisplayInfo),
        "NI9436_786D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalInput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.36)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalInput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [WithContextHelpMetadata("9436", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9436_786DDisplayInfo : ICatalogMetadataAddendum<NI9436_786DCatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9437_778DCatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9437_778DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9437_778DDisplayInfo),
        "NI9437_778D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalInput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.361)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalInput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [WithContextHelpMetadata("9437", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9437_778DDisplayInfo : ICatalogMetadataAddendum<NI9437_778DCatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9472_7162CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9472_7162DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9472_7162DisplayInfo),
        "NI9472_7162",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.362)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9472", "Model", "", "ScrewSpringTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9472_7162DisplayInfo : ICatalogMetadataAddendum<NI9472_7162CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9472DSUB_7163CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9472DSUB_7163DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9472DSUB_7163DisplayInfo),
        "NI9472DSUB_7163",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.363)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9472", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9472DSUB_7163DisplayInfo : ICatalogMetadataAddendum<NI9472DSUB_7163CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9474_72BDCatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9474_72BDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9474_72BDDisplayInfo),
        "NI9474_72BD",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.364)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9474", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9474_72BDDisplayInfo : ICatalogMetadataAddendum<NI9474_72BDCatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9475_73E4CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9475_73E4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9475_73E4DisplayInfo),
        "NI9475_73E4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.365)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9475", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9475_73E4DisplayInfo : ICatalogMetadataAddendum<NI9475_73E4CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9476_72C1CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9476_72C1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9476_72C1DisplayInfo),
        "NI9476_72C1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.366)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9476", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9476_72C1DisplayInfo : ICatalogMetadataAddendum<NI9476_72C1CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9476Spring_7924CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9476Spring_7924DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9476Spring_7924DisplayInfo),
        "NI9476Spring_7924",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.367)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9476", "Model", "", "SpringTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9476Spring_7924DisplayInfo : ICatalogMetadataAddendum<NI9476Spring_7924CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9477_72C2CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9477_72C2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9477_72C2DisplayInfo),
        "NI9477_72C2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.368)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9477", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9477_72C2DisplayInfo : ICatalogMetadataAddendum<NI9477_72C2CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9478_73E5CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9478_73E5DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9478_73E5DisplayInfo),
        "NI9478_73E5",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.369)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9478", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9478_73E5DisplayInfo : ICatalogMetadataAddendum<NI9478_73E5CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9481_7164CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9481_7164DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9481_7164DisplayInfo),
        "NI9481_7164",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.370)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9481", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9481_7164DisplayInfo : ICatalogMetadataAddendum<NI9481_7164CatalogItem>
    {}

    /// <summary>
    /// Display Information class for <see cref="NI9482_76F5CatalogItem"/>
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9482_76F5DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9482_76F5DisplayInfo),
        "NI9482_76F5",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",        
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.371)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9482", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9482_76F5DisplayInfo : ICatalogMetadataAddendum<NI9482_76F5CatalogItem>
    {}
}
