using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	#region NI9209_791ADisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9209 (791A).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9209_791ADisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9209_791ADisplayInfo), "NI9209_791A",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .32)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9209", "Model", "", "SpringTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9209_791ADisplayInfo : ICatalogMetadataAddendum<NI9209_791ACatalogItem>
	{
	}
	#endregion
	#region NI9209DSUB_77F1DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9209 DSUB (77F1).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9209DSUB_77F1DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9209DSUB_77F1DisplayInfo), "NI9209DSUB_77F1",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .321)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9209", "Model", "", "DSUB")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9209DSUB_77F1DisplayInfo : ICatalogMetadataAddendum<NI9209DSUB_77F1CatalogItem>
	{
	}
	#endregion
	#region NI9215_71B1DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9215 (71B1).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9215_71B1DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9215_71B1DisplayInfo), "NI9215_71B1",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .322)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9215", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9215_71B1DisplayInfo : ICatalogMetadataAddendum<NI9215_71B1CatalogItem>
	{
	}
	#endregion
	#region NI9215BNC_71B2DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9215 BNC (71B2).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9215BNC_71B2DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9215BNC_71B2DisplayInfo), "NI9215BNC_71B2",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .323)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9215", "Model", "", "BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9215BNC_71B2DisplayInfo : ICatalogMetadataAddendum<NI9215BNC_71B2CatalogItem>
	{
	}
	#endregion
	#region NI9220_7606DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9220 (7606).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9220_7606DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9220_7606DisplayInfo), "NI9220_7606",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .324)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9220", "Model", "", "SpringTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9220_7606DisplayInfo : ICatalogMetadataAddendum<NI9220_7606CatalogItem>
	{
	}
	#endregion
	#region NI9220DSUB_7616DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9220 DSUB (7616).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9220DSUB_7616DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9220DSUB_7616DisplayInfo), "NI9220DSUB_7616",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .325)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9220", "Model", "", "DSUB")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9220DSUB_7616DisplayInfo : ICatalogMetadataAddendum<NI9220DSUB_7616CatalogItem>
	{
	}
	#endregion
	#region NI9221_715FDisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9221 (715F).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9221_715FDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9221_715FDisplayInfo), "NI9221_715F",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .326)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9221", "Model", "", "ScrewSpringTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9221_715FDisplayInfo : ICatalogMetadataAddendum<NI9221_715FCatalogItem>
	{
	}
	#endregion
	#region NI9221DSUB_72C7DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9221 DSUB (72C7).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9221DSUB_72C7DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9221DSUB_72C7DisplayInfo), "NI9221DSUB_72C7",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .327)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9221", "Model", "", "DSUB")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9221DSUB_72C7DisplayInfo : ICatalogMetadataAddendum<NI9221DSUB_72C7CatalogItem>
	{
	}
	#endregion
	#region NI9222_7530DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9222 (7530).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9222_7530DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9222_7530DisplayInfo), "NI9222_7530",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .328)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9222", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9222_7530DisplayInfo : ICatalogMetadataAddendum<NI9222_7530CatalogItem>
	{
	}
	#endregion
	#region NI9222BNC_773CDisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9222 BNC (773C).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9222BNC_773CDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9222BNC_773CDisplayInfo), "NI9222BNC_773C",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .329)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9222", "Model", "", "BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9222BNC_773CDisplayInfo : ICatalogMetadataAddendum<NI9222BNC_773CCatalogItem>
	{
	}
	#endregion
	#region NI9223_7531DisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9223 (7531).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9223_7531DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9223_7531DisplayInfo), "NI9223_7531",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .33)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9223", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9223_7531DisplayInfo : ICatalogMetadataAddendum<NI9223_7531CatalogItem>
	{
	}
	#endregion
	#region NI9223BNC_773DDisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9223 BNC (773D).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9223BNC_773DDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9223BNC_773DDisplayInfo), "NI9223BNC_773D",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .331)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9223", "Model", "", "BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9223BNC_773DDisplayInfo : ICatalogMetadataAddendum<NI9223BNC_773DCatalogItem>
	{
	}
	#endregion
	#region NI9224_780FDisplayInfo displayInfo
	/// <summary>
	/// DisplayInfo metadata for the NI 9224 (780F).
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9224_780FDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9224_780FDisplayInfo), "NI9224_780F",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
		ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = .332)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
	[WithContextHelpMetadata("9224", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9224_780FDisplayInfo : ICatalogMetadataAddendum<NI9224_780FCatalogItem>
	{
	}
	#endregion
}
