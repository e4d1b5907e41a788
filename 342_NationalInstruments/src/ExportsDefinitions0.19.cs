/*
 * Builds MEF export definitions for five palette categories, one per method, each returning a
 * one-element array. Each method fills a fresh 16-entry metadata dictionary and passes it, along
 * with the contract name, to StandardDictionaryGeneratorStub.d. That result and the incoming part
 * definition then go to CachingStub0.CreateExportDefinition. The methods share no state and read
 * nothing but their argument, so they can be called in any order. Four categories are linked
 * through their serialized parent entries: aiw names aiv's expanded item name as its parent, and
 * aix and aiy both name aiw's.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Returns one palette-category export whose metadata names a parent category. partDefinition
	/// is not inspected here; it is passed unchanged to CachingStub0.CreateExportDefinition.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aiu(ComposablePartDefinition partDefinition) {
		// The size of 1 matches the single write at index 0. Because target and exports refer to
		// the same array, the write through target is what the caller receives.
		ExportDefinition[] exports = new ExportDefinition[1];
		var target = exports;
		int index = 0;
		var part = partDefinition;
		string contractNameKey = "ContractName";
		// The same string is stored again under ExportTypeIdentity, so the contract name and that
		// metadata entry are equal in this method.
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		// Capacity 16 equals the number of Add calls below, so the dictionary fills without
		// resizing. Add throws ArgumentException on a repeated key, so each key may appear only
		// once.
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		{
			// This braced namespace-plus-local-name form is the same form that other methods in
			// this file place in their serialized ParentCategories slot to point at a parent.
			metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}RemoteControl");
			metadata.Add("ErrorMessage", (object)null);
			// The direct entries from ParentCategory through ParentCategories each wrap null, 0.0
			// or an empty sequence in a one-element array. The values that differ per category
			// appear only in the Keys, Types and SerializedValues arrays.
			metadata.Add("ParentCategory", new Type[1] { null });
			metadata.Add("PaletteIconPath", new string[1] { null });
			metadata.Add("Weight", new double[1] { 0.0d });
			metadata.Add("SmallIconPath", new string[1] { null });
			metadata.Add("BackgroundImagePath", new string[1] { null });
			metadata.Add("TooltipResourceKey", new string[1] { null });
			metadata.Add("ShortNameResourceKey", new string[1] { null });
			metadata.Add("SynonymResourceKeys", new IEnumerable<string>[1] { new string[0] });
			metadata.Add("ParentCategories", new IEnumerable<Type>[1] { new Type[0] });
			// Keys, Types and SerializedValues are parallel: entry i of each describes the same
			// property, so all three must keep the same length and order. Here each has five
			// entries.
			metadata.Add("Keys", new IEnumerable<string>[1] {
				new string[5] {
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}
			});
			// Index 2 declares typeof(string[]) for ParentCategories, yet the matching serialized
			// value is a single qualified name string.
			metadata.Add("Types", new IEnumerable<Type>[1] {
				new Type[5] {
					typeof(string),
					typeof(string),
					typeof(string[]),
					typeof(string),
					typeof(double)}
			});
			// Every value is stored as text whatever Types declares. Index 0 is an
			// assembly-qualified type name for AssemblyType, index 1 is a resource key for
			// DisplayName, and "0.89" at index 4 pairs with typeof(double).
			metadata.Add("SerializedValues", new IEnumerable<string>[1] {
				new string[5] {
					"NationalInstruments.SystemDiagram.Design.PxiRemoteControlPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
					"SDPalette_Remote_Control",
					"{http://www.ni.com/SystemDesigner/Pxi}PXIModules",
					"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml",
					"0.89"}
			});
			metadata.Add("MetadataErrorMessages", new string[1] { "" });
			metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
			// The arguments to StandardDictionaryGeneratorStub.d alternate keys and values:
			// ContractName, Metadata, and then "Accessors" with 33555926. That integer rises by
			// one in each later method.
			target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555926));
			// The array is returned as IEnumerable<ExportDefinition>, so callers always see
			// exactly one element.
			return exports;
		}
	}
	
	/// <summary>
	/// Same shape as aiu, but this category has no parent. ParentCategories is missing from Keys,
	/// so the parallel arrays hold four entries instead of five.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aiv(ComposablePartDefinition partDefinition) {
		ExportDefinition[] exports = new ExportDefinition[1];
		var target = exports;
		int index = 0;
		var part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		{
			// aiw cites this expanded name as its parent, so editing it here breaks that link
			// unless aiw's serialized value changes to match.
			metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/CSeries}CSeries");
			metadata.Add("ErrorMessage", (object)null);
			metadata.Add("ParentCategory", new Type[1] { null });
			metadata.Add("PaletteIconPath", new string[1] { null });
			metadata.Add("Weight", new double[1] { 0.0d });
			metadata.Add("SmallIconPath", new string[1] { null });
			metadata.Add("BackgroundImagePath", new string[1] { null });
			metadata.Add("TooltipResourceKey", new string[1] { null });
			metadata.Add("ShortNameResourceKey", new string[1] { null });
			metadata.Add("SynonymResourceKeys", new IEnumerable<string>[1] { new string[0] });
			metadata.Add("ParentCategories", new IEnumerable<Type>[1] { new Type[0] });
			// Dropping ParentCategories moves PaletteIconPath to index 2 and Weight to index 3.
			// Types and SerializedValues drop the same slot so the three arrays stay aligned.
			metadata.Add("Keys", new IEnumerable<string>[1] {
				new string[4] {
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}
			});
			metadata.Add("Types", new IEnumerable<Type>[1] {
				new Type[4] {
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(double)}
			});
			// The weight "0.5" at index 3 pairs with typeof(double) at index 3 of Types.
			metadata.Add("SerializedValues", new IEnumerable<string>[1] {
				new string[4] {
					"NationalInstruments.SystemDiagram.Design.CSeriesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
					"SDPalette_C_Series",
					"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesPaletteCategory_40x40.xml",
					"0.5"}
			});
			metadata.Add("MetadataErrorMessages", new string[1] { "" });
			metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
			// Passes 33555927, one more than aiu's integer.
			target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555927));
			return exports;
		}
	}
	
	/// <summary>
	/// Builds the export for a category one level below aiv's. Its serialized parent at index 2 is
	/// exactly the ExpandedItemName that aiv assigns.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aiw(ComposablePartDefinition partDefinition) {
		ExportDefinition[] exports = new ExportDefinition[1];
		var target = exports;
		int index = 0;
		var part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		{
			// aix and aiy both name this value as their parent.
			metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/CSeries}CSeriesChassis");
			metadata.Add("ErrorMessage", (object)null);
			metadata.Add("ParentCategory", new Type[1] { null });
			metadata.Add("PaletteIconPath", new string[1] { null });
			metadata.Add("Weight", new double[1] { 0.0d });
			metadata.Add("SmallIconPath", new string[1] { null });
			metadata.Add("BackgroundImagePath", new string[1] { null });
			metadata.Add("TooltipResourceKey", new string[1] { null });
			metadata.Add("ShortNameResourceKey", new string[1] { null });
			metadata.Add("SynonymResourceKeys", new IEnumerable<string>[1] { new string[0] });
			metadata.Add("ParentCategories", new IEnumerable<Type>[1] { new Type[0] });
			// Five keys are used, as in aiu, because this category carries a ParentCategories
			// entry.
			metadata.Add("Keys", new IEnumerable<string>[1] {
				new string[5] {
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}
			});
			metadata.Add("Types", new IEnumerable<Type>[1] {
				new Type[5] {
					typeof(string),
					typeof(string),
					typeof(string[]),
					typeof(string),
					typeof(double)}
			});
			// Trace: Keys[2] is ParentCategories, Types[2] is typeof(string[]), and
			// SerializedValues[2] is aiv's expanded name. The weight "0.51" sits at index 4.
			metadata.Add("SerializedValues", new IEnumerable<string>[1] {
				new string[5] {
					"NationalInstruments.SystemDiagram.Design.CSeriesChassisPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
					"SDPalette_C_Series_Chassis",
					"{http://www.ni.com/SystemDesigner/CSeries}CSeries",
					"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesChassisPaletteCategory_40x40.xml",
					"0.51"}
			});
			metadata.Add("MetadataErrorMessages", new string[1] { "" });
			metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
			// Passes 33555928, continuing the sequence.
			target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555928));
			return exports;
		}
	}
	
	/// <summary>
	/// Names aiw's ExpandedItemName as its parent at SerializedValues index 2, making this category
	/// a sibling of aiy's. Its weight is "0.511".
	/// </summary>
	internal static IEnumerable<ExportDefinition> aix(ComposablePartDefinition partDefinition) {
		ExportDefinition[] exports = new ExportDefinition[1];
		var target = exports;
		int index = 0;
		var part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		{
			metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/CSeries}CompactDAQChassis");
			metadata.Add("ErrorMessage", (object)null);
			metadata.Add("ParentCategory", new Type[1] { null });
			metadata.Add("PaletteIconPath", new string[1] { null });
			metadata.Add("Weight", new double[1] { 0.0d });
			metadata.Add("SmallIconPath", new string[1] { null });
			metadata.Add("BackgroundImagePath", new string[1] { null });
			metadata.Add("TooltipResourceKey", new string[1] { null });
			metadata.Add("ShortNameResourceKey", new string[1] { null });
			metadata.Add("SynonymResourceKeys", new IEnumerable<string>[1] { new string[0] });
			metadata.Add("ParentCategories", new IEnumerable<Type>[1] { new Type[0] });
			// The key list and the Types list below match aiw's entry for entry; only the
			// serialized values differ.
			metadata.Add("Keys", new IEnumerable<string>[1] {
				new string[5] {
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}
			});
			metadata.Add("Types", new IEnumerable<Type>[1] {
				new Type[5] {
					typeof(string),
					typeof(string),
					typeof(string[]),
					typeof(string),
					typeof(double)}
			});
			// Index 2 repeats the parent name set in aiw's ExpandedItemName, and index 4 holds
			// "0.511" as text for a double.
			metadata.Add("SerializedValues", new IEnumerable<string>[1] {
				new string[5] {
					"NationalInstruments.SystemDiagram.Design.CompactDAQChassisPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
					"SDPalette_CompactDaq_Chassis",
					"{http://www.ni.com/SystemDesigner/CSeries}CSeriesChassis",
					"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactDAQChassisPaletteCategory_40x40.xml",
					"0.511"}
			});
			metadata.Add("MetadataErrorMessages", new string[1] { "" });
			metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
			// Passes 33555929.
			target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555929));
			return exports;
		}
	}
	
	/// <summary>
	/// Shares aix's parent, with the weight "0.513" at index 4. Apart from the expanded name, type
	/// name, resource key, icon path, weight and integer, its metadata matches aix entry for entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aiy(ComposablePartDefinition partDefinition) {
		ExportDefinition[] exports = new ExportDefinition[1];
		var target = exports;
		int index = 0;
		var part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		{
			metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/CSeries}CompactRIOChassis");
			metadata.Add("ErrorMessage", (object)null);
			metadata.Add("ParentCategory", new Type[1] { null });
			metadata.Add("PaletteIconPath", new string[1] { null });
			metadata.Add("Weight", new double[1] { 0.0d });
			metadata.Add("SmallIconPath", new string[1] { null });
			metadata.Add("BackgroundImagePath", new string[1] { null });
			metadata.Add("TooltipResourceKey", new string[1] { null });
			metadata.Add("ShortNameResourceKey", new string[1] { null });
			metadata.Add("SynonymResourceKeys", new IEnumerable<string>[1] { new string[0] });
			metadata.Add("ParentCategories", new IEnumerable<Type>[1] { new Type[0] });
			metadata.Add("Keys", new IEnumerable<string>[1] {
				new string[5] {
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
					"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}
			});
			metadata.Add("Types", new IEnumerable<Type>[1] {
				new Type[5] {
					typeof(string),
					typeof(string),
					typeof(string[]),
					typeof(string),
					typeof(double)}
			});
			// The parent at index 2 is the same string aix uses, which places both categories
			// directly under aiw's.
			metadata.Add("SerializedValues", new IEnumerable<string>[1] {
				new string[5] {
					"NationalInstruments.SystemDiagram.Design.CompactRIOChassisPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
					"SDPalette_CompactRio_Chassis",
					"{http://www.ni.com/SystemDesigner/CSeries}CSeriesChassis",
					"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactRIOChassisPaletteCategory_40x40.xml",
					"0.513"}
			});
			metadata.Add("MetadataErrorMessages", new string[1] { "" });
			metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
			// Passes 33555930, the last of the five consecutive integers in this file.
			target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555930));
			// As in the other methods, the array filled through target at index 0 is returned.
			return exports;
		}
	}
}
