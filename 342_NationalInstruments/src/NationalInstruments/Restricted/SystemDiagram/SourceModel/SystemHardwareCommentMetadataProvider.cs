namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	using System.ComponentModel.Composition;
	using NationalInstruments.Composition;
	using NationalInstruments.Composition.BuildSupport;
	using NationalInstruments.Core;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.Restricted.SystemDesigner.SystemDiagram;
	using NationalInstruments.Search;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SystemDiagram.SourceModel;
	using NationalInstruments;

	/// <summary>
	/// MEF definition for the display information of the system comment element
	/// </summary>
	[Export(typeof(ICatalogItemDisplayInfo))]
	[ExportMetadata("DisplayName", "Comment and image")]
	[ExportMetadata("ShortName", "Comment")]
	[ExportMetadata("Tooltip", "Comment and image")]
	[ExportMetadata("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram}Annotation")]
	[ExportMetadata("DisplayNameResourceKey", "SystemHardwareComment_DisplayName")]
	[ExportMetadata("ShortNameResourceKey", "SystemHardwareComment_ShortDisplayName")]
	[ExportMetadata("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}DocumentationNode")]
	[ExportMetadata("IconViewIconPath", "pack://application:,,,/NationalInstruments.PlatformFramework;component/Resources/Panel/missingImage.png")]
	[ExportMetadata("PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/Palette_ImageComment40x40.xml")]
	[ExportMetadata("Weight", 0.1)]
	public class SystemHardwareCommentMetadataProvider
	{
	}
}
