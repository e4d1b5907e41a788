internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Builds the single export definition for one palette category part and returns it as a
	/// one-element array. A 16-entry metadata dictionary is filled in a fixed order, then the
	/// contract name, that dictionary and a boxed accessor number go as key/value pairs to
	/// StandardDictionaryGeneratorStub.d. Its result goes to CachingStub0.CreateExportDefinition
	/// together with partDefinition. partDefinition is only forwarded, never read here, so any
	/// check on it happens in the callee. An exception from either call propagates, and no partial
	/// array is returned.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) { global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
	// exportsTarget refers to the same array as exports, so the store through it at the end fills
	// the array that the method returns.
	global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportsTarget = exports;
	int exportIndex = 0;
	// The part definition is held unchanged and passed as the first argument to
	// CreateExportDefinition.
	global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
	// The literal keys "ContractName" and "Metadata" are paired with their values only at the
	// final call, in the order key, value, key, value.
	string contractNameKey = "ContractName";
	string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
	string metadataKey = "Metadata";
	// The capacity of 16 matches the number of Add calls below exactly: ExpandedItemName,
	// ErrorMessage, the eleven per-field entries from PaletteIconPath through
	// MetadataErrorMessages, and ExportTypeIdentity come to 2 + 11 + ... wait, the per-field
	// entries from PaletteIconPath through MetadataErrorMessages number thirteen, so 2 + 13 + 1 =
	// 16 and the table never resizes. Dictionary.Add throws ArgumentException on a repeated key,
	// so every key may appear only once.
	global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
	// ExpandedItemName is stored as a bare string, not wrapped in an array like the per-field
	// entries that follow. It is one of the few values that distinguish this category from its
	// siblings.
	metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}Current");
	// The key is added with a null value, so a lookup finds the key present and gets null back,
	// rather than failing to find it.
	metadata.Add("ErrorMessage", (object)null);
	global::System.Collections.Generic.Dictionary<string, object> paletteIconPathMetadata = metadata;
	string paletteIconPathKey = "PaletteIconPath";
	// Each per-field entry from here on is an array of exactly one element. The single element is
	// the default for that field: null for strings and types, 0 for the weight, and an empty
	// sequence for list-valued fields.
	string[] paletteIconPathValues = new string[1];
	paletteIconPathValues[0] = null;
	paletteIconPathMetadata.Add(paletteIconPathKey, (object)paletteIconPathValues);
	global::System.Collections.Generic.Dictionary<string, object> weightMetadata = metadata;
	string weightKey = "Weight";
	// This Weight entry holds 0 as a double, while the serialized weight at index 4 further down
	// holds the text "0.2341". The two are separate entries, and nothing in this method keeps them
	// equal.
	double[] weightValues = new double[1];
	weightValues[0] = (double)0;
	weightMetadata.Add(weightKey, (object)weightValues);
	global::System.Collections.Generic.Dictionary<string, object> smallIconMetadata = metadata;
	string smallIconKey = "SmallIconPath";
	string[] smallIconValues = new string[1];
	smallIconValues[0] = null;
	smallIconMetadata.Add(smallIconKey, (object)smallIconValues);
	global::System.Collections.Generic.Dictionary<string, object> backgroundMetadata = metadata;
	string backgroundKey = "BackgroundImagePath";
	string[] backgroundValues = new string[1];
	backgroundValues[0] = null;
	backgroundMetadata.Add(backgroundKey, (object)backgroundValues);
	global::System.Collections.Generic.Dictionary<string, object> tooltipMetadata = metadata;
	string tooltipKey = "TooltipResourceKey";
	string[] tooltipValues = new string[1];
	tooltipValues[0] = null;
	tooltipMetadata.Add(tooltipKey, (object)tooltipValues);
	global::System.Collections.Generic.Dictionary<string, object> shortNameMetadata = metadata;
	string shortNameKey = "ShortNameResourceKey";
	string[] shortNameValues = new string[1];
	shortNameValues[0] = null;
	shortNameMetadata.Add(shortNameKey, (object)shortNameValues);
	global::System.Collections.Generic.Dictionary<string, object> synonymMetadata = metadata;
	string synonymKey = "SynonymResourceKeys";
	global::System.Collections.Generic.IEnumerable<string>[] synonymValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	// The synonym sequence is an empty string array, not null. A reader that enumerates it gets
	// zero items and needs no null check.
	synonymValues[0] = new string[0];
	synonymMetadata.Add(synonymKey, (object)synonymValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoryMetadata = metadata;
	string parentCategoryKey = "ParentCategory";
	global::System.Type[] parentCategoryValues = new global::System.Type[1];
	// ParentCategory holds a single null Type, whereas ParentCategories below holds an empty Type
	// array. The singular and plural forms use different empty defaults.
	parentCategoryValues[0] = null;
	parentCategoryMetadata.Add(parentCategoryKey, (object)parentCategoryValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoriesMetadata = metadata;
	string parentCategoriesKey = "ParentCategories";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	// An empty Type array is the default parent list. The actual parent for this category appears
	// only in the serialized text at index 2.
	parentCategoriesValues[0] = new global::System.Type[0];
	parentCategoriesMetadata.Add(parentCategoriesKey, (object)parentCategoriesValues);
	global::System.Collections.Generic.Dictionary<string, object> keysMetadata = metadata;
	string keysKey = "Keys";
	global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] keysTarget = keysValues;
	int keysIndex = 0;
	// Keys, Types and SerializedValues form three parallel five-element arrays, where position i
	// in each describes the same field. For example, position 4 is the Weight key, typeof(double)
	// and "0.2341". Reordering or adding a field means changing all three arrays at the same
	// index, or the names, types and texts no longer line up.
	string[] keyNames = new string[5];
	keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
	keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
	keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
	keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
	keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
	// keysIndex is 0 and keysTarget refers to keysValues, so the five names become the only
	// element of the Keys entry.
	keysTarget[keysIndex] = keyNames;
	keysMetadata.Add(keysKey, (object)keysValues);
	global::System.Collections.Generic.Dictionary<string, object> typesMetadata = metadata;
	string typesKey = "Types";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesTarget = typesValues;
	int typesIndex = 0;
	global::System.Type[] typeList = new global::System.Type[5];
	typeList[0] = typeof(string);
	typeList[1] = typeof(string);
	// Position 2, ParentCategories, is declared as string[]. Its serialized text at index 2 below
	// is a single braces-qualified name, so the declared type and the stored text differ in shape.
	typeList[2] = typeof(string[]);
	typeList[3] = typeof(string);
	// Position 4 is typed double, matching the numeric Weight field. Its serialized text is still
	// a string.
	typeList[4] = typeof(double);
	typesTarget[typesIndex] = typeList;
	typesMetadata.Add(typesKey, (object)typesValues);
	global::System.Collections.Generic.Dictionary<string, object> serializedMetadata = metadata;
	string serializedKey = "SerializedValues";
	global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] serializedTarget = serializedValues;
	int serializedIndex = 0;
	// The serialized texts are given in the same order as keyNames and typeList: type name,
	// display resource key, parent category name, icon resource path, weight.
	string[] serializedStrings = new string[5];
	// This is an assembly-qualified type name string. The type, assembly and other parts are
	// separated by commas.
	serializedStrings[0] = "NationalInstruments.SystemDiagram.Design.DesktopCurrentPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
	serializedStrings[1] = "SDPalette_Current";
	serializedStrings[2] = "{http://www.ni.com/SystemDesigner/Desktop}AnalogIO";
	// The icon resource path follows the same pattern in every sibling method. Only the file name
	// part changes per category.
	serializedStrings[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml";
	// Weights run 0.2341, 0.2342, 0.2343, 0.2344 and 0.2345 across the five methods in this class,
	// so any ordering by weight places these categories in the same order as the methods.
	serializedStrings[4] = "0.2341";
	serializedTarget[serializedIndex] = serializedStrings;
	serializedMetadata.Add(serializedKey, (object)serializedValues);
	global::System.Collections.Generic.Dictionary<string, object> errorsMetadata = metadata;
	string errorsKey = "MetadataErrorMessages";
	string[] errorMessages = new string[1];
	// A single entry is stored in this one-element array, in the same one-element shape as the
	// other per-field values.
	errorMessages[0] = "";
	errorsMetadata.Add(errorsKey, (object)errorMessages);
	// ExportTypeIdentity repeats the contract name string used at the start. This is the sixteenth
	// and last Add, which fills the preset capacity.
	metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
	// Three key/value pairs go to d: ContractName with the contract string, Metadata with the
	// dictionary, and Accessors with a boxed int. Whatever CreateExportDefinition returns is
	// stored at index 0, the only slot of the result.
	exportsTarget[exportIndex] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555924));
	// The returned array always has length one. If CreateExportDefinition returns null, the caller
	// receives a one-element array holding null.
	return exports; }
	/// <summary>
	/// Builds the same single-export, 16-entry structure as afk, in the same order. The values that
	/// differ are the ExpandedItemName, the serialized type name, display key, icon path and weight
	/// "0.2342", and an Accessors number one higher than afk's. The serialized parent category is
	/// the same name used by afk.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) { global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
	global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportsTarget = exports;
	int exportIndex = 0;
	global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
	string contractNameKey = "ContractName";
	string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
	string metadataKey = "Metadata";
	// Same capacity of 16 as in afk. Inserting or removing an Add here without adjusting the
	// capacity leaves the table either resized or oversized.
	global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
	// SoundAndVibration is the category-specific name. It pairs with the type name at
	// serializedStrings[0] below.
	metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}SoundAndVibration");
	metadata.Add("ErrorMessage", (object)null);
	global::System.Collections.Generic.Dictionary<string, object> paletteIconPathMetadata = metadata;
	string paletteIconPathKey = "PaletteIconPath";
	string[] paletteIconPathValues = new string[1];
	paletteIconPathValues[0] = null;
	paletteIconPathMetadata.Add(paletteIconPathKey, (object)paletteIconPathValues);
	global::System.Collections.Generic.Dictionary<string, object> weightMetadata = metadata;
	string weightKey = "Weight";
	double[] weightValues = new double[1];
	// The numeric Weight is again 0. The category's weight lives only in serializedStrings[4].
	weightValues[0] = (double)0;
	weightMetadata.Add(weightKey, (object)weightValues);
	global::System.Collections.Generic.Dictionary<string, object> smallIconMetadata = metadata;
	string smallIconKey = "SmallIconPath";
	string[] smallIconValues = new string[1];
	smallIconValues[0] = null;
	smallIconMetadata.Add(smallIconKey, (object)smallIconValues);
	global::System.Collections.Generic.Dictionary<string, object> backgroundMetadata = metadata;
	string backgroundKey = "BackgroundImagePath";
	string[] backgroundValues = new string[1];
	backgroundValues[0] = null;
	backgroundMetadata.Add(backgroundKey, (object)backgroundValues);
	global::System.Collections.Generic.Dictionary<string, object> tooltipMetadata = metadata;
	string tooltipKey = "TooltipResourceKey";
	string[] tooltipValues = new string[1];
	tooltipValues[0] = null;
	tooltipMetadata.Add(tooltipKey, (object)tooltipValues);
	global::System.Collections.Generic.Dictionary<string, object> shortNameMetadata = metadata;
	string shortNameKey = "ShortNameResourceKey";
	string[] shortNameValues = new string[1];
	shortNameValues[0] = null;
	shortNameMetadata.Add(shortNameKey, (object)shortNameValues);
	global::System.Collections.Generic.Dictionary<string, object> synonymMetadata = metadata;
	string synonymKey = "SynonymResourceKeys";
	global::System.Collections.Generic.IEnumerable<string>[] synonymValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	// As in afk, an empty string array rather than null marks no synonyms.
	synonymValues[0] = new string[0];
	synonymMetadata.Add(synonymKey, (object)synonymValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoryMetadata = metadata;
	string parentCategoryKey = "ParentCategory";
	global::System.Type[] parentCategoryValues = new global::System.Type[1];
	parentCategoryValues[0] = null;
	parentCategoryMetadata.Add(parentCategoryKey, (object)parentCategoryValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoriesMetadata = metadata;
	string parentCategoriesKey = "ParentCategories";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	parentCategoriesValues[0] = new global::System.Type[0];
	parentCategoriesMetadata.Add(parentCategoriesKey, (object)parentCategoriesValues);
	global::System.Collections.Generic.Dictionary<string, object> keysMetadata = metadata;
	string keysKey = "Keys";
	global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] keysTarget = keysValues;
	int keysIndex = 0;
	// These five key names are identical to afk's and in the same order. Only the serialized texts
	// differ between methods.
	string[] keyNames = new string[5];
	keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
	keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
	keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
	keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
	keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
	keysTarget[keysIndex] = keyNames;
	keysMetadata.Add(keysKey, (object)keysValues);
	global::System.Collections.Generic.Dictionary<string, object> typesMetadata = metadata;
	string typesKey = "Types";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesTarget = typesValues;
	int typesIndex = 0;
	// The type list is the same five entries as in afk: string, string, string[], string, double.
	global::System.Type[] typeList = new global::System.Type[5];
	typeList[0] = typeof(string);
	typeList[1] = typeof(string);
	typeList[2] = typeof(string[]);
	typeList[3] = typeof(string);
	typeList[4] = typeof(double);
	typesTarget[typesIndex] = typeList;
	typesMetadata.Add(typesKey, (object)typesValues);
	global::System.Collections.Generic.Dictionary<string, object> serializedMetadata = metadata;
	string serializedKey = "SerializedValues";
	global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] serializedTarget = serializedValues;
	int serializedIndex = 0;
	string[] serializedStrings = new string[5];
	// The type name differs from afk only in the category part. Its assembly part is the same.
	serializedStrings[0] = "NationalInstruments.SystemDiagram.Design.DesktopSoundAndVibrationPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
	// Display key for this category. The text is stored as given, with the same prefix as its
	// siblings.
	serializedStrings[1] = "SDPalette_Sound_and_Vibration";
	// The parent name is shared with the other four methods, so all five categories serialize the
	// same parent.
	serializedStrings[2] = "{http://www.ni.com/SystemDesigner/Desktop}AnalogIO";
	serializedStrings[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml";
	// 0.2342 places this category directly after afk's 0.2341 if weights are compared numerically.
	serializedStrings[4] = "0.2342";
	serializedTarget[serializedIndex] = serializedStrings;
	serializedMetadata.Add(serializedKey, (object)serializedValues);
	global::System.Collections.Generic.Dictionary<string, object> errorsMetadata = metadata;
	string errorsKey = "MetadataErrorMessages";
	string[] errorMessages = new string[1];
	errorMessages[0] = "";
	errorsMetadata.Add(errorsKey, (object)errorMessages);
	metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
	// The boxed Accessors value here is afk's value plus one. Each method in the class passes a
	// distinct value.
	exportsTarget[exportIndex] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555925));
	// As in afk, the result is a length-one array built fresh on each call, so callers do not
	// share arrays between calls.
	return exports; }
	/// <summary>
	/// Repeats the afk structure for the StrainPressureAndForce category. It changes only the
	/// ExpandedItemName, the four category-specific serialized texts, weight "0.2343" and an
	/// Accessors number one above afl's.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) { global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
	global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportsTarget = exports;
	int exportIndex = 0;
	global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
	string contractNameKey = "ContractName";
	string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
	string metadataKey = "Metadata";
	// Sixteen Adds follow, exactly as in afk and afl.
	global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
	// The expanded name has no separators, whereas the display key at serializedStrings[1] spells
	// out the words with underscores.
	metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}StrainPressureAndForce");
	metadata.Add("ErrorMessage", (object)null);
	global::System.Collections.Generic.Dictionary<string, object> paletteIconPathMetadata = metadata;
	string paletteIconPathKey = "PaletteIconPath";
	string[] paletteIconPathValues = new string[1];
	paletteIconPathValues[0] = null;
	paletteIconPathMetadata.Add(paletteIconPathKey, (object)paletteIconPathValues);
	global::System.Collections.Generic.Dictionary<string, object> weightMetadata = metadata;
	string weightKey = "Weight";
	double[] weightValues = new double[1];
	// The default weight is zero, the same as in the sibling methods.
	weightValues[0] = (double)0;
	weightMetadata.Add(weightKey, (object)weightValues);
	global::System.Collections.Generic.Dictionary<string, object> smallIconMetadata = metadata;
	string smallIconKey = "SmallIconPath";
	string[] smallIconValues = new string[1];
	smallIconValues[0] = null;
	smallIconMetadata.Add(smallIconKey, (object)smallIconValues);
	global::System.Collections.Generic.Dictionary<string, object> backgroundMetadata = metadata;
	string backgroundKey = "BackgroundImagePath";
	string[] backgroundValues = new string[1];
	backgroundValues[0] = null;
	backgroundMetadata.Add(backgroundKey, (object)backgroundValues);
	global::System.Collections.Generic.Dictionary<string, object> tooltipMetadata = metadata;
	string tooltipKey = "TooltipResourceKey";
	string[] tooltipValues = new string[1];
	tooltipValues[0] = null;
	tooltipMetadata.Add(tooltipKey, (object)tooltipValues);
	global::System.Collections.Generic.Dictionary<string, object> shortNameMetadata = metadata;
	string shortNameKey = "ShortNameResourceKey";
	string[] shortNameValues = new string[1];
	shortNameValues[0] = null;
	shortNameMetadata.Add(shortNameKey, (object)shortNameValues);
	global::System.Collections.Generic.Dictionary<string, object> synonymMetadata = metadata;
	string synonymKey = "SynonymResourceKeys";
	global::System.Collections.Generic.IEnumerable<string>[] synonymValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	// No synonyms: a zero-length array.
	synonymValues[0] = new string[0];
	synonymMetadata.Add(synonymKey, (object)synonymValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoryMetadata = metadata;
	string parentCategoryKey = "ParentCategory";
	global::System.Type[] parentCategoryValues = new global::System.Type[1];
	parentCategoryValues[0] = null;
	parentCategoryMetadata.Add(parentCategoryKey, (object)parentCategoryValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoriesMetadata = metadata;
	string parentCategoriesKey = "ParentCategories";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	// The parents list again starts empty. Only serializedStrings[2] names a parent.
	parentCategoriesValues[0] = new global::System.Type[0];
	parentCategoriesMetadata.Add(parentCategoriesKey, (object)parentCategoriesValues);
	global::System.Collections.Generic.Dictionary<string, object> keysMetadata = metadata;
	string keysKey = "Keys";
	global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] keysTarget = keysValues;
	int keysIndex = 0;
	// The key name list matches the previous methods entry for entry.
	string[] keyNames = new string[5];
	keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
	keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
	keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
	keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
	keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
	keysTarget[keysIndex] = keyNames;
	keysMetadata.Add(keysKey, (object)keysValues);
	global::System.Collections.Generic.Dictionary<string, object> typesMetadata = metadata;
	string typesKey = "Types";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesTarget = typesValues;
	int typesIndex = 0;
	// Same five types. Position 2 is string[] while the serialized parent text is a single string.
	global::System.Type[] typeList = new global::System.Type[5];
	typeList[0] = typeof(string);
	typeList[1] = typeof(string);
	typeList[2] = typeof(string[]);
	typeList[3] = typeof(string);
	typeList[4] = typeof(double);
	typesTarget[typesIndex] = typeList;
	typesMetadata.Add(typesKey, (object)typesValues);
	global::System.Collections.Generic.Dictionary<string, object> serializedMetadata = metadata;
	string serializedKey = "SerializedValues";
	global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] serializedTarget = serializedValues;
	int serializedIndex = 0;
	string[] serializedStrings = new string[5];
	serializedStrings[0] = "NationalInstruments.SystemDiagram.Design.DesktopStrainPressureAndForcePaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
	// This display key is copied verbatim into the metadata. Any lookup using it must match the
	// text exactly, including the doubled underscore.
	serializedStrings[1] = "SDPalette_Strain__Pressure_and_Force";
	serializedStrings[2] = "{http://www.ni.com/SystemDesigner/Desktop}AnalogIO";
	serializedStrings[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/StrainPressureAndForcePaletteCategory_40x40.xml";
	// 0.2343 follows afl's 0.2342.
	serializedStrings[4] = "0.2343";
	serializedTarget[serializedIndex] = serializedStrings;
	serializedMetadata.Add(serializedKey, (object)serializedValues);
	global::System.Collections.Generic.Dictionary<string, object> errorsMetadata = metadata;
	string errorsKey = "MetadataErrorMessages";
	string[] errorMessages = new string[1];
	errorMessages[0] = "";
	errorsMetadata.Add(errorsKey, (object)errorMessages);
	metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
	// The Accessors value continues the sequence at afl's value plus one.
	exportsTarget[exportIndex] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555926));
	return exports; }
	/// <summary>
	/// Repeats the same construction for the Temperature category. Its weight text is "0.2344" and
	/// its Accessors number is one above afm's. All other non-category entries and their order
	/// match afk.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) { global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
	global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportsTarget = exports;
	int exportIndex = 0;
	global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
	string contractNameKey = "ContractName";
	string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
	string metadataKey = "Metadata";
	// Capacity 16 again equals the number of entries added.
	global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
	// The Temperature name is the per-category value here. The other scalar entries are the same
	// as in the siblings.
	metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}Temperature");
	// The ErrorMessage key is present with a null value, as in every sibling.
	metadata.Add("ErrorMessage", (object)null);
	global::System.Collections.Generic.Dictionary<string, object> paletteIconPathMetadata = metadata;
	string paletteIconPathKey = "PaletteIconPath";
	string[] paletteIconPathValues = new string[1];
	paletteIconPathValues[0] = null;
	paletteIconPathMetadata.Add(paletteIconPathKey, (object)paletteIconPathValues);
	global::System.Collections.Generic.Dictionary<string, object> weightMetadata = metadata;
	string weightKey = "Weight";
	double[] weightValues = new double[1];
	weightValues[0] = (double)0;
	weightMetadata.Add(weightKey, (object)weightValues);
	global::System.Collections.Generic.Dictionary<string, object> smallIconMetadata = metadata;
	string smallIconKey = "SmallIconPath";
	string[] smallIconValues = new string[1];
	smallIconValues[0] = null;
	smallIconMetadata.Add(smallIconKey, (object)smallIconValues);
	global::System.Collections.Generic.Dictionary<string, object> backgroundMetadata = metadata;
	string backgroundKey = "BackgroundImagePath";
	string[] backgroundValues = new string[1];
	backgroundValues[0] = null;
	backgroundMetadata.Add(backgroundKey, (object)backgroundValues);
	global::System.Collections.Generic.Dictionary<string, object> tooltipMetadata = metadata;
	string tooltipKey = "TooltipResourceKey";
	string[] tooltipValues = new string[1];
	tooltipValues[0] = null;
	tooltipMetadata.Add(tooltipKey, (object)tooltipValues);
	global::System.Collections.Generic.Dictionary<string, object> shortNameMetadata = metadata;
	string shortNameKey = "ShortNameResourceKey";
	string[] shortNameValues = new string[1];
	shortNameValues[0] = null;
	shortNameMetadata.Add(shortNameKey, (object)shortNameValues);
	global::System.Collections.Generic.Dictionary<string, object> synonymMetadata = metadata;
	string synonymKey = "SynonymResourceKeys";
	global::System.Collections.Generic.IEnumerable<string>[] synonymValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	// The empty synonym sequence is a new array on each call.
	synonymValues[0] = new string[0];
	synonymMetadata.Add(synonymKey, (object)synonymValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoryMetadata = metadata;
	string parentCategoryKey = "ParentCategory";
	global::System.Type[] parentCategoryValues = new global::System.Type[1];
	parentCategoryValues[0] = null;
	parentCategoryMetadata.Add(parentCategoryKey, (object)parentCategoryValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoriesMetadata = metadata;
	string parentCategoriesKey = "ParentCategories";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	// This empty Type array is also allocated fresh on each call rather than shared.
	parentCategoriesValues[0] = new global::System.Type[0];
	parentCategoriesMetadata.Add(parentCategoriesKey, (object)parentCategoriesValues);
	global::System.Collections.Generic.Dictionary<string, object> keysMetadata = metadata;
	string keysKey = "Keys";
	global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] keysTarget = keysValues;
	int keysIndex = 0;
	// The key names are unchanged from afk.
	string[] keyNames = new string[5];
	keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
	keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
	keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
	keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
	keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
	keysTarget[keysIndex] = keyNames;
	keysMetadata.Add(keysKey, (object)keysValues);
	global::System.Collections.Generic.Dictionary<string, object> typesMetadata = metadata;
	string typesKey = "Types";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesTarget = typesValues;
	int typesIndex = 0;
	// The type list is unchanged from afk, so position 4 is still double for the weight.
	global::System.Type[] typeList = new global::System.Type[5];
	typeList[0] = typeof(string);
	typeList[1] = typeof(string);
	typeList[2] = typeof(string[]);
	typeList[3] = typeof(string);
	typeList[4] = typeof(double);
	typesTarget[typesIndex] = typeList;
	typesMetadata.Add(typesKey, (object)typesValues);
	global::System.Collections.Generic.Dictionary<string, object> serializedMetadata = metadata;
	string serializedKey = "SerializedValues";
	global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] serializedTarget = serializedValues;
	int serializedIndex = 0;
	string[] serializedStrings = new string[5];
	// The type name carries the Temperature category part. Its assembly part is unchanged.
	serializedStrings[0] = "NationalInstruments.SystemDiagram.Design.DesktopTemperaturePaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
	serializedStrings[1] = "SDPalette_Temperature";
	serializedStrings[2] = "{http://www.ni.com/SystemDesigner/Desktop}AnalogIO";
	serializedStrings[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/TemperaturePaletteCategory_40x40.xml";
	// 0.2344, the fourth in the weight sequence.
	serializedStrings[4] = "0.2344";
	serializedTarget[serializedIndex] = serializedStrings;
	serializedMetadata.Add(serializedKey, (object)serializedValues);
	global::System.Collections.Generic.Dictionary<string, object> errorsMetadata = metadata;
	string errorsKey = "MetadataErrorMessages";
	string[] errorMessages = new string[1];
	errorMessages[0] = "";
	errorsMetadata.Add(errorsKey, (object)errorMessages);
	metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
	// The Accessors value is afm's plus one.
	exportsTarget[exportIndex] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555927));
	return exports; }
	/// <summary>
	/// Repeats the construction for the Voltage category with weight "0.2345" and the last
	/// Accessors number in the sequence. It differs in form only in the serialized texts, which are
	/// built with an array initializer from a local type name instead of five indexed stores. The
	/// resulting array has the same five elements in the same order.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) { global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
	global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportsTarget = exports;
	int exportIndex = 0;
	global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
	string contractNameKey = "ContractName";
	string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
	string metadataKey = "Metadata";
	// Sixteen entries again. The ordering of the Adds is the same as in afk.
	global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
	// Voltage is the category-specific expanded name.
	metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}Voltage");
	metadata.Add("ErrorMessage", (object)null);
	global::System.Collections.Generic.Dictionary<string, object> paletteIconPathMetadata = metadata;
	string paletteIconPathKey = "PaletteIconPath";
	string[] paletteIconPathValues = new string[1];
	paletteIconPathValues[0] = null;
	paletteIconPathMetadata.Add(paletteIconPathKey, (object)paletteIconPathValues);
	global::System.Collections.Generic.Dictionary<string, object> weightMetadata = metadata;
	string weightKey = "Weight";
	double[] weightValues = new double[1];
	// Zero default weight, as elsewhere.
	weightValues[0] = (double)0;
	weightMetadata.Add(weightKey, (object)weightValues);
	global::System.Collections.Generic.Dictionary<string, object> smallIconMetadata = metadata;
	string smallIconKey = "SmallIconPath";
	string[] smallIconValues = new string[1];
	smallIconValues[0] = null;
	smallIconMetadata.Add(smallIconKey, (object)smallIconValues);
	global::System.Collections.Generic.Dictionary<string, object> backgroundMetadata = metadata;
	string backgroundKey = "BackgroundImagePath";
	string[] backgroundValues = new string[1];
	backgroundValues[0] = null;
	backgroundMetadata.Add(backgroundKey, (object)backgroundValues);
	global::System.Collections.Generic.Dictionary<string, object> tooltipMetadata = metadata;
	string tooltipKey = "TooltipResourceKey";
	string[] tooltipValues = new string[1];
	tooltipValues[0] = null;
	tooltipMetadata.Add(tooltipKey, (object)tooltipValues);
	global::System.Collections.Generic.Dictionary<string, object> shortNameMetadata = metadata;
	string shortNameKey = "ShortNameResourceKey";
	string[] shortNameValues = new string[1];
	shortNameValues[0] = null;
	shortNameMetadata.Add(shortNameKey, (object)shortNameValues);
	global::System.Collections.Generic.Dictionary<string, object> synonymMetadata = metadata;
	string synonymKey = "SynonymResourceKeys";
	global::System.Collections.Generic.IEnumerable<string>[] synonymValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	synonymValues[0] = new string[0];
	synonymMetadata.Add(synonymKey, (object)synonymValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoryMetadata = metadata;
	string parentCategoryKey = "ParentCategory";
	global::System.Type[] parentCategoryValues = new global::System.Type[1];
	parentCategoryValues[0] = null;
	parentCategoryMetadata.Add(parentCategoryKey, (object)parentCategoryValues);
	global::System.Collections.Generic.Dictionary<string, object> parentCategoriesMetadata = metadata;
	string parentCategoriesKey = "ParentCategories";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	// Empty parent Type array, matching the siblings.
	parentCategoriesValues[0] = new global::System.Type[0];
	parentCategoriesMetadata.Add(parentCategoriesKey, (object)parentCategoriesValues);
	global::System.Collections.Generic.Dictionary<string, object> keysMetadata = metadata;
	string keysKey = "Keys";
	global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] keysTarget = keysValues;
	int keysIndex = 0;
	// These key names must stay aligned with the five initializer values at the serialized-strings
	// line below.
	string[] keyNames = new string[5];
	keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
	keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
	keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
	keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
	keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
	keysTarget[keysIndex] = keyNames;
	keysMetadata.Add(keysKey, (object)keysValues);
	global::System.Collections.Generic.Dictionary<string, object> typesMetadata = metadata;
	string typesKey = "Types";
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
	global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesTarget = typesValues;
	int typesIndex = 0;
	// Type positions 0 to 4 correspond to the initializer elements in order, with double at
	// position 4 for "0.2345".
	global::System.Type[] typeList = new global::System.Type[5];
	typeList[0] = typeof(string);
	typeList[1] = typeof(string);
	typeList[2] = typeof(string[]);
	typeList[3] = typeof(string);
	typeList[4] = typeof(double);
	typesTarget[typesIndex] = typeList;
	typesMetadata.Add(typesKey, (object)typesValues);
	global::System.Collections.Generic.Dictionary<string, object> serializedMetadata = metadata;
	string serializedKey = "SerializedValues";
	global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
	global::System.Collections.Generic.IEnumerable<string>[] serializedTarget = serializedValues;
	int serializedIndex = 0;
	// The assembly-qualified type name is held in a local so it can be the first initializer
	// element. It plays the same role as serializedStrings[0] in the other methods.
	string assemblyTypeName = "NationalInstruments.SystemDiagram.Design.DesktopVoltagePaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
	// The initializer yields a five-element string array stored in the only slot of
	// serializedValues. Its elements are the type name, display key, shared parent name, icon path
	// and weight text, in the same order as keyNames.
	serializedTarget[serializedIndex] = new string[5] { assemblyTypeName, "SDPalette_Voltage", "{http://www.ni.com/SystemDesigner/Desktop}AnalogIO", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml", "0.2345" };
	serializedMetadata.Add(serializedKey, (object)serializedValues);
	global::System.Collections.Generic.Dictionary<string, object> errorsMetadata = metadata;
	string errorsKey = "MetadataErrorMessages";
	string[] errorMessages = new string[1];
	// A single message entry, as in the siblings.
	errorMessages[0] = "";
	errorsMetadata.Add(errorsKey, (object)errorMessages);
	// ExportTypeIdentity is again equal to the contract name.
	metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
	// The Accessors value is afn's plus one. It completes the five consecutive values passed
	// across this class.
	exportsTarget[exportIndex] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555928));
	// Returns a one-element array, just as the other four methods do.
	return exports; }
}
