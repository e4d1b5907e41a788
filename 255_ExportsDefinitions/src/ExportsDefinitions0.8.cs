/*
 * Builds MEF export definitions that each describe one palette category for a given composable
 * part. Each of the five methods returns a one-element array and fills a sixteen-entry metadata
 * dictionary in the same fixed pattern. Most entries are one-element arrays holding null, zero or
 * empty defaults. Three parallel five-element arrays under "Keys", "Types" and "SerializedValues"
 * carry the category's actual values as text. The metadata goes with the contract name to
 * StandardDictionaryGeneratorStub.d, and CachingStub0.CreateExportDefinition turns that result,
 * together with the part, into the definition that is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns an array holding exactly one ExportDefinition for partDefinition. The only values
	/// that change between this method and agk, agl, agm and agn are the expanded item name, the
	/// five serialized texts and the integer passed after "Accessors".
	/// </summary>
	internal static IEnumerable<ExportDefinition> agj(ComposablePartDefinition partDefinition)
	{
		// Sized to one because the method creates a single export. target refers to this same
		// array, so the write through target at the end is what the caller receives in
		// definitions.
		ExportDefinition[] definitions = new ExportDefinition[1];
		ExportDefinition[] target = definitions;
		int index = 0;
		// This method never reads or checks part; it only forwards it to
		// CachingStub0.CreateExportDefinition in the final call.
		ComposablePartDefinition part = partDefinition;
		// contractNameKey and metadataKey are keys, and the locals after each are their values.
		// All of them reach d in alternating key, value order, followed by "Accessors" and an
		// integer.
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		// Capacity 16 equals the number of Add calls below, so the dictionary never grows while it
		// is filled. Dictionary.Add throws ArgumentException on a repeated key, so each key may be
		// added only once.
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		// ExpandedItemName is stored as a plain string, not wrapped in an array. Its local name
		// after the braced namespace, "Ethernet", is what distinguishes this export from the other
		// four.
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Ethernet");
		// A null value is allowed in a Dictionary<string, object>; only a null key would throw.
		metadata.Add("ErrorMessage", null);
		// paletteIconTarget is another reference to metadata, so Add through it writes into the
		// same dictionary. Each later local ending in Target is the same kind of alias.
		Dictionary<string, object> paletteIconTarget = metadata;
		string paletteIconKey = "PaletteIconPath";
		// Each typed entry wraps its value in a one-element array. Here that value is null; the
		// icon path this category actually carries appears only as text at SerializedValues
		// position 3.
		string[] paletteIconValues = new string[1];
		paletteIconValues[0] = null;
		paletteIconTarget.Add(paletteIconKey, paletteIconValues);
		Dictionary<string, object> weightTarget = metadata;
		string weightKey = "Weight";
		// The typed Weight holds 0. The weight this export carries is the text "0.2613" at
		// SerializedValues position 4, paired with typeof(double) at Types position 4.
		double[] weightValues = new double[1];
		weightValues[0] = 0d;
		weightTarget.Add(weightKey, weightValues);
		Dictionary<string, object> smallIconTarget = metadata;
		string smallIconKey = "SmallIconPath";
		string[] smallIconValues = new string[1];
		smallIconValues[0] = null;
		smallIconTarget.Add(smallIconKey, smallIconValues);
		Dictionary<string, object> backgroundTarget = metadata;
		string backgroundKey = "BackgroundImagePath";
		string[] backgroundValues = new string[1];
		backgroundValues[0] = null;
		backgroundTarget.Add(backgroundKey, backgroundValues);
		Dictionary<string, object> tooltipTarget = metadata;
		string tooltipKey = "TooltipResourceKey";
		string[] tooltipValues = new string[1];
		tooltipValues[0] = null;
		tooltipTarget.Add(tooltipKey, tooltipValues);
		Dictionary<string, object> shortNameTarget = metadata;
		string shortNameKey = "ShortNameResourceKey";
		string[] shortNameValues = new string[1];
		shortNameValues[0] = null;
		shortNameTarget.Add(shortNameKey, shortNameValues);
		Dictionary<string, object> synonymsTarget = metadata;
		string synonymsKey = "SynonymResourceKeys";
		// Synonyms get an empty string array rather than null, so enumerating synonymsValues[0]
		// yields no items instead of failing on a null reference.
		IEnumerable<string>[] synonymsValues = new IEnumerable<string>[1];
		synonymsValues[0] = new string[0];
		synonymsTarget.Add(synonymsKey, synonymsValues);
		Dictionary<string, object> parentCategoryTarget = metadata;
		string parentCategoryKey = "ParentCategory";
		// ParentCategory holds a null Type, and ParentCategories below holds an empty Type array.
		// The parent is named only as text, at SerializedValues position 2.
		Type[] parentCategoryValues = new Type[1];
		parentCategoryValues[0] = null;
		parentCategoryTarget.Add(parentCategoryKey, parentCategoryValues);
		Dictionary<string, object> parentCategoriesTarget = metadata;
		string parentCategoriesKey = "ParentCategories";
		IEnumerable<Type>[] parentCategoriesValues = new IEnumerable<Type>[1];
		parentCategoriesValues[0] = new Type[0];
		parentCategoriesTarget.Add(parentCategoriesKey, parentCategoriesValues);
		Dictionary<string, object> keysTarget = metadata;
		string keysKey = "Keys";
		// Keys, Types and SerializedValues are parallel: position i in each of the three
		// five-element arrays belongs together. For example, position 4 pairs the Weight key,
		// typeof(double) and "0.2613". Reordering one array without the other two breaks that
		// pairing.
		IEnumerable<string>[] keysValues = new IEnumerable<string>[1];
		// keysArray is the same array as keysValues. Storing keyNames at keysIndex 0 therefore
		// fills the single slot of the array added under "Keys".
		IEnumerable<string>[] keysArray = keysValues;
		int keysIndex = 0;
		string[] keyNames = new string[5];
		keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
		keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
		keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
		keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
		keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
		keysArray[keysIndex] = keyNames;
		keysTarget.Add(keysKey, keysValues);
		Dictionary<string, object> typesTarget = metadata;
		string typesKey = "Types";
		IEnumerable<Type>[] typesValues = new IEnumerable<Type>[1];
		IEnumerable<Type>[] typesArray = typesValues;
		int typesIndex = 0;
		// Gives the expected type for each key, in the same order as keyNames: string, string,
		// string[], string, double.
		Type[] typeList = new Type[5];
		typeList[0] = typeof(string);
		typeList[1] = typeof(string);
		typeList[2] = typeof(string[]);
		typeList[3] = typeof(string);
		typeList[4] = typeof(double);
		typesArray[typesIndex] = typeList;
		typesTarget.Add(typesKey, typesValues);
		Dictionary<string, object> serializedTarget = metadata;
		string serializedKey = "SerializedValues";
		IEnumerable<string>[] serializedValues = new IEnumerable<string>[1];
		IEnumerable<string>[] serializedArray = serializedValues;
		int serializedIndex = 0;
		// Each text matches the key at the same position in keyNames. Position 0 is an
		// assembly-qualified type name, 1 the display name, 2 the parent category's braced
		// expanded name, 3 a pack URI for the icon, and 4 the weight.
		string[] serializedList = new string[5];
		serializedList[0] = "NationalInstruments.SystemDiagram.Design.DesktopEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
		serializedList[1] = "SDPalette_Ethernet";
		serializedList[2] = "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet";
		serializedList[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/EthernetPaletteCategory_40x40.xml";
		// Nothing here parses this text into a number. It uses '.' as the decimal separator, so
		// parsing it under a culture whose separator is a comma would not give 0.2613;
		// invariant-culture parsing matches it.
		serializedList[4] = "0.2613";
		serializedArray[serializedIndex] = serializedList;
		serializedTarget.Add(serializedKey, serializedValues);
		Dictionary<string, object> errorsTarget = metadata;
		string errorsKey = "MetadataErrorMessages";
		// MetadataErrorMessages is a plain one-element string[], not an array of
		// IEnumerable<string> like Keys and SerializedValues.
		string[] errorMessages = new string[1];
		errorMessages[0] = "";
		errorsTarget.Add(errorsKey, errorMessages);
		// ExportTypeIdentity repeats contractName character for character. If the contract name
		// changes, this text has to change with it for the two to stay equal.
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// Passes "ContractName", contractName, "Metadata", metadata, "Accessors" and an integer to
		// d, then gives that result with part to CachingStub0.CreateExportDefinition. The integer
		// is 33555949 here and is one higher in each following method.
		target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555949));
		// The returned array holds the single definition stored through target.
		return definitions;
	}

	/// <summary>
	/// Follows the same steps as agj for the Synchronization item. Only ExpandedItemName, the five
	/// serialized texts and the integer 33555950 differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> agk(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		ExportDefinition[] target = definitions;
		int index = 0;
		ComposablePartDefinition part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		// This is again sixteen Adds. If an entry is added to or removed from any of the five
		// methods, the capacity should follow the new count.
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		// Among the entries stored without an array wrapper, this expanded name is the only one
		// that differs from agj.
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Synchronization");
		metadata.Add("ErrorMessage", null);
		Dictionary<string, object> paletteIconTarget = metadata;
		string paletteIconKey = "PaletteIconPath";
		string[] paletteIconValues = new string[1];
		paletteIconValues[0] = null;
		paletteIconTarget.Add(paletteIconKey, paletteIconValues);
		Dictionary<string, object> weightTarget = metadata;
		string weightKey = "Weight";
		double[] weightValues = new double[1];
		weightValues[0] = 0d;
		weightTarget.Add(weightKey, weightValues);
		Dictionary<string, object> smallIconTarget = metadata;
		string smallIconKey = "SmallIconPath";
		string[] smallIconValues = new string[1];
		smallIconValues[0] = null;
		smallIconTarget.Add(smallIconKey, smallIconValues);
		Dictionary<string, object> backgroundTarget = metadata;
		string backgroundKey = "BackgroundImagePath";
		string[] backgroundValues = new string[1];
		backgroundValues[0] = null;
		backgroundTarget.Add(backgroundKey, backgroundValues);
		Dictionary<string, object> tooltipTarget = metadata;
		string tooltipKey = "TooltipResourceKey";
		string[] tooltipValues = new string[1];
		tooltipValues[0] = null;
		tooltipTarget.Add(tooltipKey, tooltipValues);
		Dictionary<string, object> shortNameTarget = metadata;
		string shortNameKey = "ShortNameResourceKey";
		string[] shortNameValues = new string[1];
		shortNameValues[0] = null;
		shortNameTarget.Add(shortNameKey, shortNameValues);
		Dictionary<string, object> synonymsTarget = metadata;
		string synonymsKey = "SynonymResourceKeys";
		IEnumerable<string>[] synonymsValues = new IEnumerable<string>[1];
		synonymsValues[0] = new string[0];
		synonymsTarget.Add(synonymsKey, synonymsValues);
		Dictionary<string, object> parentCategoryTarget = metadata;
		string parentCategoryKey = "ParentCategory";
		Type[] parentCategoryValues = new Type[1];
		parentCategoryValues[0] = null;
		parentCategoryTarget.Add(parentCategoryKey, parentCategoryValues);
		Dictionary<string, object> parentCategoriesTarget = metadata;
		string parentCategoriesKey = "ParentCategories";
		IEnumerable<Type>[] parentCategoriesValues = new IEnumerable<Type>[1];
		parentCategoriesValues[0] = new Type[0];
		parentCategoriesTarget.Add(parentCategoriesKey, parentCategoriesValues);
		Dictionary<string, object> keysTarget = metadata;
		string keysKey = "Keys";
		IEnumerable<string>[] keysValues = new IEnumerable<string>[1];
		IEnumerable<string>[] keysArray = keysValues;
		int keysIndex = 0;
		// The five key names are identical in all five methods; only the serialized texts paired
		// with them change.
		string[] keyNames = new string[5];
		keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
		keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
		keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
		keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
		keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
		keysArray[keysIndex] = keyNames;
		keysTarget.Add(keysKey, keysValues);
		Dictionary<string, object> typesTarget = metadata;
		string typesKey = "Types";
		IEnumerable<Type>[] typesValues = new IEnumerable<Type>[1];
		IEnumerable<Type>[] typesArray = typesValues;
		int typesIndex = 0;
		// The type list is identical in every method, so the pairing rules given in agj hold here
		// unchanged.
		Type[] typeList = new Type[5];
		typeList[0] = typeof(string);
		typeList[1] = typeof(string);
		typeList[2] = typeof(string[]);
		typeList[3] = typeof(string);
		typeList[4] = typeof(double);
		typesArray[typesIndex] = typeList;
		typesTarget.Add(typesKey, typesValues);
		Dictionary<string, object> serializedTarget = metadata;
		string serializedKey = "SerializedValues";
		IEnumerable<string>[] serializedValues = new IEnumerable<string>[1];
		IEnumerable<string>[] serializedArray = serializedValues;
		int serializedIndex = 0;
		string[] serializedList = new string[5];
		serializedList[0] = "NationalInstruments.SystemDiagram.Design.DesktopSynchronizationPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
		serializedList[1] = "SDPalette_Synchronization";
		// The parent text names Devices. agl uses the same parent text, while agj names a
		// different one.
		serializedList[2] = "{http://www.ni.com/SystemDesigner/Desktop}Devices";
		serializedList[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SynchronizationPaletteCategory_40x40.xml";
		// At "0.27", this weight lies between agj's "0.2613" and agl's "0.28". Across the five
		// methods the weights rise in file order.
		serializedList[4] = "0.27";
		serializedArray[serializedIndex] = serializedList;
		serializedTarget.Add(serializedKey, serializedValues);
		Dictionary<string, object> errorsTarget = metadata;
		string errorsKey = "MetadataErrorMessages";
		string[] errorMessages = new string[1];
		errorMessages[0] = "";
		errorsTarget.Add(errorsKey, errorMessages);
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The integer after "Accessors" is 33555950, one more than in agj.
		target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555950));
		return definitions;
	}

	/// <summary>
	/// Exports the WirelessDesignAndTest item with the same construction. Its expanded name is the
	/// parent text used at SerializedValues position 2 by agm and agn.
	/// </summary>
	internal static IEnumerable<ExportDefinition> agl(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		ExportDefinition[] target = definitions;
		int index = 0;
		ComposablePartDefinition part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		// This expanded name matches the parent text in agm and agn exactly. Renaming it here
		// without changing them would leave both naming a parent that no method in this class
		// exports.
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest");
		metadata.Add("ErrorMessage", null);
		Dictionary<string, object> paletteIconTarget = metadata;
		string paletteIconKey = "PaletteIconPath";
		string[] paletteIconValues = new string[1];
		paletteIconValues[0] = null;
		paletteIconTarget.Add(paletteIconKey, paletteIconValues);
		Dictionary<string, object> weightTarget = metadata;
		string weightKey = "Weight";
		double[] weightValues = new double[1];
		weightValues[0] = 0d;
		weightTarget.Add(weightKey, weightValues);
		Dictionary<string, object> smallIconTarget = metadata;
		string smallIconKey = "SmallIconPath";
		string[] smallIconValues = new string[1];
		smallIconValues[0] = null;
		smallIconTarget.Add(smallIconKey, smallIconValues);
		Dictionary<string, object> backgroundTarget = metadata;
		string backgroundKey = "BackgroundImagePath";
		string[] backgroundValues = new string[1];
		backgroundValues[0] = null;
		backgroundTarget.Add(backgroundKey, backgroundValues);
		Dictionary<string, object> tooltipTarget = metadata;
		string tooltipKey = "TooltipResourceKey";
		string[] tooltipValues = new string[1];
		tooltipValues[0] = null;
		tooltipTarget.Add(tooltipKey, tooltipValues);
		Dictionary<string, object> shortNameTarget = metadata;
		string shortNameKey = "ShortNameResourceKey";
		string[] shortNameValues = new string[1];
		shortNameValues[0] = null;
		shortNameTarget.Add(shortNameKey, shortNameValues);
		Dictionary<string, object> synonymsTarget = metadata;
		string synonymsKey = "SynonymResourceKeys";
		IEnumerable<string>[] synonymsValues = new IEnumerable<string>[1];
		synonymsValues[0] = new string[0];
		synonymsTarget.Add(synonymsKey, synonymsValues);
		Dictionary<string, object> parentCategoryTarget = metadata;
		string parentCategoryKey = "ParentCategory";
		Type[] parentCategoryValues = new Type[1];
		parentCategoryValues[0] = null;
		parentCategoryTarget.Add(parentCategoryKey, parentCategoryValues);
		Dictionary<string, object> parentCategoriesTarget = metadata;
		string parentCategoriesKey = "ParentCategories";
		IEnumerable<Type>[] parentCategoriesValues = new IEnumerable<Type>[1];
		parentCategoriesValues[0] = new Type[0];
		parentCategoriesTarget.Add(parentCategoriesKey, parentCategoriesValues);
		Dictionary<string, object> keysTarget = metadata;
		string keysKey = "Keys";
		IEnumerable<string>[] keysValues = new IEnumerable<string>[1];
		IEnumerable<string>[] keysArray = keysValues;
		int keysIndex = 0;
		string[] keyNames = new string[5];
		keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
		keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
		keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
		keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
		keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
		keysArray[keysIndex] = keyNames;
		keysTarget.Add(keysKey, keysValues);
		Dictionary<string, object> typesTarget = metadata;
		string typesKey = "Types";
		IEnumerable<Type>[] typesValues = new IEnumerable<Type>[1];
		IEnumerable<Type>[] typesArray = typesValues;
		int typesIndex = 0;
		Type[] typeList = new Type[5];
		typeList[0] = typeof(string);
		typeList[1] = typeof(string);
		typeList[2] = typeof(string[]);
		typeList[3] = typeof(string);
		typeList[4] = typeof(double);
		typesArray[typesIndex] = typeList;
		typesTarget.Add(typesKey, typesValues);
		Dictionary<string, object> serializedTarget = metadata;
		string serializedKey = "SerializedValues";
		IEnumerable<string>[] serializedValues = new IEnumerable<string>[1];
		IEnumerable<string>[] serializedArray = serializedValues;
		int serializedIndex = 0;
		string[] serializedList = new string[5];
		serializedList[0] = "NationalInstruments.SystemDiagram.Design.DesktopWirelessDesignAndTestPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
		serializedList[1] = "SDPalette_Wireless_Design_and_Test";
		// This uses the same Devices parent text as agk.
		serializedList[2] = "{http://www.ni.com/SystemDesigner/Desktop}Devices";
		serializedList[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WirelessDesignAndTestPaletteCategory_40x40.xml";
		// "0.28" leaves a gap of 0.001 to agm's "0.281" and another 0.001 to agn's "0.282".
		serializedList[4] = "0.28";
		serializedArray[serializedIndex] = serializedList;
		serializedTarget.Add(serializedKey, serializedValues);
		Dictionary<string, object> errorsTarget = metadata;
		string errorsKey = "MetadataErrorMessages";
		string[] errorMessages = new string[1];
		errorMessages[0] = "";
		errorsTarget.Add(errorsKey, errorMessages);
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The integer is 33555951, continuing the one-per-method sequence.
		target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555951));
		return definitions;
	}

	/// <summary>
	/// Exports the NetworkAnalyzers item. Its parent text points at the expanded name that agl
	/// exports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> agm(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		ExportDefinition[] target = definitions;
		int index = 0;
		ComposablePartDefinition part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		// Only the expanded name and the serialized texts set this export apart from the other
		// four.
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}NetworkAnalyzers");
		metadata.Add("ErrorMessage", null);
		Dictionary<string, object> paletteIconTarget = metadata;
		string paletteIconKey = "PaletteIconPath";
		string[] paletteIconValues = new string[1];
		paletteIconValues[0] = null;
		paletteIconTarget.Add(paletteIconKey, paletteIconValues);
		Dictionary<string, object> weightTarget = metadata;
		string weightKey = "Weight";
		double[] weightValues = new double[1];
		weightValues[0] = 0d;
		weightTarget.Add(weightKey, weightValues);
		Dictionary<string, object> smallIconTarget = metadata;
		string smallIconKey = "SmallIconPath";
		string[] smallIconValues = new string[1];
		smallIconValues[0] = null;
		smallIconTarget.Add(smallIconKey, smallIconValues);
		Dictionary<string, object> backgroundTarget = metadata;
		string backgroundKey = "BackgroundImagePath";
		string[] backgroundValues = new string[1];
		backgroundValues[0] = null;
		backgroundTarget.Add(backgroundKey, backgroundValues);
		Dictionary<string, object> tooltipTarget = metadata;
		string tooltipKey = "TooltipResourceKey";
		string[] tooltipValues = new string[1];
		tooltipValues[0] = null;
		tooltipTarget.Add(tooltipKey, tooltipValues);
		Dictionary<string, object> shortNameTarget = metadata;
		string shortNameKey = "ShortNameResourceKey";
		string[] shortNameValues = new string[1];
		shortNameValues[0] = null;
		shortNameTarget.Add(shortNameKey, shortNameValues);
		Dictionary<string, object> synonymsTarget = metadata;
		string synonymsKey = "SynonymResourceKeys";
		IEnumerable<string>[] synonymsValues = new IEnumerable<string>[1];
		synonymsValues[0] = new string[0];
		synonymsTarget.Add(synonymsKey, synonymsValues);
		Dictionary<string, object> parentCategoryTarget = metadata;
		string parentCategoryKey = "ParentCategory";
		Type[] parentCategoryValues = new Type[1];
		parentCategoryValues[0] = null;
		parentCategoryTarget.Add(parentCategoryKey, parentCategoryValues);
		Dictionary<string, object> parentCategoriesTarget = metadata;
		string parentCategoriesKey = "ParentCategories";
		IEnumerable<Type>[] parentCategoriesValues = new IEnumerable<Type>[1];
		parentCategoriesValues[0] = new Type[0];
		parentCategoriesTarget.Add(parentCategoriesKey, parentCategoriesValues);
		Dictionary<string, object> keysTarget = metadata;
		string keysKey = "Keys";
		IEnumerable<string>[] keysValues = new IEnumerable<string>[1];
		IEnumerable<string>[] keysArray = keysValues;
		int keysIndex = 0;
		string[] keyNames = new string[5];
		keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
		keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
		keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
		keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
		keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
		keysArray[keysIndex] = keyNames;
		keysTarget.Add(keysKey, keysValues);
		Dictionary<string, object> typesTarget = metadata;
		string typesKey = "Types";
		IEnumerable<Type>[] typesValues = new IEnumerable<Type>[1];
		IEnumerable<Type>[] typesArray = typesValues;
		int typesIndex = 0;
		Type[] typeList = new Type[5];
		typeList[0] = typeof(string);
		typeList[1] = typeof(string);
		typeList[2] = typeof(string[]);
		typeList[3] = typeof(string);
		typeList[4] = typeof(double);
		typesArray[typesIndex] = typeList;
		typesTarget.Add(typesKey, typesValues);
		Dictionary<string, object> serializedTarget = metadata;
		string serializedKey = "SerializedValues";
		IEnumerable<string>[] serializedValues = new IEnumerable<string>[1];
		IEnumerable<string>[] serializedArray = serializedValues;
		int serializedIndex = 0;
		string[] serializedList = new string[5];
		serializedList[0] = "NationalInstruments.SystemDiagram.Design.DesktopNetworkAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
		serializedList[1] = "SDPalette_Network_Analyzers";
		// This text equals agl's ExpandedItemName, which ties this category to the one agl
		// exports.
		serializedList[2] = "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest";
		serializedList[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/NetworkAnalyzersPaletteCategory_40x40.xml";
		// Weight "0.281" is above agl's "0.28" and below agn's "0.282".
		serializedList[4] = "0.281";
		serializedArray[serializedIndex] = serializedList;
		serializedTarget.Add(serializedKey, serializedValues);
		Dictionary<string, object> errorsTarget = metadata;
		string errorsKey = "MetadataErrorMessages";
		string[] errorMessages = new string[1];
		errorMessages[0] = "";
		errorsTarget.Add(errorsKey, errorMessages);
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The integer is 33555952, one more than in agl.
		target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555952));
		return definitions;
	}

	/// <summary>
	/// Exports the PowerSensors item with the same construction as the other four. It shares agm's
	/// parent text and has the largest weight in this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> agn(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] definitions = new ExportDefinition[1];
		ExportDefinition[] target = definitions;
		int index = 0;
		ComposablePartDefinition part = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		// This expanded name differs from agm's only in its local part after the braced namespace;
		// both use the same namespace.
		metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}PowerSensors");
		metadata.Add("ErrorMessage", null);
		Dictionary<string, object> paletteIconTarget = metadata;
		string paletteIconKey = "PaletteIconPath";
		string[] paletteIconValues = new string[1];
		paletteIconValues[0] = null;
		paletteIconTarget.Add(paletteIconKey, paletteIconValues);
		Dictionary<string, object> weightTarget = metadata;
		string weightKey = "Weight";
		double[] weightValues = new double[1];
		weightValues[0] = 0d;
		weightTarget.Add(weightKey, weightValues);
		Dictionary<string, object> smallIconTarget = metadata;
		string smallIconKey = "SmallIconPath";
		string[] smallIconValues = new string[1];
		smallIconValues[0] = null;
		smallIconTarget.Add(smallIconKey, smallIconValues);
		Dictionary<string, object> backgroundTarget = metadata;
		string backgroundKey = "BackgroundImagePath";
		string[] backgroundValues = new string[1];
		backgroundValues[0] = null;
		backgroundTarget.Add(backgroundKey, backgroundValues);
		Dictionary<string, object> tooltipTarget = metadata;
		string tooltipKey = "TooltipResourceKey";
		string[] tooltipValues = new string[1];
		tooltipValues[0] = null;
		tooltipTarget.Add(tooltipKey, tooltipValues);
		Dictionary<string, object> shortNameTarget = metadata;
		string shortNameKey = "ShortNameResourceKey";
		string[] shortNameValues = new string[1];
		shortNameValues[0] = null;
		shortNameTarget.Add(shortNameKey, shortNameValues);
		Dictionary<string, object> synonymsTarget = metadata;
		string synonymsKey = "SynonymResourceKeys";
		IEnumerable<string>[] synonymsValues = new IEnumerable<string>[1];
		synonymsValues[0] = new string[0];
		synonymsTarget.Add(synonymsKey, synonymsValues);
		Dictionary<string, object> parentCategoryTarget = metadata;
		string parentCategoryKey = "ParentCategory";
		Type[] parentCategoryValues = new Type[1];
		parentCategoryValues[0] = null;
		parentCategoryTarget.Add(parentCategoryKey, parentCategoryValues);
		Dictionary<string, object> parentCategoriesTarget = metadata;
		string parentCategoriesKey = "ParentCategories";
		IEnumerable<Type>[] parentCategoriesValues = new IEnumerable<Type>[1];
		parentCategoriesValues[0] = new Type[0];
		parentCategoriesTarget.Add(parentCategoriesKey, parentCategoriesValues);
		Dictionary<string, object> keysTarget = metadata;
		string keysKey = "Keys";
		IEnumerable<string>[] keysValues = new IEnumerable<string>[1];
		IEnumerable<string>[] keysArray = keysValues;
		int keysIndex = 0;
		string[] keyNames = new string[5];
		keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
		keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
		keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
		keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
		keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
		keysArray[keysIndex] = keyNames;
		keysTarget.Add(keysKey, keysValues);
		Dictionary<string, object> typesTarget = metadata;
		string typesKey = "Types";
		IEnumerable<Type>[] typesValues = new IEnumerable<Type>[1];
		IEnumerable<Type>[] typesArray = typesValues;
		int typesIndex = 0;
		Type[] typeList = new Type[5];
		typeList[0] = typeof(string);
		typeList[1] = typeof(string);
		typeList[2] = typeof(string[]);
		typeList[3] = typeof(string);
		typeList[4] = typeof(double);
		typesArray[typesIndex] = typeList;
		typesTarget.Add(typesKey, typesValues);
		Dictionary<string, object> serializedTarget = metadata;
		string serializedKey = "SerializedValues";
		IEnumerable<string>[] serializedValues = new IEnumerable<string>[1];
		IEnumerable<string>[] serializedArray = serializedValues;
		int serializedIndex = 0;
		string[] serializedList = new string[5];
		serializedList[0] = "NationalInstruments.SystemDiagram.Design.DesktopPowerSensorsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
		serializedList[1] = "SDPalette_Power_Sensors";
		// This is the same parent text as agm, so both name agl's expanded item.
		serializedList[2] = "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest";
		serializedList[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSensorsPaletteCategory_40x40.xml";
		// At "0.282", this is the largest weight text in this class, 0.001 above agm's.
		serializedList[4] = "0.282";
		serializedArray[serializedIndex] = serializedList;
		serializedTarget.Add(serializedKey, serializedValues);
		Dictionary<string, object> errorsTarget = metadata;
		string errorsKey = "MetadataErrorMessages";
		string[] errorMessages = new string[1];
		errorMessages[0] = "";
		errorsTarget.Add(errorsKey, errorMessages);
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The integer 33555953 is the last in the sequence that starts at 33555949 in agj.
		target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555953));
		return definitions;
	}
}
