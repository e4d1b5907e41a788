/*
 * Builds MEF export definitions for five palette categories: frequency counters, oscilloscopes,
 * power supplies and loads, source measurement units, and switches. Each method takes a part
 * definition and returns a one-element array describing a single export under the palette-category
 * contract. The export's metadata dictionary is filled the same way in every method, and only the
 * item name, the serialized display values and the Accessors number differ. Keys, Types and
 * SerializedValues are parallel sequences: entry i of each describes the same property, so they
 * must be edited together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns the frequency-counters category export; the other four methods repeat this layout,
	/// so a change to the metadata shape here usually has to be made in all five.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetFrequencyCountersCategoryExports(ComposablePartDefinition partDefinition)
	{
		// The array length matches the single export this part contributes; a second export would
		// need both a larger array and a second CreateExportDefinition call.
		ExportDefinition[] exports = new ExportDefinition[1];
		// The capacity of 16 equals the exact number of Add calls below, so the dictionary is
		// never resized; adding an entry simply makes it grow past that capacity.
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		// The item name is a namespace in braces followed by a local name, the same form used for
		// the ParentCategories value further down.
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}FrequencyCounters");
		// Stored as an explicit null rather than left out, so a lookup of this key finds an entry
		// instead of failing.
		metadata.Add("ErrorMessage", null);
		// A one-element array whose only element is null; the per-property entries below use the
		// same one-slot shape, with string slots null and the Weight slot 0.0.
		metadata.Add("PaletteIconPath", new string[1]);
		// This slot holds 0.0, the default for a new double array, while the weight of 0.835 for
		// this category is carried as text in SerializedValues.
		metadata.Add("Weight", new double[1]);
		metadata.Add("SmallIconPath", new string[1]);
		metadata.Add("BackgroundImagePath", new string[1]);
		metadata.Add("TooltipResourceKey", new string[1]);
		metadata.Add("ShortNameResourceKey", new string[1]);
		// One inner sequence, and it is empty, so no synonyms are recorded for this category.
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[1]);
		metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
		// One key list with five names; each name lines up by position with a type in Types and a
		// value in SerializedValues, so removing or reordering one name shifts every later
		// pairing.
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
		// Five types matching the five keys in order: AssemblyType and DisplayName are strings,
		// ParentCategories is a string array, PaletteIconPath is a string and Weight is a double.
		metadata.Add("Types", new IEnumerable<Type>[]
		{
			new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
		});
		// All five values are stored as strings regardless of the type listed at the same
		// position. For example, index 4 pairs the Weight key with typeof(double) and the text
		// "0.835", and index 2 pairs a string[] type with a single category name.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiFrequencyCountersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Frequency_Counters",
				"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FrequencyCountersPaletteCategory_40x40.xml",
				"0.835"
			}
		});
		// Holds one empty message, one slot for the single metadata set above.
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		// The identity string is identical to the contract name passed on the next statement;
		// keeping the two equal is how every method here is written.
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The arguments to d alternate a name and its value: ContractName, Metadata and Accessors.
		// Each method passes a different Accessors integer, and the five values rise by one in
		// file order.
		exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555989));
		// The array is returned directly as the IEnumerable, so a caller that casts it back can
		// change the element.
		return exports;
	}

	/// <summary>
	/// Same layout as the frequency-counters method, differing only in item name, serialized values
	/// and Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetOscilloscopesCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] exports = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}Oscilloscopes");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[1]);
		metadata.Add("Weight", new double[1]);
		metadata.Add("SmallIconPath", new string[1]);
		metadata.Add("BackgroundImagePath", new string[1]);
		metadata.Add("TooltipResourceKey", new string[1]);
		metadata.Add("ShortNameResourceKey", new string[1]);
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[1]);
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
		// Display name key SDPalette_Oscilloscopes and weight 0.836, one thousandth above the
		// frequency-counters category. Both share the same parent category.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiOscilloscopesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Oscilloscopes",
				"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/OscilloscopesPaletteCategory_40x40.xml",
				"0.836"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors is one greater than in the previous method.
		exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555990));
		return exports;
	}

	/// <summary>
	/// Same layout again, with the item name PowerSuppliesAndLoads.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetPowerSuppliesAndLoadsCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] exports = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}PowerSuppliesAndLoads");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[1]);
		metadata.Add("Weight", new double[1]);
		metadata.Add("SmallIconPath", new string[1]);
		metadata.Add("BackgroundImagePath", new string[1]);
		metadata.Add("TooltipResourceKey", new string[1]);
		metadata.Add("ShortNameResourceKey", new string[1]);
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[1]);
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
		// Weight 0.837 continues the sequence, and the parent category is the same as for the
		// previous two categories.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiPowerSuppliesAndLoadsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Power_Supplies_and_Loads",
				"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSuppliesAndLoadsPaletteCategory_40x40.xml",
				"0.837"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors again one greater than the preceding method's value.
		exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555991));
		return exports;
	}

	/// <summary>
	/// Same layout, with the item name SourceMeasurementUnits.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetSourceMeasurementUnitsCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] exports = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}SourceMeasurementUnits");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[1]);
		metadata.Add("Weight", new double[1]);
		metadata.Add("SmallIconPath", new string[1]);
		metadata.Add("BackgroundImagePath", new string[1]);
		metadata.Add("TooltipResourceKey", new string[1]);
		metadata.Add("ShortNameResourceKey", new string[1]);
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[1]);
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
		// Weight 0.838. The display name key uses underscores between words, as the other
		// categories do.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Source_Measurement_Units",
				"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SourceMeasurementUnitsPaletteCategory_40x40.xml",
				"0.838"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors continues the consecutive sequence.
		exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555992));
		return exports;
	}

	/// <summary>
	/// Last of the five categories, with the same metadata shape and its own item name, Switches.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetSwitchesCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] exports = new ExportDefinition[1];
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}Switches");
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[1]);
		metadata.Add("Weight", new double[1]);
		metadata.Add("SmallIconPath", new string[1]);
		metadata.Add("BackgroundImagePath", new string[1]);
		metadata.Add("TooltipResourceKey", new string[1]);
		metadata.Add("ShortNameResourceKey", new string[1]);
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[1]);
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
		// Weight 0.839 is the highest of the five values, which run from 0.835 to 0.839 in file
		// order. All five categories name the same parent category.
		metadata.Add("SerializedValues", new IEnumerable<string>[]
		{
			new string[]
			{
				"NationalInstruments.SystemDiagram.Design.PxiSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
				"SDPalette_Switches",
				"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
				"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SwitchesPaletteCategory_40x40.xml",
				"0.839"
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Accessors is the last value of the consecutive sequence begun in the first method.
		exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555993));
		// As in the other methods, exactly one export definition is returned for the given part
		// definition.
		return exports;
	}
}
