using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.Scope.SystemDesign.SystemDiagram;

//**********************
// Display Info Metadata
//**********************
namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Palette and Diagram Display info for JalmeTec51728CH410TCatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec51728CH410TDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec51728CH410TDisplayInfo),
		"NI_PXIe_5172__8CH___410T_",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.25d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5172", "Model")]
	public class JalmeTec51728CH410TDisplayInfo : ICatalogMetadataAddendum<JalmeTec51728CH410TCatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec51728CH325TCatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec51728CH325TDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec51728CH325TDisplayInfo),
		"NI_PXIe_5172__8CH___325T_",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.26d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5172", "Model")]
	public class JalmeTec51728CH325TDisplayInfo : ICatalogMetadataAddendum<JalmeTec51728CH325TCatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec51724CH325TCatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec51724CH325TDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec51724CH325TDisplayInfo),
		"NI_PXIe_5172__4CH___325T_",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.27d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5172", "Model")]
	public class JalmeTec51724CH325TDisplayInfo : ICatalogMetadataAddendum<JalmeTec51724CH325TCatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec5185CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec5185DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec5185DisplayInfo),
		"NI_PXIe_5185",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.28d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5185", "Model")]
	public class JalmeTec5185DisplayInfo : ICatalogMetadataAddendum<JalmeTec5185CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec518550OhmOnlyCatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec518550OhmOnlyDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec518550OhmOnlyDisplayInfo),
		"NI_PXIe_5185_50_Ohm_Only",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.29d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5185", "Model")]
	public class JalmeTec518550OhmOnlyDisplayInfo : ICatalogMetadataAddendum<JalmeTec518550OhmOnlyCatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec5186CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec5186DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec5186DisplayInfo),
		"NI_PXIe_5186",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.3d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5186", "Model")]
	public class JalmeTec5186DisplayInfo : ICatalogMetadataAddendum<JalmeTec5186CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec518650OhmOnlyCatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec518650OhmOnlyDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec518650OhmOnlyDisplayInfo),
		"NI_PXIe_5186_50_Ohm_Only",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.31d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5186", "Model")]
	public class JalmeTec518650OhmOnlyDisplayInfo : ICatalogMetadataAddendum<JalmeTec518650OhmOnlyCatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec5622CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec5622DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec5622DisplayInfo),
		"NI_PXIe_5622",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.32d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5622", "Model")]
	public class JalmeTec5622DisplayInfo : ICatalogMetadataAddendum<JalmeTec5622CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for JalmeTec5622DDCCatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec5622DDCDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(JalmeTec5622DDCDisplayInfo),
		"NI_PXIe_5622_DDC",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
		Weight = 0.325d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PXIe-5622", "Model")]
	public class JalmeTec5622DDCDisplayInfo : ICatalogMetadataAddendum<JalmeTec5622DDCCatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for NIPCI5105CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPCI5105DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(NIPCI5105DisplayInfo),
		"NI_PCI_5105",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
		Weight = 0.33d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PCI-5105", "Model")]
	public class NIPCI5105DisplayInfo : ICatalogMetadataAddendum<NIPCI5105CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for NIPCI5114CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPCI5114DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(NIPCI5114DisplayInfo),
		"NI_PCI_5114",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
		Weight = 0.34d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PCI-5114", "Model")]
	public class NIPCI5114DisplayInfo : ICatalogMetadataAddendum<NIPCI5114CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for NIPCI5122CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPCI5122DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(NIPCI5122DisplayInfo),
		"NI_PCI_5122",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
		Weight = 0.35d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PCI-5122", "Model")]
	public class NIPCI5122DisplayInfo : ICatalogMetadataAddendum<NIPCI5122CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for NIPCI5124CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPCI5124DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(NIPCI5124DisplayInfo),
		"NI_PCI_5124",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
		Weight = 0.36d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PCI-5124", "Model")]
	public class NIPCI5124DisplayInfo : ICatalogMetadataAddendum<NIPCI5124CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for NIPCI5142CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPCI5142DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(NIPCI5142DisplayInfo),
		"NI_PCI_5142",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
		Weight = 0.37d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PCI-5142", "Model")]
	public class NIPCI5142DisplayInfo : ICatalogMetadataAddendum<NIPCI5142CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for NIPCI5152CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPCI5152DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(NIPCI5152DisplayInfo),
		"NI_PCI_5152",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
		Weight = 0.38d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PCI-5152", "Model")]
	public class NIPCI5152DisplayInfo : ICatalogMetadataAddendum<NIPCI5152CatalogItem>
	{
		// Empty class, all work is done in decorations
	}

	/// <summary>
	/// Palette and Diagram Display info for NIPCI5153CatalogItem
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPCI5153DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(
		typeof(NIPCI5153DisplayInfo),
		"NI_PCI_5153",
		SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
		Weight = 0.39d)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
	[WithContextHelpMetadata("PCI-5153", "Model")]
	public class NIPCI5153DisplayInfo : ICatalogMetadataAddendum<NIPCI5153CatalogItem>
	{
		// Empty class, all work is done in decorations
	}
}
