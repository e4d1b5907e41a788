/*
 * Builds composition export definitions for five palette categories, one export per method, all
 * under the same contract name and for the part definition each method is handed. Every method
 * fills a 16-entry metadata dictionary with the same layout: placeholder entries, then three
 * parallel arrays (Keys, Types, SerializedValues) that carry the category's display data as text,
 * together with the type each text value is meant to become. The dictionary, the contract name and
 * an integer accessor value are passed through StandardDictionaryGeneratorStub.d into
 * CachingStub0.CreateExportDefinition, and the single result is returned in a one-element array.
 * The methods share no state, so they can be called in any order and any number of times, and each
 * call builds fresh arrays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments;
using NationalInstruments.PlatformFramework;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Produces the single export for the motion control category; its ParentCategories value names
    /// the Desktop item ending in DataAcquisitionAndControl, which none of the other methods here
    /// declare.
    /// </summary>
    internal static IEnumerable<ExportDefinition> MotionControlCategoryExports(ComposablePartDefinition partDefinition)
    {
        // Exactly one slot because each method contributes one export; slot 0 is assigned just
        // before the return, so the caller never sees a null element unless CreateExportDefinition
        // itself returns null.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Capacity 16 equals the number of entries, so the dictionary never resizes while being
        // filled; a repeated key would make the initializer's Add throw ArgumentException here,
        // before any export is built. Every value from PaletteIconPath through ParentCategories is
        // null, zero or an empty sequence wrapped in a one-element array, matching the one-element
        // outer arrays of Keys, Types and SerializedValues, so that position 0 of each array
        // describes the same single export.
        var metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}MotionControl" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            {
                "Keys", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            {
                "Types", new IEnumerable<Type>[]
                {
                    new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            {
                "SerializedValues", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopMotionControlPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Motion_Control",
                        "{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml",
                        "0.24"
                    }
                }
            },
            { "MetadataErrorMessages", new[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Keys, Types and SerializedValues are read by position. For example, index 4 pairs the
        // key ending in Weight with typeof(double) and the text "0.24", and index 2 pairs
        // ParentCategories with typeof(string[]) even though the text is one qualified item name.
        // Reordering one of the three inner arrays without the others misaligns every later value.
        // The contract name passed here is the same string as the ExportTypeIdentity entry, and
        // the two must be kept identical when either changes; 33555934 is this method's accessor
        // value.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555934));
        // The array is handed out as IEnumerable<ExportDefinition>; callers that enumerate it get
        // exactly one definition.
        return exports;
    }

    /// <summary>
    /// Produces the export for the electronic test and instrumentation category, whose own parent
    /// is the Desktop item ending in Devices.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ElectronicTestAndInstrumentationCategoryExports(ComposablePartDefinition partDefinition)
    {
        // One slot, filled at index 0 from the shared contract name as in the motion control
        // method.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Same 16-key layout as the first method. The ExpandedItemName here is the exact string
        // that the amplifier, waveform generator and digital instrument methods use as their third
        // serialized value, so renaming it requires the same change in those three. The weight
        // text here is "0.25".
        var metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            {
                "Keys", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            {
                "Types", new IEnumerable<Type>[]
                {
                    new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            {
                "SerializedValues", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopElectronicTestAndInstrumentationPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Electronic_Test_and_Instrumentation",
                        "{http://www.ni.com/SystemDesigner/Desktop}Devices",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/ElectronicTestAndInstrumentationPaletteCategory_40x40.xml",
                        "0.25"
                    }
                }
            },
            { "MetadataErrorMessages", new[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The accessor value 33555935 is one higher than the motion control method's; each method
        // passes a distinct value, running from 33555934 to 33555938 in order through the file.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555935));
        // Returns the one-element array; nothing is cached here, so each call yields a newly built
        // definition from CreateExportDefinition.
        return exports;
    }

    /// <summary>
    /// Produces the export for the amplifiers category, the first of three categories that name
    /// electronic test and instrumentation as their parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> AmplifiersCategoryExports(ComposablePartDefinition partDefinition)
    {
        // Single slot again; the contract name is the one every method here uses, so the category
        // is told apart only by its metadata.
        ExportDefinition[] exports = new ExportDefinition[1];
        // The serialized weight "0.251" parses to a double lying between the parent's 0.25 and the
        // waveform generators' 0.252. All five values are written with a period as the decimal
        // mark, so turning the text into a double needs an invariant-style culture to give these
        // numbers.
        var metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Amplifiers" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            {
                "Keys", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            {
                "Types", new IEnumerable<Type>[]
                {
                    new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            {
                "SerializedValues", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopAmplifiersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Amplifiers",
                        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AmplifiersPaletteCategory_40x40.xml",
                        "0.251"
                    }
                }
            },
            { "MetadataErrorMessages", new[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Accessor value 33555936; the metadata dictionary is passed by reference to the builder
        // and is not touched again by this method afterwards.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555936));
        // One definition returned for the amplifiers category.
        return exports;
    }

    /// <summary>
    /// Produces the export for the waveform generators category, a sibling of amplifiers under the
    /// same parent item name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> WaveformGeneratorsCategoryExports(ComposablePartDefinition partDefinition)
    {
        // One slot, assigned below.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Differs from the amplifiers metadata only in ExpandedItemName, the assembly-qualified
        // type name, the display name key, the icon path and the weight text "0.252"; the parent
        // string is identical. The first serialized value is only a type name held as text, paired
        // with typeof(string), so this method does not load that type.
        var metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}WaveformGenerators" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            {
                "Keys", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            {
                "Types", new IEnumerable<Type>[]
                {
                    new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            {
                "SerializedValues", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopWaveformGeneratorsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Waveform_Generators",
                        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WaveformGeneratorsPaletteCategory_40x40.xml",
                        "0.252"
                    }
                }
            },
            { "MetadataErrorMessages", new[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Accessor value 33555937, one above the amplifiers method.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555937));
        // One definition returned for the waveform generators category.
        return exports;
    }

    /// <summary>
    /// Produces the export for the digital instruments category, the third child that names
    /// electronic test and instrumentation as its parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DigitalInstrumentsCategoryExports(ComposablePartDefinition partDefinition)
    {
        // Single slot, filled at index 0.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Weight text "0.253" is the largest of the five serialized weights (0.24, 0.25, 0.251,
        // 0.252, 0.253). The placeholder Weight entry still holds 0d, and the Types array is the
        // only thing marking the serialized weight as a double.
        var metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}DigitalInstruments" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            {
                "Keys", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            {
                "Types", new IEnumerable<Type>[]
                {
                    new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            {
                "SerializedValues", new IEnumerable<string>[]
                {
                    new[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopDigitalInstrumentsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Digital_Instruments",
                        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalInstrumentsPaletteCategory_40x40.xml",
                        "0.253"
                    }
                }
            },
            { "MetadataErrorMessages", new[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Accessor value 33555938, the last in the run; a category added after this one would need
        // its own distinct value rather than a copy of one already used here.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555938));
        // One definition returned for the digital instruments category.
        return exports;
    }
}
