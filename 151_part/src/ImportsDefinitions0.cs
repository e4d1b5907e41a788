/*
 * Each method here takes a composable part definition and returns a new array of import
 * definitions for it. The array is built by passing a literal list of alternating keys and values,
 * together with the part, to CachingStub0.CreateImportDefinition. No state is shared and no call
 * depends on another, so only the part varies between results. The methods differ in the contract
 * named, in the extra settings given (metadata keys, cardinality, creation policy, member kind)
 * and in how accessors are given: as bare integers or as numbered entries pairing a metadata token
 * with an assembly record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Reflection;
using System.Resources;
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
internal static partial class ImportsDefinitions0
{
/// <summary>
/// Logic0 builds one import whose contract name and required type identity are the same string,
/// with two required metadata keys and a ZeroOrMore cardinality, which in MEF lets the import bind
/// to no exports as well as to many.
/// </summary>
internal static IEnumerable<ImportDefinition> Logic0(ComposablePartDefinition part)
{
    // The two names in RequiredMetadataKeys line up by position with the two type names in
    // RequiredMetadataTypes, so a key added to one array needs its type at the same index in the
    // other; Accessors here is a plain pair of integers.
    return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part,
            StandardDictionaryGeneratorStub.g("ContractName", "NationalInstruments.Dfir.IPropertyNodeFilter", "RequiredTypeIdentity", "NationalInstruments.Dfir.IPropertyNodeFilter", "RequiredMetadataKeys", new string[] { "SupportedProxyTypeName", "UniqueIdentifier"}, "RequiredMetadataTypes", new string[] { "string", "string"}, "Cardinality", (object)ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100664520, 100664521}) ) };
}
/// <summary>
/// Logic1 imports the host contract without giving a cardinality, and gives its accessors as a
/// nested record rather than as bare integers.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
internal static IEnumerable<ImportDefinition> Logic1(ComposablePartDefinition part)
{
    // Accessors maps the entries "0" and "1" each to a MetadataToken plus an Assembly record of
    // Location, TimeStamp and FullName; both entries name the same assembly and differ only in
    // their token.
    return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part,
            StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100665942, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636754266454619872L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100665943, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636754266454619872L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))) ) };
}
/// <summary>
/// Logic2 imports the same host contract as Logic1, but marks the member kind as a field and gives
/// a single integer accessor instead of a numbered pair.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
internal static IEnumerable<ImportDefinition> Logic2(ComposablePartDefinition part)
{
    // MemberTypes.Field and the accessor integer are cast to object because every value in this
    // argument list sits beside a string key and is passed as a plain object, like the other
    // non-string values in this file.
    return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part,
            StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "MembertType", (object)MemberTypes.Field, "Accessors", (object)67109687) ) };
}
/// <summary>
/// Logic3 repeats Logic2 and differs only in its accessor integer, which is what sets the two field
/// imports apart.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
internal static IEnumerable<ImportDefinition> Logic3(ComposablePartDefinition part)
{
    // As in Logic2, no cardinality or creation policy is passed, so this import carries only its
    // contract, type identity, member kind and accessor.
    return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part,
            StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "MembertType", (object)MemberTypes.Field, "Accessors", (object)67109717) ) };
}
/// <summary>
/// Logic4 has the same shape as Logic1, with a host contract and two numbered accessor entries, but
/// its entries name a different assembly and different tokens.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
internal static IEnumerable<ImportDefinition> Logic4(ComposablePartDefinition part)
{
    // Location, TimeStamp and FullName repeat in both entries; keep them identical across "0" and
    // "1" so that the pair of tokens refers to a single assembly.
    return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part,
            StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))) ) };
}
/// <summary>
/// Logic5 is the only method here that returns two imports, one per contract, and both ask for a
/// ZeroOrMore cardinality and a Shared creation policy.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
internal static IEnumerable<ImportDefinition> Logic5(ComposablePartDefinition part)
{
    // A Shared RequiredCreationPolicy limits MEF matches to exports whose creation policy can be
    // shared, and each import's "0" and "1" entries pair consecutive tokens from one assembly, as
    // in Logic1.
    return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part,
            StandardDictionaryGeneratorStub.f("ContractName", "NationalInstruments.SourceModel.IGroupedControl", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IGroupedControl", "RequiredCreationPolicy", (object)CreationPolicy.Shared, "Cardinality", (object)ImportCardinality.ZeroOrMore, "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100665711, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636754266454619872L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100665712, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636754266454619872L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))) ),
            CachingStub0.CreateImportDefinition(part,
            StandardDictionaryGeneratorStub.f("ContractName", "NationalInstruments.SourceModel.IHasGroupedControls", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IHasGroupedControls", "RequiredCreationPolicy", (object)CreationPolicy.Shared, "Cardinality", (object)ImportCardinality.ZeroOrMore, "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100665713, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636754266454619872L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100665714, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636754266454619872L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))) ) };
}
}
