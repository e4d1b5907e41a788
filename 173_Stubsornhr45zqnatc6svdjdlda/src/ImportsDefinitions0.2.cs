/*
 * Builds import definitions for a composable part from literal metadata. Each of the seventeen
 * methods passes its forPart argument and a nested string-keyed dictionary to
 * CachingStub0.CreateImportDefinition, then wraps that single result in an array. The dictionaries
 * describe one import: one contract name, the same string as the required type identity, and two
 * accessor entries keyed "0" and "1". Each accessor entry holds a metadata token and a description
 * of the assembly that holds it. The methods share no state and need no call order, because each
 * call builds its own dictionaries and array.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns exactly one ImportDefinition. Every value except forPart is a literal, so the result
    /// depends only on the part that is passed in. Two calls with the same part still get two
    /// different arrays.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports1(ComposablePartDefinition forPart)
    {
        // ContractName and RequiredTypeIdentity hold the same string. CreateImportDefinition
        // receives them under these exact keys. The dictionary uses the default comparer, which is
        // case-sensitive and ordinal, so a key spelled "contractName" would be a different entry.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// The body builds the same data as GetCompositionHostImports1, so the number in the method
    /// name does not change the import that is produced.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports2(ComposablePartDefinition forPart)
    {
        // The accessor keys are the strings "0" and "1", not integers. Dictionary enumeration
        // order is not part of its contract, so the position of each accessor comes from its key
        // and not from the order of insertion.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Takes forPart and passes it unchanged as the first argument. The method itself never reads
    /// or checks it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports3(ComposablePartDefinition forPart)
    {
        // MetadataToken is boxed as an int, and TimeStamp is boxed as a long because of its L
        // suffix. Code that reads these object values must unbox to the exact type: casting a
        // boxed int with (long) throws InvalidCastException.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Produces the same single import as the methods above, with both accessors and their assembly
    /// entries.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports4(ComposablePartDefinition forPart)
    {
        // The two accessor entries differ only in their tokens: 100663930 under "0" and 100663931
        // under "1". A third accessor would need its own key "2", its own token and a full
        // Assembly dictionary of its own.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Like its siblings, it gives back a fresh one-element array, so callers may keep or discard
    /// it freely.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports5(ComposablePartDefinition forPart)
    {
        // Location is a verbatim string, so each backslash is a literal path separator and not an
        // escape character. The method only passes the path on. It opens no file and loads no
        // assembly itself.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Returns the same contract, type identity and accessor data as every other method in this
    /// class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports6(ComposablePartDefinition forPart)
    {
        // Collection initializers call Dictionary.Add for each pair. A key repeated within one
        // initializer would therefore throw ArgumentException when this line runs, not at compile
        // time. The keys here are distinct at every level.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// The return type is IEnumerable&lt;ImportDefinition&gt;, but the object is an
    /// ImportDefinition[] of length one. A caller that casts it back to an array could overwrite
    /// element 0, but only in its own copy.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports7(ComposablePartDefinition forPart)
    {
        // All values are constants known at compile time. The method reads no reflection data, so
        // the tokens and assembly details stay as written even if the assembly they describe
        // changes.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Returns the same single-element result as GetCompositionHostImports1 for any given forPart.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports8(ComposablePartDefinition forPart)
    {
        // Within each accessor, the Assembly dictionary has three keys: Location, TimeStamp and
        // FullName. Both accessors carry identical values for all three.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Adds no state of its own. The whole result comes from one call to
    /// CachingStub0.CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports9(ComposablePartDefinition forPart)
    {
        // FullName is an assembly display name made of comma-separated name, Version, Culture and
        // PublicKeyToken parts, the format that System.Reflection.AssemblyName parses.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Matches the other methods. The import it describes has one contract name and two accessors.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports10(ComposablePartDefinition forPart)
    {
        // Each value is typed object, so a reader must cast the Accessors value to
        // Dictionary<string, object> before indexing it with "0" or "1". The same cast is needed
        // again for each Assembly entry.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Each call allocates six dictionaries and one array. These are the outer dictionary,
    /// Accessors, two accessor entries and their two Assembly dictionaries. A caller that needs the
    /// result more than once can keep the first one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports11(ComposablePartDefinition forPart)
    {
        // No constant is shared between methods. Changing the contract name, a token or the
        // assembly data means editing that value in both accessor entries here and in each sibling
        // method.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Returns one ImportDefinition built from the same nested data as every other method in the
    /// class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports12(ComposablePartDefinition forPart)
    {
        // TimeStamp is the same long literal in both Assembly dictionaries. It exceeds
        // Int32.MaxValue (2147483647), so it could not be stored as an int even without the L
        // suffix.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Carries the same literal data as its siblings and gives the same result for a given forPart.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports13(ComposablePartDefinition forPart)
    {
        // The outer dictionary has exactly three keys: ContractName, RequiredTypeIdentity and
        // Accessors. Any further key would reach CreateImportDefinition only if that method reads
        // it.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// The array initializer holds one element, so enumerating the result yields exactly one
    /// ImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports14(ComposablePartDefinition forPart)
    {
        // Both accessor dictionaries use the same two keys, MetadataToken and Assembly. A reader
        // can treat them uniformly and tell them apart only by the token value.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Like the other methods, it never returns null or an empty sequence from its own code. Any
    /// failure would come from inside CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports15(ComposablePartDefinition forPart)
    {
        // The same Location, TimeStamp and FullName appear twice per call, once under each
        // accessor.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Builds the same import as the other sixteen methods in this class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports16(ComposablePartDefinition forPart)
    {
        // The nested literal is the same as in the other methods, so editing it here alone would
        // make this method's import differ from the rest.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }

    /// <summary>
    /// Ends the sequence of methods that all produce this one import for a part.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports17(ComposablePartDefinition forPart)
    {
        // Returns the one-element array directly. It keeps no reference to the dictionaries or the
        // array after returning.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(forPart, new Dictionary<string, object>{{@"ContractName", @"NationalInstruments.Composition.ICompositionHost"}, {@"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost"}, {@"Accessors", new Dictionary<string, object>{{@"0", new Dictionary<string, object>{{@"MetadataToken", 100663930}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {@"1", new Dictionary<string, object>{{@"MetadataToken", 100663931}, {@"Assembly", new Dictionary<string, object>{{@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"}, {@"TimeStamp", 636931154963365126L}, {@"FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
    }
}
