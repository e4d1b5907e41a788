/*
 * Builds MEF export definitions for five palette categories, one static method per category. Each
 * method takes the ComposablePartDefinition it belongs to and returns a one-element
 * ExportDefinition array. Every method follows the same path: it fills a 16-entry metadata
 * dictionary, then passes the contract-name key and value, the metadata key and dictionary, and an
 * "Accessors" number to StandardDictionaryGeneratorStub.d. That result goes, together with the
 * part, to CachingStub0.CreateExportDefinition. The methods share no fields and each allocates its
 * own dictionary and arrays, so no method needs another to run first. Only the expanded item name,
 * the five serialized values and the Accessors number differ between methods, and ahv's serialized
 * parent name is the exact string ahu uses as its expanded item name.
 */
#pragma warning disable 1591

using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the single export for the first of three categories that share one parent name. The
    /// part argument is never inspected here; it is only forwarded to CreateExportDefinition, so
    /// the returned definition belongs to whichever part the caller passes.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ExportDefinition> ahr(ComposablePartDefinition part)
    {
        // The array has exactly one slot because this method registers one export. exportArray and
        // exports name the same array, so the write through exportArray at the end is what the
        // caller receives from the return.
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] exportArray = exports;
        int exportIndex = 0;
        ComposablePartDefinition partDefinition = part;
        // This contract name string is repeated verbatim as the ExportTypeIdentity entry at the
        // end of the dictionary. Changing one without the other would leave the two values
        // disagreeing.
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        // The capacity of 16 equals the number of entries added below, from ExpandedItemName
        // through ExportTypeIdentity, so the dictionary fills without resizing. Dictionary.Add
        // throws on a repeated key, so each key may be added only once.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // The expanded item name identifies this category. ahr, ahs and aht later name one common
        // parent at SerializedValues index 2, while ahu's expanded item name is the parent that
        // ahv names.
        metadata.Add("ExpandedItemName", (object) "{http://www.ni.com/SystemDesigner/Pxi}VehicleCommunicationBuses");
        // ErrorMessage, like ExpandedItemName and ExportTypeIdentity, is stored as a bare value
        // rather than wrapped in an array; here that value is null.
        metadata.Add("ErrorMessage", (object) null);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        // From here on, each property-style entry wraps its value in a one-element array of the
        // property's type. For example, this entry is a Type[1] holding null and Weight is a
        // double[1] holding 0. The one-element shape is kept even when the wrapped value is null
        // or empty.
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object) parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> paletteIconPathTarget = metadata;
        string paletteIconPathKey = "PaletteIconPath";
        string[] paletteIconPathValues = new string[1];
        paletteIconPathValues[0] = null;
        paletteIconPathTarget.Add(paletteIconPathKey, (object) paletteIconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        // The Weight entry holds the default 0. This category's own weight, 0.817, appears
        // separately as text at SerializedValues index 4.
        double[] weightValues = new double[1];
        weightValues[0] = 0;
        weightTarget.Add(weightKey, (object) weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconPathTarget = metadata;
        string smallIconPathKey = "SmallIconPath";
        string[] smallIconPathValues = new string[1];
        smallIconPathValues[0] = null;
        smallIconPathTarget.Add(smallIconPathKey, (object) smallIconPathValues);
        System.Collections.Generic.Dictionary<string, object> backgroundImagePathTarget = metadata;
        string backgroundImagePathKey = "BackgroundImagePath";
        string[] backgroundImagePathValues = new string[1];
        backgroundImagePathValues[0] = null;
        backgroundImagePathTarget.Add(backgroundImagePathKey, (object) backgroundImagePathValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object) tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object) shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
        string synonymsKey = "SynonymResourceKeys";
        // The synonyms entry wraps an empty string array rather than null, so code that enumerates
        // the inner value sees zero items instead of a null reference.
        System.Collections.Generic.IEnumerable<string>[] synonymsValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymsValues[0] = new string[0];
        synonymsTarget.Add(synonymsKey, (object) synonymsValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        // ParentCategories wraps an empty Type array, while the singular ParentCategory entry
        // above wraps null. The two keys differ both in name and in the shape of their value.
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object) parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        // Keys, Types and SerializedValues form three parallel five-element arrays, each wrapped
        // in a one-element outer array. Position i in one array describes the same property as
        // position i in the other two.
        string keysName = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        // keysArray is another reference to keysValues, so storing metadataKeys through keysArray
        // fills the very array added to the dictionary on the next step.
        System.Collections.Generic.IEnumerable<string>[] keysArray = keysValues;
        int keysIndex = 0;
        // The order of these keys must match the order of Types and SerializedValues below. For
        // example, index 4 pairs the Weight key with typeof(double) and the text "0.817";
        // reordering only one array would pair a key with the wrong type and value.
        string[] metadataKeys = new string[5];
        metadataKeys[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        metadataKeys[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        metadataKeys[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        metadataKeys[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        metadataKeys[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysArray[keysIndex] = metadataKeys;
        keysTarget.Add(keysName, (object) keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesName = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesArray = typesValues;
        int typesIndex = 0;
        // Each entry gives the declared type of the property at the same index. Index 2 is
        // string[] for ParentCategories, while index 2 of SerializedValues carries one name as
        // text.
        System.Type[] metadataTypes = new System.Type[5];
        metadataTypes[0] = typeof (string);
        metadataTypes[1] = typeof (string);
        metadataTypes[2] = typeof (string[]);
        metadataTypes[3] = typeof (string);
        metadataTypes[4] = typeof (double);
        typesArray[typesIndex] = metadataTypes;
        typesTarget.Add(typesName, (object) typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedName = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedArray = serializedValues;
        int serializedIndex = 0;
        // All five values are held as strings whatever their declared type. The double at index 4
        // therefore appears as "0.817", and the string[] at index 2 appears as a single name.
        string[] metadataSerialized = new string[5];
        // Index 0 is an assembly-qualified type name for this category's class and pairs with the
        // AssemblyType key.
        metadataSerialized[0] = "NationalInstruments.SystemDiagram.Design.PxiVehicleCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
        metadataSerialized[1] = "SDPalette_Vehicle_Communication_Buses";
        // This parent name is the same string that ahs and aht place at index 2, which makes the
        // three categories siblings.
        metadataSerialized[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
        // Index 3 is a WPF pack URI to this category's 40x40 icon resource and pairs with the
        // PaletteIconPath key.
        metadataSerialized[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml";
        // The weights across the file are 0.817, 0.818, 0.819, 0.83 and 0.831, in method order.
        // This is the smallest of the three that share a parent.
        metadataSerialized[4] = "0.817";
        serializedArray[serializedIndex] = metadataSerialized;
        serializedTarget.Add(serializedName, (object) serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorMessagesTarget = metadata;
        string errorMessagesKey = "MetadataErrorMessages";
        // MetadataErrorMessages keeps the one-element array shape, holding a single string.
        string[] errorMessagesValues = new string[1];
        errorMessagesValues[0] = "";
        errorMessagesTarget.Add(errorMessagesKey, (object) errorMessagesValues);
        // ExportTypeIdentity repeats the contract name string exactly. It is the sixteenth and
        // last entry, which is the count the capacity of 16 was sized for.
        metadata.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // d receives the contract-name key and value, the metadata key and the filled dictionary,
        // then "Accessors" with 33555897. Its result and the part go to CreateExportDefinition.
        // The Accessors numbers run from 33555897 to 33555901 across the five methods, one per
        // method, so no two exports carry the same number.
        exportArray[exportIndex] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object) 33555897));
        // Returns the array itself as an IEnumerable, so the caller enumerates exactly one
        // ExportDefinition.
        return exports;
    }

    /// <summary>
    /// Same construction as ahr, with a different expanded item name, category type name, display
    /// name, icon path, weight of 0.818 and Accessors number of 33555898. The parent name at index
    /// 2 is the same string ahr uses.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ExportDefinition> ahs(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] exportArray = exports;
        int exportIndex = 0;
        ComposablePartDefinition partDefinition = part;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        // The sixteen keys, and the order they are added in, are the same as in ahr; only the
        // values differ. This keeps the capacity of 16 exact here as well.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This expanded item name is distinct from the other four methods' names, so each export
        // names a different category.
        metadata.Add("ExpandedItemName", (object) "{http://www.ni.com/SystemDesigner/Pxi}MachineVision");
        metadata.Add("ErrorMessage", (object) null);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object) parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> paletteIconPathTarget = metadata;
        string paletteIconPathKey = "PaletteIconPath";
        string[] paletteIconPathValues = new string[1];
        paletteIconPathValues[0] = null;
        paletteIconPathTarget.Add(paletteIconPathKey, (object) paletteIconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        // The Weight entry stays 0, even though this category's weight text is 0.818 at
        // SerializedValues index 4.
        weightValues[0] = 0;
        weightTarget.Add(weightKey, (object) weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconPathTarget = metadata;
        string smallIconPathKey = "SmallIconPath";
        string[] smallIconPathValues = new string[1];
        smallIconPathValues[0] = null;
        smallIconPathTarget.Add(smallIconPathKey, (object) smallIconPathValues);
        System.Collections.Generic.Dictionary<string, object> backgroundImagePathTarget = metadata;
        string backgroundImagePathKey = "BackgroundImagePath";
        string[] backgroundImagePathValues = new string[1];
        backgroundImagePathValues[0] = null;
        backgroundImagePathTarget.Add(backgroundImagePathKey, (object) backgroundImagePathValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object) tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object) shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
        string synonymsKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymsValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymsValues[0] = new string[0];
        synonymsTarget.Add(synonymsKey, (object) synonymsValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object) parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysName = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysArray = keysValues;
        int keysIndex = 0;
        // Trace for this method: index 0 pairs AssemblyType, string and the category type name;
        // index 1 pairs DisplayName, string and the display key; index 4 pairs Weight, double and
        // "0.818".
        string[] metadataKeys = new string[5];
        metadataKeys[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        metadataKeys[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        metadataKeys[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        metadataKeys[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        metadataKeys[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysArray[keysIndex] = metadataKeys;
        keysTarget.Add(keysName, (object) keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesName = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesArray = typesValues;
        int typesIndex = 0;
        // These five types are the same as in every other method, so only the serialized strings
        // change from one category to the next.
        System.Type[] metadataTypes = new System.Type[5];
        metadataTypes[0] = typeof (string);
        metadataTypes[1] = typeof (string);
        metadataTypes[2] = typeof (string[]);
        metadataTypes[3] = typeof (string);
        metadataTypes[4] = typeof (double);
        typesArray[typesIndex] = metadataTypes;
        typesTarget.Add(typesName, (object) typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedName = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedArray = serializedValues;
        int serializedIndex = 0;
        string[] metadataSerialized = new string[5];
        metadataSerialized[0] = "NationalInstruments.SystemDiagram.Design.PxiMachineVisionPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
        metadataSerialized[1] = "SDPalette_Machine_Vision";
        // Same parent name as ahr and aht, keeping these three categories at one level.
        metadataSerialized[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
        metadataSerialized[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MachineVisionPaletteCategory_40x40.xml";
        // 0.818 lies between ahr's 0.817 and aht's 0.819, the three weights stepping up by one
        // thousandth in method order.
        metadataSerialized[4] = "0.818";
        serializedArray[serializedIndex] = metadataSerialized;
        serializedTarget.Add(serializedName, (object) serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorMessagesTarget = metadata;
        string errorMessagesKey = "MetadataErrorMessages";
        string[] errorMessagesValues = new string[1];
        errorMessagesValues[0] = "";
        errorMessagesTarget.Add(errorMessagesKey, (object) errorMessagesValues);
        metadata.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The Accessors number 33555898 is ahr's number plus one.
        exportArray[exportIndex] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object) 33555898));
        // The array returned holds the single export written through exportArray.
        return exports;
    }

    /// <summary>
    /// Builds the export for the third category under the parent shared with ahr and ahs, with a
    /// weight of 0.819 and an Accessors number of 33555899.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ExportDefinition> aht(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] exportArray = exports;
        int exportIndex = 0;
        ComposablePartDefinition partDefinition = part;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This expanded item name differs from ahr's and ahs's, although all three name the same
        // parent at SerializedValues index 2.
        metadata.Add("ExpandedItemName", (object) "{http://www.ni.com/SystemDesigner/Pxi}MotionControl");
        metadata.Add("ErrorMessage", (object) null);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object) parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> paletteIconPathTarget = metadata;
        string paletteIconPathKey = "PaletteIconPath";
        string[] paletteIconPathValues = new string[1];
        paletteIconPathValues[0] = null;
        paletteIconPathTarget.Add(paletteIconPathKey, (object) paletteIconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        // The Weight entry stays 0; this category's weight, 0.819, is carried as text at
        // SerializedValues index 4.
        weightValues[0] = 0;
        weightTarget.Add(weightKey, (object) weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconPathTarget = metadata;
        string smallIconPathKey = "SmallIconPath";
        string[] smallIconPathValues = new string[1];
        smallIconPathValues[0] = null;
        smallIconPathTarget.Add(smallIconPathKey, (object) smallIconPathValues);
        System.Collections.Generic.Dictionary<string, object> backgroundImagePathTarget = metadata;
        string backgroundImagePathKey = "BackgroundImagePath";
        string[] backgroundImagePathValues = new string[1];
        backgroundImagePathValues[0] = null;
        backgroundImagePathTarget.Add(backgroundImagePathKey, (object) backgroundImagePathValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object) tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object) shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
        string synonymsKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymsValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymsValues[0] = new string[0];
        synonymsTarget.Add(synonymsKey, (object) synonymsValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object) parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysName = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysArray = keysValues;
        int keysIndex = 0;
        // Trace for this method: index 3 pairs PaletteIconPath, string and this category's pack
        // URI; index 4 pairs Weight, double and "0.819".
        string[] metadataKeys = new string[5];
        metadataKeys[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        metadataKeys[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        metadataKeys[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        metadataKeys[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        metadataKeys[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysArray[keysIndex] = metadataKeys;
        keysTarget.Add(keysName, (object) keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesName = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesArray = typesValues;
        int typesIndex = 0;
        System.Type[] metadataTypes = new System.Type[5];
        metadataTypes[0] = typeof (string);
        metadataTypes[1] = typeof (string);
        metadataTypes[2] = typeof (string[]);
        metadataTypes[3] = typeof (string);
        metadataTypes[4] = typeof (double);
        typesArray[typesIndex] = metadataTypes;
        typesTarget.Add(typesName, (object) typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedName = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedArray = serializedValues;
        int serializedIndex = 0;
        string[] metadataSerialized = new string[5];
        // Index 0 names this category's class as an assembly-qualified type name, matching the
        // AssemblyType key.
        metadataSerialized[0] = "NationalInstruments.SystemDiagram.Design.PxiMotionControlPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
        metadataSerialized[1] = "SDPalette_Motion_Control";
        // Same parent name as ahr and ahs, so these three categories are siblings at one level.
        metadataSerialized[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
        metadataSerialized[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml";
        // With 0.819, the sibling weights run 0.817, 0.818 and 0.819, increasing in the same order
        // as the methods.
        metadataSerialized[4] = "0.819";
        serializedArray[serializedIndex] = metadataSerialized;
        serializedTarget.Add(serializedName, (object) serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorMessagesTarget = metadata;
        string errorMessagesKey = "MetadataErrorMessages";
        string[] errorMessagesValues = new string[1];
        errorMessagesValues[0] = "";
        errorMessagesTarget.Add(errorMessagesKey, (object) errorMessagesValues);
        metadata.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The Accessors number 33555899 is third in the consecutive run that starts at 33555897.
        exportArray[exportIndex] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object) 33555899));
        return exports;
    }

    /// <summary>
    /// Builds the export whose expanded item name ahv later names as its parent, so this category
    /// sits one level above ahv's. Its own parent at index 2 differs from the parent shared by the
    /// first three methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ExportDefinition> ahu(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] exportArray = exports;
        int exportIndex = 0;
        ComposablePartDefinition partDefinition = part;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This expanded item name is the exact string at SerializedValues index 2 in ahv. Renaming
        // it here without changing ahv breaks that match.
        metadata.Add("ExpandedItemName", (object) "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation");
        metadata.Add("ErrorMessage", (object) null);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object) parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> paletteIconPathTarget = metadata;
        string paletteIconPathKey = "PaletteIconPath";
        string[] paletteIconPathValues = new string[1];
        paletteIconPathValues[0] = null;
        paletteIconPathTarget.Add(paletteIconPathKey, (object) paletteIconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        // The Weight entry stays 0; this category's weight text, 0.83, is at SerializedValues
        // index 4.
        weightValues[0] = 0;
        weightTarget.Add(weightKey, (object) weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconPathTarget = metadata;
        string smallIconPathKey = "SmallIconPath";
        string[] smallIconPathValues = new string[1];
        smallIconPathValues[0] = null;
        smallIconPathTarget.Add(smallIconPathKey, (object) smallIconPathValues);
        System.Collections.Generic.Dictionary<string, object> backgroundImagePathTarget = metadata;
        string backgroundImagePathKey = "BackgroundImagePath";
        string[] backgroundImagePathValues = new string[1];
        backgroundImagePathValues[0] = null;
        backgroundImagePathTarget.Add(backgroundImagePathKey, (object) backgroundImagePathValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object) tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object) shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
        string synonymsKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymsValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymsValues[0] = new string[0];
        synonymsTarget.Add(synonymsKey, (object) synonymsValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object) parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysName = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysArray = keysValues;
        int keysIndex = 0;
        // Trace for this method: index 2 pairs ParentCategories, string[] and a parent name that
        // differs from the first three methods'; index 4 pairs Weight, double and "0.83".
        string[] metadataKeys = new string[5];
        metadataKeys[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        metadataKeys[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        metadataKeys[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        metadataKeys[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        metadataKeys[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysArray[keysIndex] = metadataKeys;
        keysTarget.Add(keysName, (object) keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesName = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesArray = typesValues;
        int typesIndex = 0;
        System.Type[] metadataTypes = new System.Type[5];
        metadataTypes[0] = typeof (string);
        metadataTypes[1] = typeof (string);
        metadataTypes[2] = typeof (string[]);
        metadataTypes[3] = typeof (string);
        metadataTypes[4] = typeof (double);
        typesArray[typesIndex] = metadataTypes;
        typesTarget.Add(typesName, (object) typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedName = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedArray = serializedValues;
        int serializedIndex = 0;
        string[] metadataSerialized = new string[5];
        // Index 0 names this category's class, the category that ahv's entry points to as its
        // parent.
        metadataSerialized[0] = "NationalInstruments.SystemDiagram.Design.PxiElectronicTestAndInstrumentationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
        metadataSerialized[1] = "SDPalette_Electronic_Test_and_Instrumentation";
        // This parent name differs from the one shared by ahr, ahs and aht.
        metadataSerialized[2] = "{http://www.ni.com/SystemDesigner/Pxi}PXIModules";
        metadataSerialized[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/ElectronicTestAndInstrumentationPaletteCategory_40x40.xml";
        // Written with two decimals, 0.83 equals 0.830 when read as a number, so it falls between
        // aht's 0.819 and ahv's 0.831.
        metadataSerialized[4] = "0.83";
        serializedArray[serializedIndex] = metadataSerialized;
        serializedTarget.Add(serializedName, (object) serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorMessagesTarget = metadata;
        string errorMessagesKey = "MetadataErrorMessages";
        string[] errorMessagesValues = new string[1];
        errorMessagesValues[0] = "";
        errorMessagesTarget.Add(errorMessagesKey, (object) errorMessagesValues);
        metadata.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The Accessors number 33555900 is fourth in the consecutive run.
        exportArray[exportIndex] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object) 33555900));
        // The array returned holds this method's single export.
        return exports;
    }

    /// <summary>
    /// Builds the export for the category nested under ahu's: SerializedValues index 2 in this
    /// method holds ahu's expanded item name. Its weight is 0.831 and its Accessors number is
    /// 33555901.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ExportDefinition> ahv(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] exportArray = exports;
        int exportIndex = 0;
        ComposablePartDefinition partDefinition = part;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This expanded item name differs from every other method's; no method in this file names
        // it as a parent.
        metadata.Add("ExpandedItemName", (object) "{http://www.ni.com/SystemDesigner/Pxi}Amplifiers");
        metadata.Add("ErrorMessage", (object) null);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object) parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> paletteIconPathTarget = metadata;
        string paletteIconPathKey = "PaletteIconPath";
        string[] paletteIconPathValues = new string[1];
        paletteIconPathValues[0] = null;
        paletteIconPathTarget.Add(paletteIconPathKey, (object) paletteIconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        // The Weight entry stays 0; 0.831 is carried as text at SerializedValues index 4.
        weightValues[0] = 0;
        weightTarget.Add(weightKey, (object) weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconPathTarget = metadata;
        string smallIconPathKey = "SmallIconPath";
        string[] smallIconPathValues = new string[1];
        smallIconPathValues[0] = null;
        smallIconPathTarget.Add(smallIconPathKey, (object) smallIconPathValues);
        System.Collections.Generic.Dictionary<string, object> backgroundImagePathTarget = metadata;
        string backgroundImagePathKey = "BackgroundImagePath";
        string[] backgroundImagePathValues = new string[1];
        backgroundImagePathValues[0] = null;
        backgroundImagePathTarget.Add(backgroundImagePathKey, (object) backgroundImagePathValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object) tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object) shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymsTarget = metadata;
        string synonymsKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymsValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymsValues[0] = new string[0];
        synonymsTarget.Add(synonymsKey, (object) synonymsValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object) parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysName = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysArray = keysValues;
        int keysIndex = 0;
        // Trace for this method: index 1 pairs DisplayName, string and this category's display
        // key; index 2 pairs ParentCategories, string[] and ahu's expanded item name.
        string[] metadataKeys = new string[5];
        metadataKeys[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        metadataKeys[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        metadataKeys[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        metadataKeys[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        metadataKeys[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysArray[keysIndex] = metadataKeys;
        keysTarget.Add(keysName, (object) keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesName = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesArray = typesValues;
        int typesIndex = 0;
        System.Type[] metadataTypes = new System.Type[5];
        metadataTypes[0] = typeof (string);
        metadataTypes[1] = typeof (string);
        metadataTypes[2] = typeof (string[]);
        metadataTypes[3] = typeof (string);
        metadataTypes[4] = typeof (double);
        typesArray[typesIndex] = metadataTypes;
        typesTarget.Add(typesName, (object) typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedName = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedArray = serializedValues;
        int serializedIndex = 0;
        string[] metadataSerialized = new string[5];
        // Index 0 names this category's class as an assembly-qualified type name, matching the
        // AssemblyType key.
        metadataSerialized[0] = "NationalInstruments.SystemDiagram.Design.PxiAmplifiersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
        metadataSerialized[1] = "SDPalette_Amplifiers";
        // Matches ahu's ExpandedItemName string character for character; that equality is the only
        // link between the two methods.
        metadataSerialized[2] = "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation";
        metadataSerialized[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AmplifiersPaletteCategory_40x40.xml";
        // 0.831 is the largest weight in the file and one thousandth above the 0.83 of ahu, whose
        // name this method gives as parent.
        metadataSerialized[4] = "0.831";
        serializedArray[serializedIndex] = metadataSerialized;
        serializedTarget.Add(serializedName, (object) serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorMessagesTarget = metadata;
        string errorMessagesKey = "MetadataErrorMessages";
        string[] errorMessagesValues = new string[1];
        errorMessagesValues[0] = "";
        errorMessagesTarget.Add(errorMessagesKey, (object) errorMessagesValues);
        metadata.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The Accessors number 33555901 is the last of the five consecutive numbers, one more than
        // ahu's.
        exportArray[exportIndex] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object) 33555901));
        // Like the other four methods, returns a one-element array typed as IEnumerable.
        return exports;
    }
}
