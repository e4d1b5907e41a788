/*
 * Builds composition export definitions for five palette categories, one per method, using the
 * System.ComponentModel.Composition primitives. Each method fills a fresh metadata dictionary with
 * the same sixteen keys. These are a block of placeholder defaults, three parallel arrays that
 * pair five display-info keys with their types and serialized values, and an export type identity.
 * The method then hands the part definition, the contract name, that dictionary and a per-method
 * integer to CachingStub0.CreateExportDefinition, and returns the single result in a one-element
 * array. The methods share no state and build new objects on every call, so they can be called in
 * any order and any number of times.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Produces the lone export for the waveform generators category. The later methods repeat this
    /// shape and differ only in the item name, the first, second, fourth and fifth serialized
    /// values, and the accessor integer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CreatePxiWaveformGeneratorsExports(ComposablePartDefinition partDefinition)
    {
        // Sized for exactly one export, so every caller of these methods receives a sequence with
        // a single element.
        ExportDefinition[] exports = new ExportDefinition[1];
        // The capacity of 16 equals the number of Add calls that follow, so the dictionary never
        // has to grow. Add throws ArgumentException on a repeated key, so a new entry needs a key
        // not already used here and a larger capacity.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        // The item name is written as a namespace in braces followed by the local name
        // WaveformGenerators, and it is the first of the per-category values in this method.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}WaveformGenerators");
        // Stored as an explicit null rather than left out, so the ErrorMessage key is always
        // present in the dictionary even though it carries no message.
        metadata.Add("ErrorMessage", (object)null);
        // These single-element arrays hold only default values: a null Type, null strings and a
        // 0.0 weight. The icon path and weight for this category appear instead as text in
        // SerializedValues below.
        metadata.Add("ParentCategory", (object)new Type[1]);
        metadata.Add("PaletteIconPath", (object)new string[1]);
        metadata.Add("Weight", (object)new double[1]);
        metadata.Add("SmallIconPath", (object)new string[1]);
        metadata.Add("BackgroundImagePath", (object)new string[1]);
        metadata.Add("TooltipResourceKey", (object)new string[1]);
        metadata.Add("ShortNameResourceKey", (object)new string[1]);
        // Each of these wraps one empty inner sequence. That keeps the outer length of one shared
        // by the other per-entry arrays while adding no synonyms and no parent types.
        metadata.Add("SynonymResourceKeys", (object)new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategories", (object)new IEnumerable<Type>[] { new Type[0] });
        // Keys, Types and SerializedValues are parallel arrays: each holds one inner sequence of
        // five, and position i in each describes the same item. For example, index 4 pairs the
        // Weight key with typeof(double) and the text "0.832".
        metadata.Add("Keys", (object)new IEnumerable<string>[]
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
        // The third type is string[] although its serialized value is one string, so converting
        // these values depends on reading each text by the type at the same index. Reordering one
        // of the three arrays without the other two breaks that pairing.
        metadata.Add("Types", (object)new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Every value is stored as text. The first is an assembly-qualified type name and the last
        // is the weight, which rises from 0.832 here by 0.001 per method to 0.836 in the
        // oscilloscopes method, giving the five categories distinct, consecutive weights.
        metadata.Add("SerializedValues", (object)new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.PxiWaveformGeneratorsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Waveform_Generators",
                "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WaveformGeneratorsPaletteCategory_40x40.xml",
                "0.832"
            }
        });
        // Holds one entry, matching the single inner sequence in Keys, Types and SerializedValues.
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        // Identical to the contract name passed in the next statement. Changing one without the
        // other leaves the metadata naming a different contract from the one the export is created
        // under.
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Passes the part definition through, along with the contract name, the metadata
        // dictionary and an integer labelled Accessors. The object cast boxes that integer, which
        // differs in each method and runs from 33555902 here to 33555906 in the last method.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555902));
        // A new array is built on every call, so a caller that modifies the returned sequence
        // affects no other call.
        return exports;
    }
    /// <summary>
    /// Same construction for the digital instruments category, with item name DigitalInstruments,
    /// weight 0.833 and accessor 33555903.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CreatePxiDigitalInstrumentsExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}DigitalInstruments");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("ParentCategory", (object)new Type[1]);
        metadata.Add("PaletteIconPath", (object)new string[1]);
        metadata.Add("Weight", (object)new double[1]);
        metadata.Add("SmallIconPath", (object)new string[1]);
        metadata.Add("BackgroundImagePath", (object)new string[1]);
        metadata.Add("TooltipResourceKey", (object)new string[1]);
        metadata.Add("ShortNameResourceKey", (object)new string[1]);
        metadata.Add("SynonymResourceKeys", (object)new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategories", (object)new IEnumerable<Type>[] { new Type[0] });
        metadata.Add("Keys", (object)new IEnumerable<string>[]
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
        metadata.Add("Types", (object)new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Only the type name, display-name text, icon path and weight differ from the waveform
        // generators values. The ParentCategories text at index 2 names the same parent category
        // in all five methods.
        metadata.Add("SerializedValues", (object)new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.PxiDigitalInstrumentsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Digital_Instruments",
                "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalInstrumentsPaletteCategory_40x40.xml",
                "0.833"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Accessor 33555903 is one above the previous method's value. The contract name and
        // ExportTypeIdentity are the same in all five methods, so the metadata values and this
        // integer are what tell the exports apart.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555903));
        return exports;
    }
    /// <summary>
    /// Same construction for the digital multimeters category, with item name DigitalMultimeters,
    /// weight 0.834 and accessor 33555904.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CreatePxiDigitalMultimetersExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}DigitalMultimeters");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("ParentCategory", (object)new Type[1]);
        metadata.Add("PaletteIconPath", (object)new string[1]);
        metadata.Add("Weight", (object)new double[1]);
        metadata.Add("SmallIconPath", (object)new string[1]);
        metadata.Add("BackgroundImagePath", (object)new string[1]);
        metadata.Add("TooltipResourceKey", (object)new string[1]);
        metadata.Add("ShortNameResourceKey", (object)new string[1]);
        metadata.Add("SynonymResourceKeys", (object)new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategories", (object)new IEnumerable<Type>[] { new Type[0] });
        metadata.Add("Keys", (object)new IEnumerable<string>[]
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
        metadata.Add("Types", (object)new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Here the weight "0.834" sits at index 4 and pairs with typeof(double) at index 4 of
        // Types, while the icon path at index 3 pairs with typeof(string).
        metadata.Add("SerializedValues", (object)new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.PxiDigitalMultimetersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Digital_Multimeters",
                "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalMultimetersPaletteCategory_40x40.xml",
                "0.834"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Uses accessor 33555904, continuing the run of consecutive integers across the five
        // methods.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555904));
        return exports;
    }
    /// <summary>
    /// Same construction for the frequency counters category, with item name FrequencyCounters,
    /// weight 0.835 and accessor 33555905.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CreatePxiFrequencyCountersExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}FrequencyCounters");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("ParentCategory", (object)new Type[1]);
        metadata.Add("PaletteIconPath", (object)new string[1]);
        metadata.Add("Weight", (object)new double[1]);
        metadata.Add("SmallIconPath", (object)new string[1]);
        metadata.Add("BackgroundImagePath", (object)new string[1]);
        metadata.Add("TooltipResourceKey", (object)new string[1]);
        metadata.Add("ShortNameResourceKey", (object)new string[1]);
        metadata.Add("SynonymResourceKeys", (object)new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategories", (object)new IEnumerable<Type>[] { new Type[0] });
        metadata.Add("Keys", (object)new IEnumerable<string>[]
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
        metadata.Add("Types", (object)new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The display-name text at index 1 follows the same underscore-separated pattern as the
        // other categories, and the weight 0.835 places this category between digital multimeters
        // and oscilloscopes.
        metadata.Add("SerializedValues", (object)new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.PxiFrequencyCountersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Frequency_Counters",
                "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FrequencyCountersPaletteCategory_40x40.xml",
                "0.835"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Uses accessor 33555905. As in every method, the contract name is also the
        // ExportTypeIdentity value set just above.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555905));
        return exports;
    }
    /// <summary>
    /// Same construction for the oscilloscopes category, the last of the five, with item name
    /// Oscilloscopes, weight 0.836 and accessor 33555906.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CreatePxiOscilloscopesExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}Oscilloscopes");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("ParentCategory", (object)new Type[1]);
        metadata.Add("PaletteIconPath", (object)new string[1]);
        metadata.Add("Weight", (object)new double[1]);
        metadata.Add("SmallIconPath", (object)new string[1]);
        metadata.Add("BackgroundImagePath", (object)new string[1]);
        metadata.Add("TooltipResourceKey", (object)new string[1]);
        metadata.Add("ShortNameResourceKey", (object)new string[1]);
        metadata.Add("SynonymResourceKeys", (object)new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategories", (object)new IEnumerable<Type>[] { new Type[0] });
        metadata.Add("Keys", (object)new IEnumerable<string>[]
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
        metadata.Add("Types", (object)new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The weight 0.836 is the largest of the five, and the display-name text here has a single
        // word after its prefix instead of two.
        metadata.Add("SerializedValues", (object)new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.PxiOscilloscopesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Oscilloscopes",
                "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/OscilloscopesPaletteCategory_40x40.xml",
                "0.836"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Uses accessor 33555906, the highest integer in the run that starts at 33555902 in the
        // waveform generators method.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555906));
        // Like the other four methods, this returns exactly one export definition.
        return exports;
    }
}
