using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6216OEM_7360CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6216OEM_7360CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6216OEM_7360DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6216OEM_7360DisplayInfo), "GALTAVO6216OEM_7360", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.437)]
	public class GALTAVO6216OEM_7360DisplayInfo : ICatalogMetadataAddendum<GALTAVO6216OEM_7360CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6212OEM_7361CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6212OEM_7361CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6212OEM_7361DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6212OEM_7361DisplayInfo), "GALTAVO6212OEM_7361", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.438)]
	public class GALTAVO6212OEM_7361DisplayInfo : ICatalogMetadataAddendum<GALTAVO6212OEM_7361CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6281OEM_7363CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6281OEM_7363CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6281OEM_7363DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6281OEM_7363DisplayInfo), "GALTAVO6281OEM_7363", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.439)]
	public class GALTAVO6281OEM_7363DisplayInfo : ICatalogMetadataAddendum<GALTAVO6281OEM_7363CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6289OEM_7364CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6289OEM_7364CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6289OEM_7364DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6289OEM_7364DisplayInfo), "GALTAVO6289OEM_7364", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.44)]
	public class GALTAVO6289OEM_7364DisplayInfo : ICatalogMetadataAddendum<GALTAVO6289OEM_7364CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPXI4461_7370CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPXI4461_7370CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(NIPXI4461_7370DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPXI4461_7370DisplayInfo), "NIPXI4461_7370", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.441)]
	public class NIPXI4461_7370DisplayInfo : ICatalogMetadataAddendum<NIPXI4461_7370CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6281RTSI_7371CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6281RTSI_7371CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6281RTSI_7371DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6281RTSI_7371DisplayInfo), "GALTAVO6281RTSI_7371", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.442)]
	public class GALTAVO6281RTSI_7371DisplayInfo : ICatalogMetadataAddendum<GALTAVO6281RTSI_7371CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6289RTSI_7372CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6289RTSI_7372CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6289RTSI_7372DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6289RTSI_7372DisplayInfo), "GALTAVO6289RTSI_7372", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.443)]
	public class GALTAVO6289RTSI_7372DisplayInfo : ICatalogMetadataAddendum<GALTAVO6289RTSI_7372CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9263BNC_737CCatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9263BNC_737CCatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(NI9263BNC_737CDisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NI9263BNC_737CDisplayInfo), "NI9263BNC_737C", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.444)]
	public class NI9263BNC_737CDisplayInfo : ICatalogMetadataAddendum<NI9263BNC_737CCatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9219withLEMO_739ECatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9219withLEMO_739ECatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(NI9219withLEMO_739EDisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NI9219withLEMO_739EDisplayInfo), "NI9219withLEMO_739E", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.445)]
	public class NI9219withLEMO_739EDisplayInfo : ICatalogMetadataAddendum<NI9219withLEMO_739ECatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6212MassTerminationRTSI_739FCatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6212MassTerminationRTSI_739FCatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6212MassTerminationRTSI_739FDisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6212MassTerminationRTSI_739FDisplayInfo), "GALTAVO6212MassTerminationRTSI_739F", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.446)]
	public class GALTAVO6212MassTerminationRTSI_739FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6212MassTerminationRTSI_739FCatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6216MassTerminationRTSI_73A0CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6216MassTerminationRTSI_73A0CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6216MassTerminationRTSI_73A0DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6216MassTerminationRTSI_73A0DisplayInfo), "GALTAVO6216MassTerminationRTSI_73A0", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.447)]
	public class GALTAVO6216MassTerminationRTSI_73A0DisplayInfo : ICatalogMetadataAddendum<GALTAVO6216MassTerminationRTSI_73A0CatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NICSC3059_743CCatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NICSC3059_743CCatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(NICSC3059_743CDisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NICSC3059_743CDisplayInfo), "NICSC3059_743C", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.448)]
	public class NICSC3059_743CDisplayInfo : ICatalogMetadataAddendum<NICSC3059_743CCatalogItem>
	{
	}

	/// <summary>
	/// Metadata to be associated with the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6218RTSI_7458CatalogItem"/> to present
	/// it in the Catalog.
	/// </summary>
	/// <remarks>This is used to give the user a detailed picture of the <see cref="NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6218RTSI_7458CatalogItem"/>.</remarks>
	[NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")][PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})][AddMetadataToCatalog(typeof(GALTAVO6218RTSI_7458DisplayInfo))][MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")][NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")][NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6218RTSI_7458DisplayInfo), "GALTAVO6218RTSI_7458", ParentCategory = typeof(DAQmxHiddenPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", Weight = 0.449)]
	public class GALTAVO6218RTSI_7458DisplayInfo : ICatalogMetadataAddendum<GALTAVO6218RTSI_7458CatalogItem>
	{
	}
}
