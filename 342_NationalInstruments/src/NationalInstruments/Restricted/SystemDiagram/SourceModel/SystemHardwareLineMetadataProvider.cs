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
	/// MEF definition for the display information of the system line element
	/// </summary>
	[Export(typeof(ICatalogItemDisplayInfo))]
	[ExportMetadata("DisplayNameResourceKey", "SystemHardwareLine_DisplayName")]
	[ExportMetadata("ShortNameResourceKey", "SystemHardwareLine_ShortDisplayName")]
	[ExportMetadata("PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/Palette_Line40x40.xml")]
	[ExportMetadata("IconViewIconPath", "")]
	[ExportMetadata("Weight", 0.3)]
	[ExportMetadata("DisplayName", "Line and Arrow")]
	[ExportMetadata("ShortName", "Line")]
	[ExportMetadata("Tooltip", "Line and Arrow")]
	[ExportMetadata("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram}Annotation")]
	[ExportMetadata("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}SystemHardwareLine")]
	[ExportMetadata("ContextHelpId", "SystemHardwareLine")]
	public class SystemHardwareLineMetadataProvider
	{
	}
}
