using NationalInstruments.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NITB431010V_78E0DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NITB431010V_78E0DisplayInfo), "NITB431010V_78E0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight = 0.525)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NITB431010V_78E0DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NITB431010V_78E0CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NITB4310600V_78E1DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NITB4310600V_78E1DisplayInfo), "NITB4310600V_78E1", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight = 0.526)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NITB4310600V_78E1DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NITB4310600V_78E1CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11613_7940DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11613_7940DisplayInfo), "NIFD11613_7940", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory =typeof(DAQmxHiddenPaletteCategory), Weight = 0.527)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11613", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11613_7940DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11613_7940CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11637_7942DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11637_7942DisplayInfo), "NIFD11637_7942", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.528)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11637", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11637_7942DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11637_7942CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11603_7944DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11603_7944DisplayInfo), "NIFD11603_7944", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.529)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11603", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11603_7944DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11603_7944CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIRM24999A_7992DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIRM24999A_7992DisplayInfo), "NIRM24999A_7992", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight = 0.530)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIRM24999A_7992DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIRM24999A_7992CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIRM24999B_7993DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIRM24999B_7993DisplayInfo), "NIRM24999B_7993", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight = 0.531)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIRM24999B_7993DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIRM24999B_7993CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIRM24999C_7994DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIRM24999C_7994DisplayInfo), "NIRM24999C_7994", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight = 0.532)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIRM24999C_7994DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIRM24999C_7994CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11614_79FEDisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11614_79FEDisplayInfo), "NIFD11614_79FE", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.533)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11614", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11614_79FEDisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11614_79FECatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11601_7A06DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11601_7A06DisplayInfo), "NIFD11601_7A06", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.534)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11601", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11601_7A06DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11601_7A06CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11614_7A09DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11614_7A09DisplayInfo), "NIFD11614_7A09", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.535)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11614", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11614_7A09DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11614_7A09CatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11634_7A1BDisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11634_7A1BDisplayInfo), "NIFD11634_7A1B", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.536)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11634", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11634_7A1BDisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11634_7A1BCatalogItem>
	{
	}
	[global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NIFD11605_7A33DisplayInfo))]
	[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIFD11605_7A33DisplayInfo), "NIFD11605_7A33", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.537)]
	[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml" )]
	[MetaDiagram.SourceModel.WithContextHelpMetadata("FD-11605", "Model")]
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")] 
	public class NIFD11605_7A33DisplayInfo : ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11605_7A33CatalogItem>
	{
	}
}
