internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Builds the single export definition for the palette category whose item name is the
	/// Temperature element. It fills a sixteen-entry metadata dictionary step by step. It then
	/// passes that dictionary, the contract name and an accessor integer to d, and passes d's
	/// result to CachingStub0.CreateExportDefinition. The four methods after this one repeat the
	/// same sequence. They differ only in the item name, the five serialized values and the
	/// accessor integer.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The array length of one fixes how many exports the caller enumerates. Any slot left
		// unassigned would be enumerated as null, so every slot this array is given must be filled
		// before it is returned.
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		{
			// exports is only an alias of result, so assigning exports[exportIndex] fills the
			// array that is returned at the end.
			global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
			// exportIndex never changes from 0; it names the one slot that the final assignment
			// fills.
			int exportIndex = 0;
			{
				global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = part;
				// These four strings and the metadata dictionary go to d in name, value order:
				// ContractName, then Metadata, then "Accessors" with its boxed integer. Keeping
				// each name next to its value in that argument list is what ties them together.
				string contractNameKey = "ContractName";
				// The same contract string is added again under ExportTypeIdentity at the end of
				// the metadata. If one copy is edited without the other, the two stop matching.
				string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
				string metadataKey = "Metadata";
				// The capacity of 16 equals the number of keys added below, ExpandedItemName
				// through ExportTypeIdentity, so the dictionary never needs to grow.
				// Dictionary.Add throws ArgumentException on a repeated key, so each key may be
				// added only once.
				global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
				// ExpandedItemName is stored as a plain string rather than wrapped in an array,
				// unlike most entries. Its value is a namespace-qualified name in {namespace}local
				// form, with Temperature as the local part.
				metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}Temperature");
				// ErrorMessage is added with a bare null, not an array, so anything reading this
				// key must accept null.
				metadata.Add("ErrorMessage", (object)null);
				// Each of the following *Target locals is just another reference to the same
				// metadata dictionary. Every Add below therefore lands in that one dictionary.
				global::System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
				string parentCategoryName = "ParentCategory";
				// From ParentCategory through ParentCategories, each entry is a one-element array.
				// The array's element type states the value's type (Type, string, double or an
				// IEnumerable), and index 0 holds the default value. Here that default is a null
				// Type.
				global::System.Type[] parentCategoryDefaults = new global::System.Type[1];
				parentCategoryDefaults[0] = null;
				parentCategoryTarget.Add(parentCategoryName, (object)parentCategoryDefaults);
				global::System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
				string iconPathName = "PaletteIconPath";
				// PaletteIconPath gets a string[1] whose only element is null. The concrete icon
				// path appears later, as text inside SerializedValues.
				string[] iconPathDefaults = new string[1];
				iconPathDefaults[0] = null;
				iconPathTarget.Add(iconPathName, (object)iconPathDefaults);
				global::System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
				string weightName = "Weight";
				// The Weight default is 0 in a double[1]. The weight actually recorded for this
				// category is the text at position 4 of SerializedValues.
				double[] weightDefaults = new double[1];
				weightDefaults[0] = 0;
				weightTarget.Add(weightName, (object)weightDefaults);
				global::System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
				string smallIconName = "SmallIconPath";
				string[] smallIconDefaults = new string[1];
				smallIconDefaults[0] = null;
				smallIconTarget.Add(smallIconName, (object)smallIconDefaults);
				global::System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
				string backgroundName = "BackgroundImagePath";
				string[] backgroundDefaults = new string[1];
				backgroundDefaults[0] = null;
				backgroundTarget.Add(backgroundName, (object)backgroundDefaults);
				global::System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
				string tooltipName = "TooltipResourceKey";
				// TooltipResourceKey and ShortNameResourceKey both follow the same shape: a
				// one-element string array holding null.
				string[] tooltipDefaults = new string[1];
				tooltipDefaults[0] = null;
				tooltipTarget.Add(tooltipName, (object)tooltipDefaults);
				global::System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
				string shortNameName = "ShortNameResourceKey";
				string[] shortNameDefaults = new string[1];
				shortNameDefaults[0] = null;
				shortNameTarget.Add(shortNameName, (object)shortNameDefaults);
				global::System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
				string synonymsName = "SynonymResourceKeys";
				// SynonymResourceKeys is an IEnumerable<string>[1]. Its element is an empty string
				// array rather than null, so enumerating that default yields zero items instead of
				// failing.
				global::System.Collections.Generic.IEnumerable<string>[] synonymsDefaults = new global::System.Collections.Generic.IEnumerable<string>[1];
				synonymsDefaults[0] = new string[0];
				synonymsTarget.Add(synonymsName, (object)synonymsDefaults);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
				string parentCategoriesName = "ParentCategories";
				// ParentCategories uses the same pattern as the synonyms: a one-element
				// IEnumerable<Type> array holding an empty Type[]. It is separate from the
				// singular ParentCategory entry added earlier.
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesDefaults = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				parentCategoriesDefaults[0] = new global::System.Type[0];
				parentCategoriesTarget.Add(parentCategoriesName, (object)parentCategoriesDefaults);
				global::System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
				string keysName = "Keys";
				// Keys, Types and SerializedValues each store an outer array of length one whose
				// single slot holds a five-element inner array. keysSlots aliases keysValues, so
				// filling keysSlots[0] fills the array that ends up in the dictionary.
				global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
				int keysIndex = 0;
				// The five key names are read by position alongside Types and SerializedValues.
				// Entry i here is typed by valueTypes[i] and valued by serializedItems[i].
				// Inserting, removing or reordering a key needs the same change in both other
				// arrays, or every later position shifts out of step.
				string[] keyNames = new string[5];
				keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
				keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
				keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
				keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
				keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
				keysSlots[keysIndex] = keyNames;
				keysTarget.Add(keysName, (object)keysValues);
				global::System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
				string typesName = "Types";
				// typesValues follows the same one-slot outer layout as keysValues. typesSlots is
				// only an alias used to fill it.
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesSlots = typesValues;
				int typesIndex = 0;
				// Types by position are: 0 string (AssemblyType), 1 string (DisplayName), 2
				// string[] (ParentCategories), 3 string (PaletteIconPath) and 4 double (Weight).
				// For example, position 4 pairs the Weight key with double and the serialized text
				// "0.8135".
				global::System.Type[] valueTypes = new global::System.Type[5];
				valueTypes[0] = typeof(string);
				valueTypes[1] = typeof(string);
				valueTypes[2] = typeof(string[]);
				valueTypes[3] = typeof(string);
				valueTypes[4] = typeof(double);
				typesSlots[typesIndex] = valueTypes;
				typesTarget.Add(typesName, (object)typesValues);
				global::System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
				string serializedName = "SerializedValues";
				// SerializedValues uses the same one-slot outer array around a five-element inner
				// array.
				global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
				int serializedIndex = 0;
				// Every serialized value is a string whatever its declared type, so the weight at
				// position 4 is kept as text, not as a double. In key order the values are the
				// assembly-qualified category type, the display name, the parent category element,
				// the icon resource path and the weight.
				string[] serializedItems = new string[5];
				serializedItems[0] = "NationalInstruments.SystemDiagram.Design.PxiTemperaturePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
				serializedItems[1] = "SDPalette_Temperature";
				// For Temperature, position 2 names the AnalogIO element. Voltage uses the same
				// parent, while the other three categories name DataAcquisitionAndControl.
				serializedItems[2] = "{http://www.ni.com/SystemDesigner/Pxi}AnalogIO";
				serializedItems[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/TemperaturePaletteCategory_40x40.xml";
				// The weights across the five methods rise numerically: Temperature 0.8135,
				// Voltage 0.8136, DigitalIO 0.814, CounterIO 0.815 and
				// IndustrialCommunicationBuses 0.816.
				serializedItems[4] = "0.8135";
				serializedSlots[serializedIndex] = serializedItems;
				serializedTarget.Add(serializedName, (object)serializedValues);
				global::System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
				string errorsName = "MetadataErrorMessages";
				// MetadataErrorMessages is a plain string[1], not wrapped in an outer IEnumerable
				// array the way Keys, Types and SerializedValues are.
				string[] errorMessages = new string[1];
				errorMessages[0] = "";
				errorsTarget.Add(errorsName, (object)errorMessages);
				// ExportTypeIdentity is the sixteenth and last key, which exactly fills the
				// capacity given when the dictionary was created.
				metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
				// The accessor integer is boxed to object. Each method passes its own value, and
				// they run one apart: 33555892 here, then 33555893 through 33555896. The object
				// returned by CachingStub0.CreateExportDefinition becomes the only element of the
				// result.
				exports[exportIndex] = global::CachingStub0.CreateExportDefinition(definition, global::StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555892));
			}
		}
		// The filled array is returned directly as the IEnumerable of export definitions.
		return result;
	}

	/// <summary>
	/// Builds the export for the Voltage element in the same way as ahm: same contract, same
	/// sixteen keys, same defaults, and the same Keys and Types arrays. Only the item name, the
	/// serialized values and the accessor integer 33555893 differ.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		{
			global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
			int exportIndex = 0;
			{
				global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = part;
				string contractNameKey = "ContractName";
				string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
				string metadataKey = "Metadata";
				// Each call allocates its own dictionary and inner arrays. Export definitions from
				// separate calls therefore never share a metadata instance built here.
				global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
				// Voltage is the local part of this category's namespace-qualified item name.
				metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}Voltage");
				metadata.Add("ErrorMessage", (object)null);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
				string parentCategoryName = "ParentCategory";
				global::System.Type[] parentCategoryDefaults = new global::System.Type[1];
				parentCategoryDefaults[0] = null;
				parentCategoryTarget.Add(parentCategoryName, (object)parentCategoryDefaults);
				global::System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
				string iconPathName = "PaletteIconPath";
				string[] iconPathDefaults = new string[1];
				iconPathDefaults[0] = null;
				iconPathTarget.Add(iconPathName, (object)iconPathDefaults);
				global::System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
				string weightName = "Weight";
				double[] weightDefaults = new double[1];
				weightDefaults[0] = 0;
				weightTarget.Add(weightName, (object)weightDefaults);
				global::System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
				string smallIconName = "SmallIconPath";
				string[] smallIconDefaults = new string[1];
				smallIconDefaults[0] = null;
				smallIconTarget.Add(smallIconName, (object)smallIconDefaults);
				global::System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
				string backgroundName = "BackgroundImagePath";
				string[] backgroundDefaults = new string[1];
				backgroundDefaults[0] = null;
				backgroundTarget.Add(backgroundName, (object)backgroundDefaults);
				global::System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
				string tooltipName = "TooltipResourceKey";
				string[] tooltipDefaults = new string[1];
				tooltipDefaults[0] = null;
				tooltipTarget.Add(tooltipName, (object)tooltipDefaults);
				global::System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
				string shortNameName = "ShortNameResourceKey";
				string[] shortNameDefaults = new string[1];
				shortNameDefaults[0] = null;
				shortNameTarget.Add(shortNameName, (object)shortNameDefaults);
				global::System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
				string synonymsName = "SynonymResourceKeys";
				global::System.Collections.Generic.IEnumerable<string>[] synonymsDefaults = new global::System.Collections.Generic.IEnumerable<string>[1];
				synonymsDefaults[0] = new string[0];
				synonymsTarget.Add(synonymsName, (object)synonymsDefaults);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
				string parentCategoriesName = "ParentCategories";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesDefaults = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				parentCategoriesDefaults[0] = new global::System.Type[0];
				parentCategoriesTarget.Add(parentCategoriesName, (object)parentCategoriesDefaults);
				global::System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
				string keysName = "Keys";
				global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
				int keysIndex = 0;
				string[] keyNames = new string[5];
				keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
				keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
				keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
				keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
				keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
				keysSlots[keysIndex] = keyNames;
				keysTarget.Add(keysName, (object)keysValues);
				global::System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
				string typesName = "Types";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesSlots = typesValues;
				int typesIndex = 0;
				global::System.Type[] valueTypes = new global::System.Type[5];
				valueTypes[0] = typeof(string);
				valueTypes[1] = typeof(string);
				valueTypes[2] = typeof(string[]);
				valueTypes[3] = typeof(string);
				valueTypes[4] = typeof(double);
				typesSlots[typesIndex] = valueTypes;
				typesTarget.Add(typesName, (object)typesValues);
				global::System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
				string serializedName = "SerializedValues";
				global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
				int serializedIndex = 0;
				string[] serializedItems = new string[5];
				// Position 0 names the Voltage category type, paired with the AssemblyType key and
				// typed string.
				serializedItems[0] = "NationalInstruments.SystemDiagram.Design.PxiVoltagePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
				serializedItems[1] = "SDPalette_Voltage";
				// Voltage shares the AnalogIO parent with Temperature.
				serializedItems[2] = "{http://www.ni.com/SystemDesigner/Pxi}AnalogIO";
				serializedItems[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml";
				// The weight text "0.8136" sits one ten-thousandth above Temperature's "0.8135".
				serializedItems[4] = "0.8136";
				serializedSlots[serializedIndex] = serializedItems;
				serializedTarget.Add(serializedName, (object)serializedValues);
				global::System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
				string errorsName = "MetadataErrorMessages";
				string[] errorMessages = new string[1];
				errorMessages[0] = "";
				errorsTarget.Add(errorsName, (object)errorMessages);
				metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
				// The accessor integer here is 33555893, one above the value used in ahm.
				exports[exportIndex] = global::CachingStub0.CreateExportDefinition(definition, global::StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555893));
			}
		}
		return result;
	}

	/// <summary>
	/// Builds the export for the DigitalIO element with the shared sixteen-key layout. The
	/// differences are the DataAcquisitionAndControl parent, the weight 0.814 and the accessor
	/// integer 33555894.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aho(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		{
			global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
			int exportIndex = 0;
			{
				global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = part;
				string contractNameKey = "ContractName";
				string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
				string metadataKey = "Metadata";
				global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
				// DigitalIO is the local part of the item name. The namespace in braces is the
				// same as in the other four methods.
				metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}DigitalIO");
				metadata.Add("ErrorMessage", (object)null);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
				string parentCategoryName = "ParentCategory";
				global::System.Type[] parentCategoryDefaults = new global::System.Type[1];
				parentCategoryDefaults[0] = null;
				parentCategoryTarget.Add(parentCategoryName, (object)parentCategoryDefaults);
				global::System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
				string iconPathName = "PaletteIconPath";
				string[] iconPathDefaults = new string[1];
				iconPathDefaults[0] = null;
				iconPathTarget.Add(iconPathName, (object)iconPathDefaults);
				global::System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
				string weightName = "Weight";
				double[] weightDefaults = new double[1];
				weightDefaults[0] = 0;
				weightTarget.Add(weightName, (object)weightDefaults);
				global::System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
				string smallIconName = "SmallIconPath";
				string[] smallIconDefaults = new string[1];
				smallIconDefaults[0] = null;
				smallIconTarget.Add(smallIconName, (object)smallIconDefaults);
				global::System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
				string backgroundName = "BackgroundImagePath";
				string[] backgroundDefaults = new string[1];
				backgroundDefaults[0] = null;
				backgroundTarget.Add(backgroundName, (object)backgroundDefaults);
				global::System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
				string tooltipName = "TooltipResourceKey";
				string[] tooltipDefaults = new string[1];
				tooltipDefaults[0] = null;
				tooltipTarget.Add(tooltipName, (object)tooltipDefaults);
				global::System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
				string shortNameName = "ShortNameResourceKey";
				string[] shortNameDefaults = new string[1];
				shortNameDefaults[0] = null;
				shortNameTarget.Add(shortNameName, (object)shortNameDefaults);
				global::System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
				string synonymsName = "SynonymResourceKeys";
				global::System.Collections.Generic.IEnumerable<string>[] synonymsDefaults = new global::System.Collections.Generic.IEnumerable<string>[1];
				synonymsDefaults[0] = new string[0];
				synonymsTarget.Add(synonymsName, (object)synonymsDefaults);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
				string parentCategoriesName = "ParentCategories";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesDefaults = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				parentCategoriesDefaults[0] = new global::System.Type[0];
				parentCategoriesTarget.Add(parentCategoriesName, (object)parentCategoriesDefaults);
				global::System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
				string keysName = "Keys";
				global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
				int keysIndex = 0;
				string[] keyNames = new string[5];
				keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
				keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
				keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
				keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
				keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
				keysSlots[keysIndex] = keyNames;
				keysTarget.Add(keysName, (object)keysValues);
				global::System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
				string typesName = "Types";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesSlots = typesValues;
				int typesIndex = 0;
				global::System.Type[] valueTypes = new global::System.Type[5];
				valueTypes[0] = typeof(string);
				valueTypes[1] = typeof(string);
				valueTypes[2] = typeof(string[]);
				valueTypes[3] = typeof(string);
				valueTypes[4] = typeof(double);
				typesSlots[typesIndex] = valueTypes;
				typesTarget.Add(typesName, (object)typesValues);
				global::System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
				string serializedName = "SerializedValues";
				global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
				int serializedIndex = 0;
				string[] serializedItems = new string[5];
				// Position 0 names the DigitalIO category type, matched to AssemblyType by
				// position.
				serializedItems[0] = "NationalInstruments.SystemDiagram.Design.PxiDigitalIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
				serializedItems[1] = "SDPalette_Digital_I_O";
				// This is the first of the three categories whose position-2 parent is
				// DataAcquisitionAndControl rather than AnalogIO.
				serializedItems[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
				serializedItems[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml";
				// The weight text "0.814" has three decimals, and the text is stored exactly as
				// written. Read as a number, it is above the Voltage value 0.8136 and below
				// CounterIO's 0.815.
				serializedItems[4] = "0.814";
				serializedSlots[serializedIndex] = serializedItems;
				serializedTarget.Add(serializedName, (object)serializedValues);
				global::System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
				string errorsName = "MetadataErrorMessages";
				string[] errorMessages = new string[1];
				errorMessages[0] = "";
				errorsTarget.Add(errorsName, (object)errorMessages);
				metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
				// The accessor integer here is 33555894.
				exports[exportIndex] = global::CachingStub0.CreateExportDefinition(definition, global::StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555894));
			}
		}
		return result;
	}

	/// <summary>
	/// Builds the export for the CounterIO element with the shared sixteen-key layout. It uses the
	/// DataAcquisitionAndControl parent, the weight 0.815 and the accessor integer 33555895.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		{
			global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
			int exportIndex = 0;
			{
				global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = part;
				string contractNameKey = "ContractName";
				string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
				string metadataKey = "Metadata";
				global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
				// CounterIO is the local part of the item name stored under ExpandedItemName.
				metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}CounterIO");
				metadata.Add("ErrorMessage", (object)null);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
				string parentCategoryName = "ParentCategory";
				global::System.Type[] parentCategoryDefaults = new global::System.Type[1];
				parentCategoryDefaults[0] = null;
				parentCategoryTarget.Add(parentCategoryName, (object)parentCategoryDefaults);
				global::System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
				string iconPathName = "PaletteIconPath";
				string[] iconPathDefaults = new string[1];
				iconPathDefaults[0] = null;
				iconPathTarget.Add(iconPathName, (object)iconPathDefaults);
				global::System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
				string weightName = "Weight";
				double[] weightDefaults = new double[1];
				weightDefaults[0] = 0;
				weightTarget.Add(weightName, (object)weightDefaults);
				global::System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
				string smallIconName = "SmallIconPath";
				string[] smallIconDefaults = new string[1];
				smallIconDefaults[0] = null;
				smallIconTarget.Add(smallIconName, (object)smallIconDefaults);
				global::System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
				string backgroundName = "BackgroundImagePath";
				string[] backgroundDefaults = new string[1];
				backgroundDefaults[0] = null;
				backgroundTarget.Add(backgroundName, (object)backgroundDefaults);
				global::System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
				string tooltipName = "TooltipResourceKey";
				string[] tooltipDefaults = new string[1];
				tooltipDefaults[0] = null;
				tooltipTarget.Add(tooltipName, (object)tooltipDefaults);
				global::System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
				string shortNameName = "ShortNameResourceKey";
				string[] shortNameDefaults = new string[1];
				shortNameDefaults[0] = null;
				shortNameTarget.Add(shortNameName, (object)shortNameDefaults);
				global::System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
				string synonymsName = "SynonymResourceKeys";
				global::System.Collections.Generic.IEnumerable<string>[] synonymsDefaults = new global::System.Collections.Generic.IEnumerable<string>[1];
				synonymsDefaults[0] = new string[0];
				synonymsTarget.Add(synonymsName, (object)synonymsDefaults);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
				string parentCategoriesName = "ParentCategories";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesDefaults = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				parentCategoriesDefaults[0] = new global::System.Type[0];
				parentCategoriesTarget.Add(parentCategoriesName, (object)parentCategoriesDefaults);
				global::System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
				string keysName = "Keys";
				global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
				int keysIndex = 0;
				string[] keyNames = new string[5];
				keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
				keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
				keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
				keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
				keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
				keysSlots[keysIndex] = keyNames;
				keysTarget.Add(keysName, (object)keysValues);
				global::System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
				string typesName = "Types";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesSlots = typesValues;
				int typesIndex = 0;
				global::System.Type[] valueTypes = new global::System.Type[5];
				valueTypes[0] = typeof(string);
				valueTypes[1] = typeof(string);
				valueTypes[2] = typeof(string[]);
				valueTypes[3] = typeof(string);
				valueTypes[4] = typeof(double);
				typesSlots[typesIndex] = valueTypes;
				typesTarget.Add(typesName, (object)typesValues);
				global::System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
				string serializedName = "SerializedValues";
				global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
				int serializedIndex = 0;
				string[] serializedItems = new string[5];
				// Position 0 names the CounterIO category type.
				serializedItems[0] = "NationalInstruments.SystemDiagram.Design.PxiCounterIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
				serializedItems[1] = "SDPalette_Counter_I_O";
				// The parent element is the same as for DigitalIO and
				// IndustrialCommunicationBuses.
				serializedItems[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
				serializedItems[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml";
				// The weight text "0.815" lies between DigitalIO's 0.814 and
				// IndustrialCommunicationBuses' 0.816.
				serializedItems[4] = "0.815";
				serializedSlots[serializedIndex] = serializedItems;
				serializedTarget.Add(serializedName, (object)serializedValues);
				global::System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
				string errorsName = "MetadataErrorMessages";
				string[] errorMessages = new string[1];
				errorMessages[0] = "";
				errorsTarget.Add(errorsName, (object)errorMessages);
				metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
				// The accessor integer here is 33555895.
				exports[exportIndex] = global::CachingStub0.CreateExportDefinition(definition, global::StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555895));
			}
		}
		return result;
	}

	/// <summary>
	/// Builds the export for the IndustrialCommunicationBuses element with the shared sixteen-key
	/// layout. It uses the DataAcquisitionAndControl parent, the highest weight of the five (0.816)
	/// and the accessor integer 33555896.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ahq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		{
			global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
			int exportIndex = 0;
			{
				global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = part;
				string contractNameKey = "ContractName";
				string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
				string metadataKey = "Metadata";
				global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(16);
				// IndustrialCommunicationBuses is the local part of the item name.
				metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}IndustrialCommunicationBuses");
				metadata.Add("ErrorMessage", (object)null);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
				string parentCategoryName = "ParentCategory";
				global::System.Type[] parentCategoryDefaults = new global::System.Type[1];
				parentCategoryDefaults[0] = null;
				parentCategoryTarget.Add(parentCategoryName, (object)parentCategoryDefaults);
				global::System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
				string iconPathName = "PaletteIconPath";
				string[] iconPathDefaults = new string[1];
				iconPathDefaults[0] = null;
				iconPathTarget.Add(iconPathName, (object)iconPathDefaults);
				global::System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
				string weightName = "Weight";
				double[] weightDefaults = new double[1];
				weightDefaults[0] = 0;
				weightTarget.Add(weightName, (object)weightDefaults);
				global::System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
				string smallIconName = "SmallIconPath";
				string[] smallIconDefaults = new string[1];
				smallIconDefaults[0] = null;
				smallIconTarget.Add(smallIconName, (object)smallIconDefaults);
				global::System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
				string backgroundName = "BackgroundImagePath";
				string[] backgroundDefaults = new string[1];
				backgroundDefaults[0] = null;
				backgroundTarget.Add(backgroundName, (object)backgroundDefaults);
				global::System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
				string tooltipName = "TooltipResourceKey";
				string[] tooltipDefaults = new string[1];
				tooltipDefaults[0] = null;
				tooltipTarget.Add(tooltipName, (object)tooltipDefaults);
				global::System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
				string shortNameName = "ShortNameResourceKey";
				string[] shortNameDefaults = new string[1];
				shortNameDefaults[0] = null;
				shortNameTarget.Add(shortNameName, (object)shortNameDefaults);
				global::System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
				string synonymsName = "SynonymResourceKeys";
				global::System.Collections.Generic.IEnumerable<string>[] synonymsDefaults = new global::System.Collections.Generic.IEnumerable<string>[1];
				synonymsDefaults[0] = new string[0];
				synonymsTarget.Add(synonymsName, (object)synonymsDefaults);
				global::System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
				string parentCategoriesName = "ParentCategories";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] parentCategoriesDefaults = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				parentCategoriesDefaults[0] = new global::System.Type[0];
				parentCategoriesTarget.Add(parentCategoriesName, (object)parentCategoriesDefaults);
				global::System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
				string keysName = "Keys";
				global::System.Collections.Generic.IEnumerable<string>[] keysValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
				int keysIndex = 0;
				string[] keyNames = new string[5];
				keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
				keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
				keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
				keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
				keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
				keysSlots[keysIndex] = keyNames;
				keysTarget.Add(keysName, (object)keysValues);
				global::System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
				string typesName = "Types";
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesValues = new global::System.Collections.Generic.IEnumerable<global::System.Type>[1];
				global::System.Collections.Generic.IEnumerable<global::System.Type>[] typesSlots = typesValues;
				int typesIndex = 0;
				global::System.Type[] valueTypes = new global::System.Type[5];
				valueTypes[0] = typeof(string);
				valueTypes[1] = typeof(string);
				valueTypes[2] = typeof(string[]);
				valueTypes[3] = typeof(string);
				valueTypes[4] = typeof(double);
				typesSlots[typesIndex] = valueTypes;
				typesTarget.Add(typesName, (object)typesValues);
				global::System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
				string serializedName = "SerializedValues";
				global::System.Collections.Generic.IEnumerable<string>[] serializedValues = new global::System.Collections.Generic.IEnumerable<string>[1];
				global::System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
				int serializedIndex = 0;
				string[] serializedItems = new string[5];
				// Position 0 names the IndustrialCommunicationBuses category type, paired with the
				// AssemblyType key.
				serializedItems[0] = "NationalInstruments.SystemDiagram.Design.PxiIndustrialCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
				serializedItems[1] = "SDPalette_Industrial_Communication_Buses";
				serializedItems[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
				serializedItems[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml";
				// At "0.816", this is the largest weight among the five methods.
				serializedItems[4] = "0.816";
				serializedSlots[serializedIndex] = serializedItems;
				serializedTarget.Add(serializedName, (object)serializedValues);
				global::System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
				string errorsName = "MetadataErrorMessages";
				string[] errorMessages = new string[1];
				errorMessages[0] = "";
				errorsTarget.Add(errorsName, (object)errorMessages);
				metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
				// The accessor integer here is 33555896, the last in the run that starts at
				// 33555892 in ahm.
				exports[exportIndex] = global::CachingStub0.CreateExportDefinition(definition, global::StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555896));
			}
		}
		return result;
	}
}
