namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	using System;
	using System.ComponentModel.Composition;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel;
	using NationalInstruments;
	using NationalInstruments.SystemDiagram.SourceModel;
	
	/// <summary>
	/// MEF definition for the palette category of the system annotation elements
	/// </summary>
	[Export(typeof(IPaletteCategoryExport))]
	[ExportMetadata("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram}Annotation")]
	[PaletteDisplayInfoMetadata(
		AssemblyType = "NationalInstruments.Restricted.SystemDiagram.SourceModel.AnnotationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
		DisplayName = "AnnotationsPaletteCategory_DisplayName",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.MocCommon;component/Resources/Palette/Categories/Annotations_40x40.xml",
		Weight = 0.9)]
	[ContextHelpMetadata(Id = "CategoryDefinition.Annotation")]
	public class AnnotationPaletteCategory
	{
	}
}
