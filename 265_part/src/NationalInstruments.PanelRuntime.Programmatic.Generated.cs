/*
 * Builds MEF import descriptions for composable parts. Each of the seventeen static methods takes
 * a ComposablePartDefinition and returns a one-element sequence. That element comes from
 * CachingStub0.CreateImportDefinition, which receives the part and a nested dictionary of literal
 * values. The dictionary names the ICompositionHost contract as both contract name and required
 * type identity. It also lists two accessors, keyed "0" and "1", each with a metadata token and
 * the identity of the assembly that token belongs to. The methods keep no state and share no
 * fields, so any of them can be called in any order, any number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Composition;
[assembly: CompositionOptions(ExportCustomAttributes=true)]
static partial class ImportsDefinitions0
{
/// <summary>
/// Describes one import of the ICompositionHost contract for the given part. Its body is identical
/// to those of kr through lg, so a change meant to apply to all of them has to be repeated in each
/// one.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> kq(ComposablePartDefinition part)
{
// Builds three levels of dictionaries. The top level holds ContractName, RequiredTypeIdentity and
// Accessors. Accessors holds "0" and "1". Each accessor holds MetadataToken and Assembly, and
// Assembly holds Location, TimeStamp and FullName. That comes to six dictionary objects per call.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// The part argument is not read or null-checked here. It is only forwarded to
/// CreateImportDefinition, so whatever that method does with a null part decides the outcome.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> kr(ComposablePartDefinition part)
{
// The new[] syntax infers the array's element type from CreateImportDefinition's return type.
// Because the array is returned as IEnumerable<ImportDefinition>, that return type must be
// ImportDefinition or a reference type derived from it.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// Nothing is shared between calls at this level, because the class has no fields. Every call
/// builds a new array and new dictionaries rather than reusing earlier ones.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> ks(ComposablePartDefinition part)
{
// By the ECMA-335 token layout, the high byte 0x06 selects the method-definition table. The low
// bits give row numbers: 0x187 is row 391 and 0x188 is row 392, so the two accessors point at
// adjacent method rows.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// The SuppressMessage attribute only silences code-analysis rule CA1000 for this member. It is
/// conditional on the CODE_ANALYSIS symbol and changes nothing at run time.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> kt(ComposablePartDefinition part)
{
// The token literals fit in an int, so they are boxed as Int32. For example, 0x6000187 is
// 100663687. The TimeStamp literal carries an L suffix and is boxed as Int64. A reader that
// unboxes either value to a different numeric type gets an InvalidCastException.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// The method is internal and static, so code in this assembly can call it without an instance.
/// Callers outside the assembly cannot reach it.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> ku(ComposablePartDefinition part)
{
// The accessor keys are the strings "0" and "1", not integers. They are added in that order, and a
// lookup has to use the same text form of the index.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// All seventeen methods name the same contract with the same accessor data. The resulting imports
/// differ only in which part definition they are created for.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> kv(ComposablePartDefinition part)
{
// Both accessors carry equal Assembly values, but each gets its own dictionary instance from a
// separate new expression. Changing one of them does not change the other.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// The import lists two accessor entries rather than one. Both tokens must resolve inside the same
/// assembly, which the matching Assembly entries record.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> kw(ComposablePartDefinition part)
{
// If each method is called once, the class allocates seventeen arrays and 17 × 6 = 102
// dictionaries. Repeated calls allocate that much again.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// A metadata token identifies a member only within its own module. For that reason each token is
/// stored next to the full identity of the assembly it was taken from.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> kx(ComposablePartDefinition part)
{
// The whole expression runs eagerly when the method is called, and the array is filled before it
// is returned. Any exception from CreateImportDefinition therefore surfaces at the call, not later
// during enumeration.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// All values enter the dictionaries as object. Strings stay strings, tokens become boxed Int32 and
/// the timestamp becomes a boxed Int64. Consumers must cast each value back by its key.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> ky(ComposablePartDefinition part)
{
// ContractName and RequiredTypeIdentity hold the same full type name string, with namespace. An
// export has to agree with both values to fit this import.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// Exactly one import definition is produced per call. A caller enumerating the result sees one
/// item and then reaches the end.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> kz(ComposablePartDefinition part)
{
// FullName is a standard assembly display name with simple name, Version, Culture and
// PublicKeyToken. Together these identify a strong-named assembly, and all four must agree for
// .NET to treat two identities as the same assembly.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// Each collection initializer calls Add once per pair, in the written order. Inside any one
/// dictionary, every key appears only once.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> la(ComposablePartDefinition part)
{
// The dictionary is passed straight to CreateImportDefinition, and no reference to it is kept
// here. Whatever it holds afterwards is decided by that method alone.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// Only part varies between calls. Two calls with the same part give two separate results whose
/// literal inputs are equal value for value.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> lb(ComposablePartDefinition part)
{
// The returned array has Length 1. Casting the result back to an array and writing to it would
// only affect that caller's own copy, since a new array is made per call.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// The Location value is a fixed string literal. It is not read at run time from the loaded
/// assembly, so it does not follow where the assembly is actually loaded from.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> lc(ComposablePartDefinition part)
{
// The Location strings use verbatim @ literals, so each backslash is kept as a plain character
// rather than read as an escape sequence.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// The two accessor tokens sit under the same contract. The token under "0" is always one row lower
/// than the token under "1": 391 against 392.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> ld(ComposablePartDefinition part)
{
// If another accessor is added, it needs its own string key, its own MetadataToken and its own
// Assembly dictionary. The existing "0" and "1" entries can stay as they are.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// RequiredTypeIdentity repeats the contract's full type name exactly. A change to one of these two
/// strings would make them disagree unless the other is changed with it.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> le(ComposablePartDefinition part)
{
// The three top-level keys are written in the same order in every method: ContractName,
// RequiredTypeIdentity, Accessors. This keeps the bodies identical line for line.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// The declared return type is IEnumerable&lt;ImportDefinition&gt;, which lets callers only
/// enumerate the result. The concrete array type is not exposed through the signature.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> lf(ComposablePartDefinition part)
{
// There is no try or catch here. A failure while building the dictionaries or inside
// CreateImportDefinition propagates to the caller, and no partial sequence is returned.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
/// <summary>
/// This is the last of the seventeen methods, kq through lg. It repeats the same contract, tokens
/// and assembly identity as all the others.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification="Generated code")]
internal static IEnumerable<ImportDefinition> lg(ComposablePartDefinition part)
{
// Every value in this expression is a literal. The only input that differs between calls is the
// part definition forwarded as the first argument.
return new[]
{
CachingStub0.CreateImportDefinition(part, new StandardDictionaryGenerator(){ {"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new StandardDictionaryGenerator(){ {"0", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000187}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new StandardDictionaryGenerator(){ {"MetadataToken", 0x6000188}, {"Assembly", new StandardDictionaryGenerator(){ {"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL"}, {"TimeStamp", 636728970489981506L}, {"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
};
}
}
