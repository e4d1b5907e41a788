/*
 * Builds precomputed MEF import definitions. Each static method takes the ComposablePartDefinition
 * that owns the imports. It returns a one-element array whose only ImportDefinition comes from
 * CachingStub0.CreateImportDefinition, built from a nested dictionary with string keys. All
 * seventeen methods below pass the same contents: one import of the composition host contract,
 * whose required type identity equals its contract name, reached through two accessors keyed "0"
 * and "1", each recording a metadata token and the location, timestamp and full name of its
 * assembly. No static state is shared, so the methods can run in any order, any number of times,
 * and warning CS0436 about source types clashing with imported ones is turned off above.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
#pragma warning disable 436

internal static partial class ImportsDefinitions0
{
    internal static IEnumerable<ImportDefinition> rm(ComposablePartDefinition @as)
    {
        // Collection initializers call Dictionary.Add, so repeating a key such as Accessors or "0"
        // in one of these literals throws ArgumentException when the method runs; the build does
        // not catch it. Values are boxed as object with the CLR type of their literal. 100663930
        // fits in int and is stored as Int32, while the TimeStamp literal exceeds int.MaxValue
        // (2147483647) and is stored as Int64. A reader that unboxes them must cast to exactly
        // those types, or InvalidCastException follows. Accessor positions are the strings "0" and
        // "1", not ints, so lookups must use string keys.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Builds the same import as rm. Each method carries its own copy of the literal rather than
    /// calling a shared helper, so editing the dictionary here does not change any of the other
    /// sixteen methods. A change meant for all of them has to be made in each one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rn(ComposablePartDefinition @as)
    {
        // The outer dictionary has three keys: ContractName, RequiredTypeIdentity and Accessors.
        // Only Accessors holds a nested dictionary; the other two hold plain strings.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. ContractName and RequiredTypeIdentity hold the identical string here. If
    /// one is edited without the other, the two values disagree, so both should be changed
    /// together.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ro(ComposablePartDefinition @as)
    {
        // Each accessor entry holds exactly two keys, MetadataToken and Assembly. Assembly in turn
        // holds three: Location, TimeStamp and FullName.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. The two accessors carry identical Assembly dictionaries and differ only
    /// in their token. 100663931 minus 100663930 is 1, so the pair are consecutive token values in
    /// the same assembly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rp(ComposablePartDefinition @as)
    {
        // Because both accessors repeat the full Assembly dictionary, a change to its Location,
        // TimeStamp or FullName must be made twice in this literal, once under "0" and once under
        // "1", to keep them equal.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. Every call allocates six dictionaries: the outer one, the Accessors one,
    /// one per accessor and one Assembly dictionary per accessor. It also allocates four boxed
    /// numbers, two tokens and two timestamps, plus the one-element array. Nothing is cached
    /// between calls.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rq(ComposablePartDefinition @as)
    {
        // The array initializer has a trailing comma after its single element. C# allows this, so
        // the array still has length 1, not 2.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. A new array is returned on each call. A caller that casts the result to
    /// ImportDefinition[] and overwrites its element changes only its own copy, not what later
    /// calls return.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rr(ComposablePartDefinition @as)
    {
        // The ImportDefinition is created while the array is built. Any exception from
        // CachingStub0.CreateImportDefinition therefore propagates out of this method before an
        // array is returned.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    internal static IEnumerable<ImportDefinition> rs(ComposablePartDefinition @as)
    {
        // The dictionary literal is the only argument besides @as. Nothing from @as is read here
        // to fill it, so the dictionary is the same whichever part definition is passed.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. The Location values are verbatim strings, so their backslashes are kept
    /// as written. As regular strings, some of the backslash sequences would turn into control
    /// characters and others would not compile.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rt(ComposablePartDefinition @as)
    {
        // FullName and Location describe the same assembly in both accessors. Keep them in step
        // when one changes, since nothing here checks that they match.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. The declared return type is IEnumerable&lt;ImportDefinition&gt;, so
    /// callers should treat the result as a sequence. Counting it gives 1 for every method below.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ru(ComposablePartDefinition @as)
    {
        // TimeStamp is written as a bare integer literal with no L suffix. C# still types it as
        // long because it is too large for int, so removing digits until it fits in int would
        // silently change the boxed type to Int32.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    internal static IEnumerable<ImportDefinition> rv(ComposablePartDefinition @as)
    {
        // If a third accessor were added, it would need its own string key such as "2" and its own
        // MetadataToken and Assembly entries. Duplicating "0" or "1" would throw at run time.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. Its signature matches every sibling, taking ComposablePartDefinition and
    /// returning IEnumerable&lt;ImportDefinition&gt;, so any of them can be bound to the same
    /// delegate type.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rw(ComposablePartDefinition @as)
    {
        // The import is built from data alone. No reflection runs in this method, and the assembly
        // named in Location is not loaded here.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. Changing ContractName here affects only the import returned by this
    /// method; the other sixteen keep the original contract.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rx(ComposablePartDefinition @as)
    {
        // Nested dictionaries are typed Dictionary<string, object> at every level. A reader must
        // cast each nested value back to that type before indexing into it.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    internal static IEnumerable<ImportDefinition> ry(ComposablePartDefinition @as)
    {
        // One dictionary literal per call produces one ImportDefinition. The six inner
        // dictionaries are created fresh and handed over, so this method keeps no reference to
        // them afterwards.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. The string keys are case sensitive under the default comparer that these
    /// dictionaries use, so a key spelled contractname would not match ContractName.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rz(ComposablePartDefinition @as)
    {
        // Both accessors record the same TimeStamp value, 636931164296889025, as Int64. Equality
        // checks between them compare the boxed long values, not references, when done through
        // Equals.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    internal static IEnumerable<ImportDefinition> sa(ComposablePartDefinition @as)
    {
        // The return expression builds and returns the array in one step. No local is kept, so
        // nothing holds the array once the caller drops it.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm. Adding a sibling means copying this whole literal, including both
    /// accessors, because the class offers no shared builder.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sb(ComposablePartDefinition @as)
    {
        // As in every sibling, a single-element array wraps the result. Returning the bare
        // ImportDefinition would not match the IEnumerable<ImportDefinition> return type.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
    /// <summary>
    /// Same import as rm and the last of the seventeen. It builds the same six dictionaries and
    /// four boxed numbers on every call, and its result again holds exactly one ImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sc(ComposablePartDefinition @as)
    {
        // Returns a new one-element array each time, so repeated calls yield separate arrays with
        // equal dictionary contents. Whether the ImportDefinition objects themselves compare equal
        // depends on CachingStub0.CreateImportDefinition.
        return new ImportDefinition[]
       {
           CachingStub0.CreateImportDefinition(@as, new Dictionary<string, object>{{"ContractName","NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost"},{"Accessors",new Dictionary<string, object>{{"0",new Dictionary<string, object>{{"MetadataToken", 100663930},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1",new Dictionary<string, object>{{"MetadataToken", 100663931},{"Assembly",new Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", 636931164296889025 },{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}}),
       };
    }
}
