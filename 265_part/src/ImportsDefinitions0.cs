/*
 * Supplies import descriptions for composable parts in the Managed Extensibility Framework. Each
 * of the seventeen methods takes a ComposablePartDefinition and returns a one-element array
 * holding what CachingStub0.CreateImportDefinition builds from that part and a nested set of
 * arguments. Those arguments go through StandardDictionaryGeneratorStub.d and .c as alternating
 * string keys and values. They name a contract, a required type identity and two accessor entries,
 * and each accessor points at an assembly by location, timestamp and full name. The methods share
 * no state and build everything afresh per call, so they may be called in any order, and all
 * seventeen bodies carry the same literals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns the import list for the given part; the part object is forwarded untouched to the
    /// creation call, and nothing here checks it for null, so that case is left to
    /// CachingStub0.CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> od(ComposablePartDefinition partDefinition)
    {
        // Keys and values alternate in the argument list: "ContractName" pairs with the next
        // string, "RequiredTypeIdentity" with the one after, and "Accessors" with the nested call
        // built from entries keyed "0" and "1".
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Produces exactly one ImportDefinition per call: counting the sequence oe returns gives 1,
    /// the same count od gives, since the array literal holds a single element.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oe(ComposablePartDefinition partDefinition)
    {
        // A new array and new argument objects are built on each call; a caller that keeps a
        // result holds its own instance, and nothing is cached inside this class.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Behaves the same as od and oe for any part passed in; choosing among these methods changes
    /// which method is referenced, not the literals that describe the import.
    /// </summary>
    internal static IEnumerable<ImportDefinition> of(ComposablePartDefinition partDefinition)
    {
        // ContractName and RequiredTypeIdentity receive the same interface name string here, so
        // the two keys can only disagree if one of the literals is edited on its own.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Reads no field and depends on no prior call, so it can be invoked in any order and any
    /// number of times with the same arguments reaching the creation call for the same part.
    /// </summary>
    internal static IEnumerable<ImportDefinition> og(ComposablePartDefinition partDefinition)
    {
        // The two accessor entries differ only in their MetadataToken values, 100663930 under "0"
        // and 100663931 under "1", one apart; their Assembly sub-entries carry identical location,
        // timestamp and full name.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Declared internal, so only code in the same assembly can call it; the declared return type
    /// is the interface IEnumerable&lt;ImportDefinition&gt;, while the object actually returned is
    /// an array.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oh(ComposablePartDefinition partDefinition)
    {
        // The array literal infers its element type from the CreateImportDefinition result and
        // converts to IEnumerable<ImportDefinition> through that type, so the creation call must
        // yield an ImportDefinition or a type derived from it.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Another entry point returning the same single import description; a maintainer editing the
    /// literals in one of these methods has to repeat the edit in the others to keep their results
    /// matching.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oi(ComposablePartDefinition partDefinition)
    {
        // Inside each Assembly entry, "Location", "TimeStamp" and "FullName" follow one another
        // with each value directly after its key; the alternating argument layout depends on
        // keeping every key paired with its value.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// The result is a fixed-size array; a caller that casts it back to an array could replace the
    /// element, but that affects only the array this particular call returned.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oj(ComposablePartDefinition partDefinition)
    {
        // The TimeStamp argument is a long literal while the MetadataToken arguments are int
        // literals; changing a literal's size changes the static type of the value handed to the
        // generator call.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Needs no setup: no static constructor, field or earlier call in this class has to run first,
    /// since the method touches only its parameter and literals.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ok(ComposablePartDefinition partDefinition)
    {
        // The "Accessors" value nests calls: the outer c call receives the "0" and "1" entries as
        // arguments, and each entry's own c call receives a MetadataToken and an Assembly value
        // built by a d call.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Passing the same part to ol twice yields two separate arrays whose single elements come from
    /// two separate CreateImportDefinition calls; whether those elements compare equal is up to
    /// that call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ol(ComposablePartDefinition partDefinition)
    {
        // Arguments are evaluated left to right and inside out before CreateImportDefinition runs,
        // so the calls for the Assembly entries complete first, then the accessor entries, then
        // the top-level argument set.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// The array is built eagerly rather than as a lazy sequence, so any exception from the
    /// creation or generator calls surfaces when om is called, not later during enumeration.
    /// </summary>
    internal static IEnumerable<ImportDefinition> om(ComposablePartDefinition partDefinition)
    {
        // The part definition goes first and the key/value set second, matching the argument order
        // used by each other method in this class.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Static, so it is called through the class name with no instance; the enclosing class is also
    /// static and cannot be instantiated.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oo(ComposablePartDefinition partDefinition)
    {
        // A misspelled key such as "ContractName", "RequiredTypeIdentity" or "Accessors" would
        // still compile here, so a mismatch only shows up where those keys are read.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Passes its argument along without inspecting it, does no filtering, and never returns an
    /// empty sequence, because the array literal holds one element.
    /// </summary>
    internal static IEnumerable<ImportDefinition> op(ComposablePartDefinition partDefinition)
    {
        // The accessor keys are the strings "0" and "1", not integers, so any code reading them
        // must look them up by those strings.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Its name differs from its siblings by one letter, and callers select it by that name, so
    /// renaming any of these methods breaks every call that refers to it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oq(ComposablePartDefinition partDefinition)
    {
        // The Location value is a verbatim string literal, so its backslashes are taken as written
        // rather than as escape sequences; turning it into a regular literal would need each
        // backslash doubled.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// With no shared state in this class, concurrent calls to os or its siblings cannot interfere
    /// with each other through this code; any sharing would come from CachingStub0 or the generator
    /// calls.
    /// </summary>
    internal static IEnumerable<ImportDefinition> os(ComposablePartDefinition partDefinition)
    {
        // FullName holds a comma-separated assembly display name passed beside Location and
        // TimeStamp in one Assembly entry, so editing one of the three fields leaves the other two
        // unchanged.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// The parameter is typed to the abstract ComposablePartDefinition, so any subclass of it can
    /// be passed in and reaches the creation call as is.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ot(ComposablePartDefinition partDefinition)
    {
        // Assembly entries go through the d call, while the accessor entries and the Accessors set
        // go through the c call; keeping each value with the call it is given to preserves the
        // argument shape the creation call receives.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Returns a single expression with no branches, so there is no path on which it returns a null
    /// array or a count other than one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ou(ComposablePartDefinition partDefinition)
    {
        // Even if CreateImportDefinition returned null, the array would still hold one slot, so
        // the caller would see a one-item sequence containing null rather than an empty one.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
    /// <summary>
    /// Builds the import only when invoked; nothing is computed when the class loads, because the
    /// class declares no static fields or initializers.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ov(ComposablePartDefinition partDefinition)
    {
        // The literal strings repeat across all seventeen bodies, so a text search for any one
        // value finds seventeen sites, each needing the same edit to keep the results matching.
        return new [] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883056247577851, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
        
    }
}
