/*
 * Each of the five static methods builds the MEF export definition for one palette category under
 * the IPaletteCategoryExport contract and returns it as a one-element sequence. A method fills a
 * fresh sixteen-entry metadata dictionary, passes it with the contract name and an integer under
 * "Accessors" to StandardDictionaryGeneratorStub.d, and hands the result, cast to
 * IDictionary<string, object>, to CachingStub0.CreateExportDefinition together with the caller's
 * part definition. No state is shared between calls or methods, so they may run in any order and
 * every call allocates new arrays. The category's own data sits in three parallel lists, Keys,
 * Types and SerializedValues, which are matched by index. The AnalogIO category built by the first
 * method is the parent named by the other four.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments;

#pragma warning disable 1591

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Builds the AnalogIO category export, whose serialized parent is DataAcquisitionAndControl
	/// and whose weight text is "0.813".
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
		// These three constants are the same in every method, and each key name is passed to d
		// just ahead of its value, so the contract name and the metadata travel under these exact
		// key strings.
		const string contractNameKey = @"ContractName";
		const string contractName = @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		const string metadataKey = @"Metadata";
		// A capacity of 16 matches the sixteen Add calls below exactly, so one more entry would
		// make the dictionary grow. Dictionary.Add throws ArgumentException on a repeated key, so
		// each key may appear only once.
		var metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
		// The other four methods use this exact namespaced string as their ParentCategories
		// serialized value, so renaming it here without changing theirs would detach them from
		// this category.
		metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}AnalogIO");
		metadata.Add("ErrorMessage", (object)null);
		// Each array-valued entry from here through ShortNameResourceKey holds exactly one
		// element, a null or a zero, while the real type name, display name, icon path and weight
		// for the category appear only in SerializedValues below.
		metadata.Add("ParentCategory", (object)new global::System.Type[] { null });
		metadata.Add("PaletteIconPath", (object)new string[] { null });
		metadata.Add("Weight", (object)new double[] { 0 });
		metadata.Add("SmallIconPath", (object)new string[] { null });
		metadata.Add("BackgroundImagePath", (object)new string[] { null });
		metadata.Add("TooltipResourceKey", (object)new string[] { null });
		metadata.Add("ShortNameResourceKey", (object)new string[] { null });
		// These two entries wrap an empty inner sequence in a one-element outer array, so the
		// outer count is one and the inner count is zero.
		metadata.Add("SynonymResourceKeys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] { } });
		metadata.Add("ParentCategories", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] { } });
		// Keys[0] names five metadata values, and position i here lines up with position i in
		// Types[0] and SerializedValues[0], so adding, removing or reordering an item in one list
		// requires the same change in the other two. For example, position 4 pairs the Weight key
		// with typeof(double) and the text "0.813".
		metadata.Add("Keys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"} });
		// Types gives the declared type of each serialized value. Position 2 declares string[]
		// although its serialized value below is one namespaced string, and position 4 declares
		// double for a value written as text.
		metadata.Add("Types", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] {
			typeof(string),
			typeof(string),
			typeof(string[]),
			typeof(string),
			typeof(double)} });
		// Every value is stored as a string: position 0 is an assembly-qualified type name, 1 the
		// display name key, 2 the parent category, 3 a pack URI for the 40x40 icon, and 4 the
		// weight.
		metadata.Add("SerializedValues", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			@"NationalInstruments.SystemDiagram.Design.PxiAnalogIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
			@"SDPalette_Analog_I_O",
			@"{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl",
			@"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml",
			@"0.813"} });
		metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
		// ExportTypeIdentity repeats the contract name string character for character, so a change
		// to one must be made to the other.
		metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The returned array always holds one element, so each call yields a single export. The
		// Accessors value 33555887 is passed through as a boxed int, and the five methods pass the
		// consecutive values 33555887 to 33555891 in source order.
		return new[] {
			CachingStub0.CreateExportDefinition(partDefinition, ((global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555887))) };
	}
	/// <summary>
	/// Builds the Current category export, a child of AnalogIO; apart from its names, icon, weight
	/// and Accessors value it matches the AnalogIO method entry for entry.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
		const string contractNameKey = @"ContractName";
		const string contractName = @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		const string metadataKey = @"Metadata";
		var metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
		// This name is unique to this method; only the AnalogIO name is reused elsewhere, as a
		// parent.
		metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}Current");
		metadata.Add("ErrorMessage", (object)null);
		metadata.Add("ParentCategory", (object)new global::System.Type[] { null });
		metadata.Add("PaletteIconPath", (object)new string[] { null });
		metadata.Add("Weight", (object)new double[] { 0 });
		metadata.Add("SmallIconPath", (object)new string[] { null });
		metadata.Add("BackgroundImagePath", (object)new string[] { null });
		metadata.Add("TooltipResourceKey", (object)new string[] { null });
		metadata.Add("ShortNameResourceKey", (object)new string[] { null });
		metadata.Add("SynonymResourceKeys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] { } });
		metadata.Add("ParentCategories", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] { } });
		metadata.Add("Keys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"} });
		metadata.Add("Types", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] {
			typeof(string),
			typeof(string),
			typeof(string[]),
			typeof(string),
			typeof(double)} });
		// Position 2 is the AnalogIO name from the first method, which makes this category its
		// child. The weight text "0.8131" is 0.0001 above the parent's "0.813", and the siblings
		// continue in steps of 0.0001: 0.8132, 0.8133 and 0.8134.
		metadata.Add("SerializedValues", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			@"NationalInstruments.SystemDiagram.Design.PxiCurrentPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
			@"SDPalette_Current",
			@"{http://www.ni.com/SystemDesigner/Pxi}AnalogIO",
			@"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml",
			@"0.8131"} });
		metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
		metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The Accessors value 33555888 is one more than the AnalogIO method's value and one less
		// than the next method's.
		return new[] {
			CachingStub0.CreateExportDefinition(partDefinition, ((global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555888))) };
	}
	/// <summary>
	/// Builds the PositionDisplacement category export, the second of the four AnalogIO children in
	/// source order.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
		const string contractNameKey = @"ContractName";
		const string contractName = @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		const string metadataKey = @"Metadata";
		// As in every method, the dictionary is created anew on each call, so changing the
		// returned metadata cannot affect a later call.
		var metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}PositionDisplacement");
		metadata.Add("ErrorMessage", (object)null);
		metadata.Add("ParentCategory", (object)new global::System.Type[] { null });
		metadata.Add("PaletteIconPath", (object)new string[] { null });
		metadata.Add("Weight", (object)new double[] { 0 });
		metadata.Add("SmallIconPath", (object)new string[] { null });
		metadata.Add("BackgroundImagePath", (object)new string[] { null });
		metadata.Add("TooltipResourceKey", (object)new string[] { null });
		metadata.Add("ShortNameResourceKey", (object)new string[] { null });
		metadata.Add("SynonymResourceKeys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] { } });
		metadata.Add("ParentCategories", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] { } });
		metadata.Add("Keys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"} });
		metadata.Add("Types", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] {
			typeof(string),
			typeof(string),
			typeof(string[]),
			typeof(string),
			typeof(double)} });
		// The display name key SDPalette_Position_Displacement, the parent AnalogIO and the weight
		// text "0.8132" are the values that tell this category apart from its siblings.
		metadata.Add("SerializedValues", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			@"NationalInstruments.SystemDiagram.Design.PxiPositionDisplacementPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
			@"SDPalette_Position_Displacement",
			@"{http://www.ni.com/SystemDesigner/Pxi}AnalogIO",
			@"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PositionDisplacementPaletteCategory_40x40.xml",
			@"0.8132"} });
		metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
		metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The Accessors value here is 33555889.
		return new[] {
			CachingStub0.CreateExportDefinition(partDefinition, ((global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555889))) };
	}
	/// <summary>
	/// Builds the SoundAndVibration category export, the third AnalogIO child in source order.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
		const string contractNameKey = @"ContractName";
		const string contractName = @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		const string metadataKey = @"Metadata";
		var metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}SoundAndVibration");
		metadata.Add("ErrorMessage", (object)null);
		metadata.Add("ParentCategory", (object)new global::System.Type[] { null });
		metadata.Add("PaletteIconPath", (object)new string[] { null });
		metadata.Add("Weight", (object)new double[] { 0 });
		metadata.Add("SmallIconPath", (object)new string[] { null });
		metadata.Add("BackgroundImagePath", (object)new string[] { null });
		metadata.Add("TooltipResourceKey", (object)new string[] { null });
		metadata.Add("ShortNameResourceKey", (object)new string[] { null });
		metadata.Add("SynonymResourceKeys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] { } });
		metadata.Add("ParentCategories", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] { } });
		// The key list is identical across all five methods, so the three parallel lists must stay
		// five items long in each one.
		metadata.Add("Keys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"} });
		metadata.Add("Types", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] {
			typeof(string),
			typeof(string),
			typeof(string[]),
			typeof(string),
			typeof(double)} });
		// The weight text "0.8133" becomes a double only through the typeof(double) at the same
		// position in Types, so a value that is not a valid decimal string would break at that
		// conversion and not here.
		metadata.Add("SerializedValues", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			@"NationalInstruments.SystemDiagram.Design.PxiSoundAndVibrationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
			@"SDPalette_Sound_and_Vibration",
			@"{http://www.ni.com/SystemDesigner/Pxi}AnalogIO",
			@"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml",
			@"0.8133"} });
		metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
		metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The Accessors value here is 33555890.
		return new[] {
			CachingStub0.CreateExportDefinition(partDefinition, ((global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555890))) };
	}
	/// <summary>
	/// Builds the StrainPressureAndForce category export, the last AnalogIO child in source order.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
		const string contractNameKey = @"ContractName";
		const string contractName = @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		const string metadataKey = @"Metadata";
		var metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
		// This ExpandedItemName and the type name at SerializedValues position 0 both use the
		// StrainPressureAndForce spelling, while the display name key below is spelled
		// differently.
		metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}StrainPressureAndForce");
		metadata.Add("ErrorMessage", (object)null);
		metadata.Add("ParentCategory", (object)new global::System.Type[] { null });
		metadata.Add("PaletteIconPath", (object)new string[] { null });
		metadata.Add("Weight", (object)new double[] { 0 });
		metadata.Add("SmallIconPath", (object)new string[] { null });
		metadata.Add("BackgroundImagePath", (object)new string[] { null });
		metadata.Add("TooltipResourceKey", (object)new string[] { null });
		metadata.Add("ShortNameResourceKey", (object)new string[] { null });
		metadata.Add("SynonymResourceKeys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] { } });
		metadata.Add("ParentCategories", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] { } });
		metadata.Add("Keys", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
			"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"} });
		metadata.Add("Types", (object)new global::System.Collections.Generic.IEnumerable<global::System.Type>[] { new global::System.Type[] {
			typeof(string),
			typeof(string),
			typeof(string[]),
			typeof(string),
			typeof(double)} });
		// The display name key is written with a double underscore exactly as it appears, and the
		// weight text "0.8134" is the highest of the four AnalogIO children.
		metadata.Add("SerializedValues", (object)new global::System.Collections.Generic.IEnumerable<string>[] { new string[] {
			@"NationalInstruments.SystemDiagram.Design.PxiStrainPressureAndForcePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
			@"SDPalette_Strain__Pressure_and_Force",
			@"{http://www.ni.com/SystemDesigner/Pxi}AnalogIO",
			@"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/StrainPressureAndForcePaletteCategory_40x40.xml",
			@"0.8134"} });
		metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
		metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The Accessors value 33555891 is the last and highest of the five consecutive values.
		return new[] {
			CachingStub0.CreateExportDefinition(partDefinition, ((global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555891))) };
	}
}
