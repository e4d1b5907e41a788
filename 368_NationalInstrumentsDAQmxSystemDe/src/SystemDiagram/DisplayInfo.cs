using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides display information and metadata for the NI 9475 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9475_73E4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9475_73E4DisplayInfo), "NI9475_73E4", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = 0.372,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9475", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9475_73E4DisplayInfo : ICatalogMetadataAddendum<NI9475_73E4CatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9476 DSUB module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9476_72C1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9476_72C1DisplayInfo), "NI9476_72C1", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = .373,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9476", "Model", "", "DSUB")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9476_72C1DisplayInfo : ICatalogMetadataAddendum<NI9476_72C1CatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9476 Screw Terminal module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9476Spring_7924DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9476Spring_7924DisplayInfo), "NI9476Spring_7924", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = .374,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9476", "Model", "", "SpringTerm")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9476Spring_7924DisplayInfo : ICatalogMetadataAddendum<NI9476Spring_7924CatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9477 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9477_72C2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9477_72C2DisplayInfo), "NI9477_72C2", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = .375,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9477", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9477_72C2DisplayInfo : ICatalogMetadataAddendum<NI9477_72C2CatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9478 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9478_73E5DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9478_73E5DisplayInfo), "NI9478_73E5", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = .376,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9478", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9478_73E5DisplayInfo : ICatalogMetadataAddendum<NI9478_73E5CatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9481 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9481_7164DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9481_7164DisplayInfo), "NI9481_7164", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = .377,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9481", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9481_7164DisplayInfo : ICatalogMetadataAddendum<NI9481_7164CatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9482 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9482_76F5DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9482_76F5DisplayInfo), "NI9482_76F5", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = .378,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9482", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9482_76F5DisplayInfo : ICatalogMetadataAddendum<NI9482_76F5CatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9485 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9485_72BEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9485_72BEDisplayInfo), "NI9485_72BE", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = .379,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalOutput_40x40.xml")]
    [WithContextHelpMetadata("9485", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9485_72BEDisplayInfo : ICatalogMetadataAddendum<NI9485_72BECatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9361 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9361_777FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9361_777FDisplayInfo), "NI9361_777F", ParentCategory = typeof(CSeriesCounterIOPaletteCategory), Weight = .380,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithContextHelpMetadata("9361", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9361_777FDisplayInfo : ICatalogMetadataAddendum<NI9361_777FCatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI 9469 module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9469_75EBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9469_75EBDisplayInfo), "NI9469_75EB", ParentCategory = typeof(CSeriesSynchronizationPaletteCategory), Weight = .381,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Synchronization_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Synchronization_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Synchronization_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Synchronization_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Synchronization_40x40.xml")]
    [WithContextHelpMetadata("9469", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9469_75EBDisplayInfo : ICatalogMetadataAddendum<NI9469_75EBCatalogItem>
    {
    }

    /// <summary>
    /// Creates a hidden palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(DAQmxHiddenPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(DAQmxHiddenPaletteCategory), "Hidden", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", Weight = .382)]
    public class DAQmxHiddenPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the hidden palette category.
        /// </summary>
        public static readonly XName Name = XName.Get("Hidden", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Provides display information and metadata for the NI SCB-68A.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NISCB68_44ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISCB68_44ADisplayInfo), "NISCB68_44A", ParentCategory = typeof(NotInPaletteCategory), Weight = .383,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISCB68_44ADisplayInfo : ICatalogMetadataAddendum<NISCB68_44ACatalogItem>
    {
    }

    /// <summary>
    /// Provides display information and metadata for the NI SCB-100A.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NISCB100_44CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISCB100_44CDisplayInfo), "NISCB100_44C", ParentCategory = typeof(NotInPaletteCategory), Weight = .384,
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISCB100_44CDisplayInfo : ICatalogMetadataAddendum<NISCB100_44CCatalogItem>
    {
    }
}
