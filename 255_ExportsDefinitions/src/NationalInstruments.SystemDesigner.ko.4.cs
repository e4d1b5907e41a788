/*
 * Builds export definitions that register palette categories for a composable part, each under one
 * contract and with its display data carried as metadata. Each of the five methods creates a
 * one-slot array and fills a new 16-entry metadata dictionary. It then passes the part definition,
 * the contract name, that dictionary and a method-specific integer to
 * CachingStub0.CreateExportDefinition. The methods share no state and need no call order, since
 * every call builds fresh objects. The parent values tie the categories together: the first three
 * share one parent, and ahc names the item that ahb declares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

static internal partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns one export whose category is identified by ExpandedItemName. The other four methods
	/// repeat this layout entry for entry, so a change to the shape of the metadata must be made in
	/// all five.
	/// </summary>
	static internal IEnumerable<ExportDefinition> agy(ComposablePartDefinition partDefinition)
	{
		// The array has exactly one slot, which is filled just before the return, so anyone
		// enumerating the result gets a single definition.
		ExportDefinition[] definitions = new ExportDefinition[1];
		// The capacity of 16 equals the number of Add calls below, from ExpandedItemName through
		// ExportTypeIdentity, so the dictionary never has to grow. Dictionary.Add throws
		// ArgumentException on a repeated key, so every key here must stay unique.
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}Windows");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[] { null });
		// This top-level Weight is a separate entry holding 0 in a one-element array. It is not
		// the weight of 0.51 that appears in SerializedValues below.
		metadata.Add("Weight", new double[] { 0 });
		metadata.Add("SmallIconPath", new string[] { null });
		metadata.Add("BackgroundImagePath", new string[] { null });
		metadata.Add("TooltipResourceKey", new string[] { null });
		metadata.Add("ShortNameResourceKey", new string[] { null });
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[] { null });
		metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
		// Keys, Types and SerializedValues are parallel five-element lists that line up by
		// position. For example, the fifth key, Weight, pairs with typeof(double) and the text
		// "0.51". The third key, ParentCategories, pairs with typeof(string[]) but has a single
		// string as its serialized value. Adding, removing or reordering a key needs the same
		// change in both other lists.
		metadata.Add("Keys", new IEnumerable<string>[]
		{
			new string[]
			{
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
			}
		});
		metadata.Add("Types", new IEnumerable<Type>[]
		{
			new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
		});
		// Every value here is stored as text, including the weight. The entry at the same position
		// in Types records the type that each value is declared as.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiWindowsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Windows",
				"{http://www.ni.com/SystemDesigner/Pxi}PXIControllers",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WindowsPaletteCategory_40x40.xml",
				"0.51"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The arguments to d alternate between a name and its value: ContractName, Metadata and
		// Accessors. ContractName repeats the ExportTypeIdentity string from the line above.
		// Accessors is one of a run of integers that rises by one per method, from 33555964 here
		// to 33555968 in ahc.
		definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555964));
		return definitions;
	}

	/// <summary>
	/// Same layout as agy. Only ExpandedItemName, the category type, the display resource key, the
	/// icon path, the serialized weight and the Accessors integer differ. The parent value is the
	/// same as agy's.
	/// </summary>
	static internal IEnumerable<ExportDefinition> agz(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RealTime");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[] { null });
		metadata.Add("Weight", new double[] { 0 });
		metadata.Add("SmallIconPath", new string[] { null });
		metadata.Add("BackgroundImagePath", new string[] { null });
		metadata.Add("TooltipResourceKey", new string[] { null });
		metadata.Add("ShortNameResourceKey", new string[] { null });
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[] { null });
		metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
		metadata.Add("Keys", new IEnumerable<string>[]
		{
			new string[]
			{
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
			}
		});
		metadata.Add("Types", new IEnumerable<Type>[]
		{
			new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
		});
		// The weight of "0.52" falls between agy's "0.51" and aha's "0.53". Those three methods
		// carry the same parent value.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiRealTimePaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Real_Time",
				"{http://www.ni.com/SystemDesigner/Pxi}PXIControllers",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RealTimePaletteCategory_40x40.xml",
				"0.52"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors here is 33555965, one more than in agy.
		definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555965));
		return definitions;
	}

	/// <summary>
	/// Third export in the group that shares a parent with agy and agz. The pattern is the same,
	/// with its own category type, resource key and icon.
	/// </summary>
	static internal IEnumerable<ExportDefinition> aha(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RemoteControllers");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[] { null });
		metadata.Add("Weight", new double[] { 0 });
		metadata.Add("SmallIconPath", new string[] { null });
		metadata.Add("BackgroundImagePath", new string[] { null });
		metadata.Add("TooltipResourceKey", new string[] { null });
		metadata.Add("ShortNameResourceKey", new string[] { null });
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[] { null });
		metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
		metadata.Add("Keys", new IEnumerable<string>[]
		{
			new string[]
			{
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
			}
		});
		metadata.Add("Types", new IEnumerable<Type>[]
		{
			new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
		});
		// The weight of "0.53" is the highest of the three siblings that share this parent value.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiRemoteControllersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Remote_Control",
				"{http://www.ni.com/SystemDesigner/Pxi}PXIControllers",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml",
				"0.53"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors here is 33555966, continuing the run from agz.
		definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555966));
		return definitions;
	}

	/// <summary>
	/// Follows the same pattern, but its serialized parent differs from the first three methods.
	/// Its ExpandedItemName is the value that ahc uses as its parent.
	/// </summary>
	static internal IEnumerable<ExportDefinition> ahb(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}PXIModules");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[] { null });
		metadata.Add("Weight", new double[] { 0 });
		metadata.Add("SmallIconPath", new string[] { null });
		metadata.Add("BackgroundImagePath", new string[] { null });
		metadata.Add("TooltipResourceKey", new string[] { null });
		metadata.Add("ShortNameResourceKey", new string[] { null });
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[] { null });
		metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
		metadata.Add("Keys", new IEnumerable<string>[]
		{
			new string[]
			{
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
			}
		});
		metadata.Add("Types", new IEnumerable<Type>[]
		{
			new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
		});
		// The weight of "0.8" belongs to a category with a different parent, so it does not sit in
		// the same sequence as 0.51 to 0.53.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PXIModulesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Pxi_Modules",
				"{http://www.ni.com/SystemDesigner/Pxi}PXI",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIModulesPaletteCategory_40x40.xml",
				"0.8"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors here is 33555967.
		definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555967));
		return definitions;
	}

	/// <summary>
	/// Last export in the sequence. Its serialized parent equals ahb's ExpandedItemName, so the
	/// category points at the one that ahb exports.
	/// </summary>
	static internal IEnumerable<ExportDefinition> ahc(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[] { null });
		metadata.Add("Weight", new double[] { 0 });
		metadata.Add("SmallIconPath", new string[] { null });
		metadata.Add("BackgroundImagePath", new string[] { null });
		metadata.Add("TooltipResourceKey", new string[] { null });
		metadata.Add("ShortNameResourceKey", new string[] { null });
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[] { null });
		metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
		metadata.Add("Keys", new IEnumerable<string>[]
		{
			new string[]
			{
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
				"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
			}
		});
		metadata.Add("Types", new IEnumerable<Type>[]
		{
			new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
		});
		// The weight of "0.81" is just above ahb's "0.8". The serialized parent, in the third
		// position, refers back to ahb's item.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiDataAcquisitionAndControlPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Data_Acquisition_and_Control",
				"{http://www.ni.com/SystemDesigner/Pxi}PXIModules",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DataAcquisitionAndControlPaletteCategory_40x40.xml",
				"0.81"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors here is 33555968, the top of the run that starts at 33555964 in agy.
		definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555968));
		// As in the other four methods, the single-slot array is returned.
		return definitions;
	}
}
