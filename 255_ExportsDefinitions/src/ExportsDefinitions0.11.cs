/*
 * Builds composition export definitions for five palette categories, one static method per
 * category. Each method takes the part definition the export belongs to and returns a sequence
 * holding exactly one definition. Every method fills a new 16-entry metadata dictionary in the
 * same fixed order. A few entries are plain values, the per-property entries are one-element
 * arrays, and three parallel five-element arrays (Keys, Types, SerializedValues) pair each display
 * property with its type and its text form. The methods share no state, and two of them name the
 * AnalogIO category as their parent, which forms a two-level category tree.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.ComponentModel;
using System.ComponentModel.Composition;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Produces the export for the MultifunctionIO category by building its metadata dictionary
    /// step by step, then passing that dictionary and the contract name to
    /// StandardDictionaryGeneratorStub.d. The value d returns goes, together with the unchanged
    /// part definition, to CachingStub0.CreateExportDefinition. The other four methods follow the
    /// same layout line for line, so a change to the shape of the metadata here has to be repeated
    /// in all of them to keep the exports alike.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PxiMultifunctionIOPaletteCategoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Sized for exactly one export, and only slot 0 is ever written. If the
        // CreateExportDefinition call throws, the exception leaves the method and this array is
        // never returned.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // This is a second reference to the same array, not a copy, so the write through
        // exportSlots at the end is what fills the array that is returned.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportSlots = exportDefinitions;
        int exportIndex = 0;
        // The incoming part definition is passed through unchanged, and this method never reads
        // from it or checks it for null.
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        // These key strings are handed to d next to their values in the final call, as alternating
        // key and value arguments.
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        // The capacity of 16 equals the number of Add calls that follow: ExpandedItemName,
        // ErrorMessage, the ten property entries from PaletteIconPath to MetadataErrorMessages,
        // and ExportTypeIdentity, which makes 2 + 13 + 1 = 16. Dictionary.Add throws
        // ArgumentException on a repeated key, so any new entry needs a key not already used here.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // Stored as a bare string, unlike most later entries, which are wrapped in one-element
        // arrays. Code reading the metadata therefore has to treat this entry and ErrorMessage and
        // ExportTypeIdentity differently from the array-valued ones.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}MultifunctionIO");
        // Dictionary allows null values, though not null keys, so this entry is present with a
        // null value rather than absent. A lookup by this key succeeds and yields null.
        metadata.Add("ErrorMessage", (object)null);
        // Every variable ending in Target refers to this same dictionary, so each block below adds
        // to one shared map and does not create a new one.
        System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
        string iconPathKey = "PaletteIconPath";
        // The value is an array of length one whose only element is null, so a reader gets a
        // non-null array and must check element 0 itself.
        string[] iconPathValues = new string[1];
        iconPathValues[0] = null;
        iconPathTarget.Add(iconPathKey, (object)iconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        // The numeric slot holds 0d. The non-zero weight for this category appears only as text,
        // at index 4 of SerializedValues.
        double[] weightValues = new double[1];
        weightValues[0] = 0d;
        weightTarget.Add(weightKey, (object)weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
        string smallIconKey = "SmallIconPath";
        string[] smallIconValues = new string[1];
        smallIconValues[0] = null;
        smallIconTarget.Add(smallIconKey, (object)smallIconValues);
        System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
        string backgroundKey = "BackgroundImagePath";
        string[] backgroundValues = new string[1];
        backgroundValues[0] = null;
        backgroundTarget.Add(backgroundKey, (object)backgroundValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object)tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object)shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymTarget = metadata;
        string synonymKey = "SynonymResourceKeys";
        // Synonyms are stored as an empty string array rather than null, so a consumer that
        // enumerates element 0 sees zero items instead of getting a null reference.
        System.Collections.Generic.IEnumerable<string>[] synonymValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymValues[0] = new string[0];
        synonymTarget.Add(synonymKey, (object)synonymValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        // A single null Type means no parent category type is given here. The parent is given
        // instead by name, as text in SerializedValues.
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object)parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        // ParentCategories follows the same pattern as synonyms: element 0 is an empty Type array,
        // not null.
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object)parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysKey = "Keys";
        // Keys, Types and SerializedValues are each a one-element array wrapping a five-element
        // array, and the three inner arrays are parallel by index. Entry i of Keys names a
        // property, entry i of Types gives its type, and entry i of SerializedValues gives its
        // text.
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
        int keysIndex = 0;
        // These five names are the same in every method of this class. Their order fixes the index
        // meaning that the Types and SerializedValues arrays must follow.
        string[] keyNames = new string[5];
        keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        // keysIndex is always 0, so this fills the single outer slot with the five names, and the
        // array stored in the dictionary is keysValues itself.
        keysSlots[keysIndex] = keyNames;
        keysTarget.Add(keysKey, (object)keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesKey = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesSlots = typesValues;
        int typesIndex = 0;
        // For example, index 4 pairs the Weight key with typeof(double) and the text "0.811".
        // Index 2 pairs ParentCategories with typeof(string[]), even though its serialized entry
        // is one string.
        System.Type[] typeList = new System.Type[5];
        typeList[0] = typeof(string);
        typeList[1] = typeof(string);
        typeList[2] = typeof(string[]);
        typeList[3] = typeof(string);
        typeList[4] = typeof(double);
        // This fills the one outer slot of typesValues, which is the same array as typesSlots, in
        // the same way the Keys block does.
        typesSlots[typesIndex] = typeList;
        typesTarget.Add(typesKey, (object)typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedKey = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
        int serializedIndex = 0;
        // These texts are the values for the five keys above, in the same order. Reordering any
        // one of the three parallel arrays without the others would pair a key with the wrong
        // value and type.
        string[] valueTexts = new string[5];
        // An assembly-qualified type name in the standard .NET format: type, assembly, version,
        // culture and public key token. Renaming or moving the category type makes this text
        // stale, because it is a string and the compiler does not check it.
        valueTexts[0] = "NationalInstruments.SystemDiagram.Design.PxiMultifunctionIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        // A resource key for the display name, not the text shown to the user. The DisplayName key
        // at index 1 pairs with this entry.
        valueTexts[1] = "SDPalette_Multifunction_I_O";
        // The parent category is given by qualified name. It is the same DataAcquisitionAndControl
        // name that the MultifunctionReconfigurableIO and AnalogIO methods use, and none of the
        // five methods here exports that category itself.
        valueTexts[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
        // A WPF pack URI naming a 40x40 image resource inside the component assembly. It appears
        // only as text and so is resolved only by whatever reads the serialized value.
        valueTexts[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionIOPaletteCategory_40x40.xml";
        // The weight as invariant decimal text. The five methods use 0.811, 0.812, 0.813, 0.8131
        // and 0.8132, which are increasing when read as numbers: 0.8131 and 0.8132 fall between
        // 0.813 and 0.814.
        valueTexts[4] = "0.811";
        serializedSlots[serializedIndex] = valueTexts;
        serializedTarget.Add(serializedKey, (object)serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
        string errorsKey = "MetadataErrorMessages";
        // A single empty string, not null and not an empty array, so the array always has length
        // one.
        string[] errorValues = new string[1];
        errorValues[0] = "";
        errorsTarget.Add(errorsKey, (object)errorValues);
        // ExportTypeIdentity is the standard composition metadata name for the exported type
        // identity, and its value here equals the contract name used in the final call.
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The pairs handed to d are ContractName, Metadata and Accessors, each paired with its
        // value. The Accessors integer differs in each of the five methods, so it must stay
        // distinct if a method is copied to add a new category.
        exportSlots[exportIndex] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555969));
        // The returned array always has length one. Its element is whatever CreateExportDefinition
        // returned, and it is not checked for null here.
        return exportDefinitions;
    }

    /// <summary>
    /// Builds the MultifunctionReconfigurableIO export with the same steps as the MultifunctionIO
    /// method. Only five things differ: the expanded item name, the serialized type name, the
    /// display key, the icon resource and the weight text, plus the Accessors integer.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PxiMultifunctionReconfigurableIOPaletteCategoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportSlots = exportDefinitions;
        int exportIndex = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        // A new dictionary and new arrays are created on every call, so no two calls, and no two
        // methods, share metadata objects, and changing one export's values cannot affect
        // another's.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This expanded name is not referenced as a parent by any method in this class, unlike the
        // AnalogIO name, which two other categories point to.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}MultifunctionReconfigurableIO");
        metadata.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
        string iconPathKey = "PaletteIconPath";
        string[] iconPathValues = new string[1];
        iconPathValues[0] = null;
        iconPathTarget.Add(iconPathKey, (object)iconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        weightValues[0] = 0d;
        // As in the first method, the numeric weight slot stays 0d, and the ordering value 0.812
        // is carried only in the serialized text.
        weightTarget.Add(weightKey, (object)weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
        string smallIconKey = "SmallIconPath";
        string[] smallIconValues = new string[1];
        smallIconValues[0] = null;
        smallIconTarget.Add(smallIconKey, (object)smallIconValues);
        System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
        string backgroundKey = "BackgroundImagePath";
        string[] backgroundValues = new string[1];
        backgroundValues[0] = null;
        backgroundTarget.Add(backgroundKey, (object)backgroundValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object)tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object)shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymTarget = metadata;
        string synonymKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymValues[0] = new string[0];
        synonymTarget.Add(synonymKey, (object)synonymValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object)parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object)parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysKey = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
        int keysIndex = 0;
        string[] keyNames = new string[5];
        keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        // The Keys block is repeated exactly, so all five exports share the same five property
        // names even though each method builds its own copy of the arrays.
        keysSlots[keysIndex] = keyNames;
        keysTarget.Add(keysKey, (object)keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesKey = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesSlots = typesValues;
        int typesIndex = 0;
        System.Type[] typeList = new System.Type[5];
        typeList[0] = typeof(string);
        typeList[1] = typeof(string);
        typeList[2] = typeof(string[]);
        typeList[3] = typeof(string);
        typeList[4] = typeof(double);
        typesSlots[typesIndex] = typeList;
        typesTarget.Add(typesKey, (object)typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedKey = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
        int serializedIndex = 0;
        string[] valueTexts = new string[5];
        // The type text differs from the first method only in the type name, and the assembly part
        // is identical. Both must be updated together if that assembly's identity changes.
        valueTexts[0] = "NationalInstruments.SystemDiagram.Design.PxiMultifunctionReconfigurableIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        valueTexts[1] = "SDPalette_Multifunction_Reconfigurable_I_O";
        // This category shares its parent name with MultifunctionIO and AnalogIO, which makes the
        // three of them siblings under one parent category.
        valueTexts[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
        valueTexts[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionReconfigurableIOPaletteCategory_40x40.xml";
        // At 0.812 this weight lies just above MultifunctionIO's 0.811 and below AnalogIO's 0.813.
        valueTexts[4] = "0.812";
        serializedSlots[serializedIndex] = valueTexts;
        serializedTarget.Add(serializedKey, (object)serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
        string errorsKey = "MetadataErrorMessages";
        string[] errorValues = new string[1];
        errorValues[0] = "";
        errorsTarget.Add(errorsKey, (object)errorValues);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The Accessors integer here is one greater than in the MultifunctionIO method. No other
        // argument to d differs apart from the metadata dictionary.
        exportSlots[exportIndex] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555970));
        return exportDefinitions;
    }

    /// <summary>
    /// Builds the AnalogIO export. Its expanded item name is the one that the Current and
    /// PositionDisplacement methods give as their parent, so renaming it here without changing
    /// those two texts would leave them pointing at a name that no export in this class publishes.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PxiAnalogIOPaletteCategoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportSlots = exportDefinitions;
        int exportIndex = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This exact string is repeated as the ParentCategories text in the Current and
        // PositionDisplacement methods. The match is by string equality, so spelling and namespace
        // prefix must stay identical in all three places.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}AnalogIO");
        metadata.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
        string iconPathKey = "PaletteIconPath";
        string[] iconPathValues = new string[1];
        iconPathValues[0] = null;
        iconPathTarget.Add(iconPathKey, (object)iconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        weightValues[0] = 0d;
        // Each Add wraps its value in a one-element array, so a reader taking element 0 gets 0d
        // for this weight.
        weightTarget.Add(weightKey, (object)weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
        string smallIconKey = "SmallIconPath";
        string[] smallIconValues = new string[1];
        smallIconValues[0] = null;
        smallIconTarget.Add(smallIconKey, (object)smallIconValues);
        System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
        string backgroundKey = "BackgroundImagePath";
        string[] backgroundValues = new string[1];
        backgroundValues[0] = null;
        backgroundTarget.Add(backgroundKey, (object)backgroundValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object)tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object)shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymTarget = metadata;
        string synonymKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymValues[0] = new string[0];
        synonymTarget.Add(synonymKey, (object)synonymValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object)parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object)parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysKey = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
        int keysIndex = 0;
        string[] keyNames = new string[5];
        keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysSlots[keysIndex] = keyNames;
        // The keys array is stored after being filled, so the dictionary never holds a partly
        // filled Keys entry.
        keysTarget.Add(keysKey, (object)keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesKey = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesSlots = typesValues;
        int typesIndex = 0;
        System.Type[] typeList = new System.Type[5];
        typeList[0] = typeof(string);
        typeList[1] = typeof(string);
        typeList[2] = typeof(string[]);
        typeList[3] = typeof(string);
        typeList[4] = typeof(double);
        typesSlots[typesIndex] = typeList;
        typesTarget.Add(typesKey, (object)typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedKey = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
        int serializedIndex = 0;
        string[] valueTexts = new string[5];
        valueTexts[0] = "NationalInstruments.SystemDiagram.Design.PxiAnalogIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        valueTexts[1] = "SDPalette_Analog_I_O";
        // AnalogIO sits at the same level as the two Multifunction categories, since all three
        // give the same parent name.
        valueTexts[2] = "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl";
        valueTexts[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml";
        // At 0.813 this is the largest weight among the three sibling categories, and the weights
        // of its two children extend it with a fourth decimal digit.
        valueTexts[4] = "0.813";
        serializedSlots[serializedIndex] = valueTexts;
        serializedTarget.Add(serializedKey, (object)serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
        string errorsKey = "MetadataErrorMessages";
        string[] errorValues = new string[1];
        errorValues[0] = "";
        errorsTarget.Add(errorsKey, (object)errorValues);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The Accessors integer continues the sequence used by the two previous methods, one
        // greater than the MultifunctionReconfigurableIO value.
        exportSlots[exportIndex] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555971));
        return exportDefinitions;
    }

    /// <summary>
    /// Builds the Current export, the first of the two categories that name AnalogIO as their
    /// parent instead of DataAcquisitionAndControl. All other structure matches the methods above.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PxiCurrentPaletteCategoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportSlots = exportDefinitions;
        int exportIndex = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // The expanded name of this child category. No method in this class names it as a parent,
        // so it is a leaf in the tree these methods describe.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}Current");
        metadata.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
        string iconPathKey = "PaletteIconPath";
        string[] iconPathValues = new string[1];
        iconPathValues[0] = null;
        iconPathTarget.Add(iconPathKey, (object)iconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        weightValues[0] = 0d;
        weightTarget.Add(weightKey, (object)weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
        string smallIconKey = "SmallIconPath";
        string[] smallIconValues = new string[1];
        smallIconValues[0] = null;
        smallIconTarget.Add(smallIconKey, (object)smallIconValues);
        System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
        string backgroundKey = "BackgroundImagePath";
        string[] backgroundValues = new string[1];
        backgroundValues[0] = null;
        backgroundTarget.Add(backgroundKey, (object)backgroundValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object)tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object)shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymTarget = metadata;
        string synonymKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymValues[0] = new string[0];
        synonymTarget.Add(synonymKey, (object)synonymValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object)parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        // ParentCategories as a Type collection is empty here even though this category has a
        // parent. The parent is carried only by the name text at index 2 of SerializedValues.
        parentCategoriesValues[0] = new System.Type[0];
        parentCategoriesTarget.Add(parentCategoriesKey, (object)parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysKey = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
        int keysIndex = 0;
        string[] keyNames = new string[5];
        keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysSlots[keysIndex] = keyNames;
        keysTarget.Add(keysKey, (object)keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesKey = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesSlots = typesValues;
        int typesIndex = 0;
        System.Type[] typeList = new System.Type[5];
        typeList[0] = typeof(string);
        typeList[1] = typeof(string);
        typeList[2] = typeof(string[]);
        typeList[3] = typeof(string);
        typeList[4] = typeof(double);
        typesSlots[typesIndex] = typeList;
        typesTarget.Add(typesKey, (object)typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedKey = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
        int serializedIndex = 0;
        string[] valueTexts = new string[5];
        valueTexts[0] = "NationalInstruments.SystemDiagram.Design.PxiCurrentPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        valueTexts[1] = "SDPalette_Current";
        // The parent is the AnalogIO expanded name, as given in the AnalogIO method, which places
        // this category one level below AnalogIO.
        valueTexts[2] = "{http://www.ni.com/SystemDesigner/Pxi}AnalogIO";
        valueTexts[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml";
        // 0.8131 read as a number sits between AnalogIO's 0.813 and PositionDisplacement's 0.8132,
        // so these texts must be parsed as numbers, not compared as strings, to keep that order.
        valueTexts[4] = "0.8131";
        serializedSlots[serializedIndex] = valueTexts;
        serializedTarget.Add(serializedKey, (object)serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
        string errorsKey = "MetadataErrorMessages";
        string[] errorValues = new string[1];
        errorValues[0] = "";
        errorsTarget.Add(errorsKey, (object)errorValues);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // This Accessors integer is distinct from the four others in this class.
        exportSlots[exportIndex] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555972));
        return exportDefinitions;
    }

    /// <summary>
    /// Builds the PositionDisplacement export, the second child of AnalogIO, and differs from the
    /// Current method only in its name, type, display key, icon, weight and Accessors values.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PxiPositionDisplacementPaletteCategoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exportSlots = exportDefinitions;
        int exportIndex = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This expanded name, like Current's, is not used as a parent anywhere in this class.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}PositionDisplacement");
        metadata.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> iconPathTarget = metadata;
        string iconPathKey = "PaletteIconPath";
        string[] iconPathValues = new string[1];
        iconPathValues[0] = null;
        iconPathTarget.Add(iconPathKey, (object)iconPathValues);
        System.Collections.Generic.Dictionary<string, object> weightTarget = metadata;
        string weightKey = "Weight";
        double[] weightValues = new double[1];
        weightValues[0] = 0d;
        weightTarget.Add(weightKey, (object)weightValues);
        System.Collections.Generic.Dictionary<string, object> smallIconTarget = metadata;
        string smallIconKey = "SmallIconPath";
        string[] smallIconValues = new string[1];
        smallIconValues[0] = null;
        smallIconTarget.Add(smallIconKey, (object)smallIconValues);
        System.Collections.Generic.Dictionary<string, object> backgroundTarget = metadata;
        string backgroundKey = "BackgroundImagePath";
        string[] backgroundValues = new string[1];
        backgroundValues[0] = null;
        backgroundTarget.Add(backgroundKey, (object)backgroundValues);
        System.Collections.Generic.Dictionary<string, object> tooltipTarget = metadata;
        string tooltipKey = "TooltipResourceKey";
        string[] tooltipValues = new string[1];
        tooltipValues[0] = null;
        tooltipTarget.Add(tooltipKey, (object)tooltipValues);
        System.Collections.Generic.Dictionary<string, object> shortNameTarget = metadata;
        string shortNameKey = "ShortNameResourceKey";
        string[] shortNameValues = new string[1];
        shortNameValues[0] = null;
        shortNameTarget.Add(shortNameKey, (object)shortNameValues);
        System.Collections.Generic.Dictionary<string, object> synonymTarget = metadata;
        string synonymKey = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] synonymValues = new System.Collections.Generic.IEnumerable<string>[1];
        synonymValues[0] = new string[0];
        synonymTarget.Add(synonymKey, (object)synonymValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoryTarget = metadata;
        string parentCategoryKey = "ParentCategory";
        System.Type[] parentCategoryValues = new System.Type[1];
        parentCategoryValues[0] = null;
        parentCategoryTarget.Add(parentCategoryKey, (object)parentCategoryValues);
        System.Collections.Generic.Dictionary<string, object> parentCategoriesTarget = metadata;
        string parentCategoriesKey = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] parentCategoriesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        parentCategoriesValues[0] = new System.Type[0];
        // Like every method here, this adds the empty parent Type collection even for a category
        // with a parent. Consumers must look at the serialized name to find the parent.
        parentCategoriesTarget.Add(parentCategoriesKey, (object)parentCategoriesValues);
        System.Collections.Generic.Dictionary<string, object> keysTarget = metadata;
        string keysKey = "Keys";
        System.Collections.Generic.IEnumerable<string>[] keysValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] keysSlots = keysValues;
        int keysIndex = 0;
        string[] keyNames = new string[5];
        keyNames[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        keyNames[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        keyNames[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        keyNames[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        keyNames[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        keysSlots[keysIndex] = keyNames;
        keysTarget.Add(keysKey, (object)keysValues);
        System.Collections.Generic.Dictionary<string, object> typesTarget = metadata;
        string typesKey = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] typesValues = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] typesSlots = typesValues;
        int typesIndex = 0;
        System.Type[] typeList = new System.Type[5];
        typeList[0] = typeof(string);
        typeList[1] = typeof(string);
        typeList[2] = typeof(string[]);
        typeList[3] = typeof(string);
        typeList[4] = typeof(double);
        typesSlots[typesIndex] = typeList;
        typesTarget.Add(typesKey, (object)typesValues);
        System.Collections.Generic.Dictionary<string, object> serializedTarget = metadata;
        string serializedKey = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] serializedValues = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] serializedSlots = serializedValues;
        int serializedIndex = 0;
        string[] valueTexts = new string[5];
        valueTexts[0] = "NationalInstruments.SystemDiagram.Design.PxiPositionDisplacementPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        valueTexts[1] = "SDPalette_Position_Displacement";
        // Same parent as the Current method, so Current and PositionDisplacement are siblings
        // under AnalogIO.
        valueTexts[2] = "{http://www.ni.com/SystemDesigner/Pxi}AnalogIO";
        valueTexts[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PositionDisplacementPaletteCategory_40x40.xml";
        // 0.8132 is the largest weight of the five, 0.0001 above Current's 0.8131.
        valueTexts[4] = "0.8132";
        serializedSlots[serializedIndex] = valueTexts;
        serializedTarget.Add(serializedKey, (object)serializedValues);
        System.Collections.Generic.Dictionary<string, object> errorsTarget = metadata;
        string errorsKey = "MetadataErrorMessages";
        string[] errorValues = new string[1];
        errorValues[0] = "";
        errorsTarget.Add(errorsKey, (object)errorValues);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // This call passes the last of the five Accessors integers. Copying this method to add a
        // category would need a new value that does not collide with these five.
        exportSlots[exportIndex] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555973));
        // As in the other methods, the returned sequence always holds exactly one export
        // definition.
        return exportDefinitions;
    }
}
