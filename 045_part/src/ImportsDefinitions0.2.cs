/*
 * Builds import descriptions for a composition part: each of the six methods takes a part
 * definition and returns a one-element array whose single entry comes from
 * CachingStub0.CreateImportDefinition, fed with a nested dictionary keyed by strings. Every
 * dictionary names the same contract and required type and lists two accessors, each pairing a
 * metadata token with the identity of an assembly. The methods share no state and can be called in
 * any order, and each call allocates fresh dictionaries and a fresh array. Only two distinct token
 * pairs occur, so the methods fall into two groups whose data is otherwise identical.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Caching;

/// <summary>
/// These suppressions silence analyzer rules about namespaces with few types and about names that
/// start with a lowercase letter, which the two-letter method names would otherwise trip.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", Justification = "Generated code")]
[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Generated code")]
[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1312:VariableNamesMustBeginWithLowerCaseLetter", Justification = "Generated code")]
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Uses the token pair 100686053 and 100686054, the same pair as bu. The part definition is
	/// passed straight through, so what happens with it, including a null value, is decided inside
	/// CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> br(ComposablePartDefinition partDefinition)
	{
		// The outer dictionary holds exactly three keys, matching its capacity hint of 3, and
		// ContractName and RequiredTypeIdentity carry the same string. Accessors is keyed by the
		// strings "0" and "1", not by integers, so lookups must use string keys. Capacity
		// arguments are only hints, so adding a key still works but the hint then no longer
		// matches the count.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3) {{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new Dictionary<string, object>(2) {{"0", new Dictionary<string, object>(2) {{"MetadataToken", 100686053}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new Dictionary<string, object>(2) {{"MetadataToken", 100686054}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
		};
	}
	/// <summary>
	/// Uses the token pair 100682655 and 100682656, which it shares with bt, bv and bw; apart from
	/// the tokens, its data matches br.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bs(ComposablePartDefinition partDefinition)
	{
		// MetadataToken values are boxed as int and TimeStamp as long (marked by the L suffix), so
		// any reader unboxing them from object must cast to exactly those types or get an
		// InvalidCastException.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3) {{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new Dictionary<string, object>(2) {{"0", new Dictionary<string, object>(2) {{"MetadataToken", 100682655}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new Dictionary<string, object>(2) {{"MetadataToken", 100682656}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
		};
	}
	/// <summary>
	/// Returns the same data as bs, but each call builds its own new objects, so results from bs
	/// and bt are never the same instance.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bt(ComposablePartDefinition partDefinition)
	{
		// Each accessor's Assembly dictionary holds three entries: an absolute file path, a
		// timestamp and a full assembly name with version and public key token. Both accessors
		// here point at the same assembly.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3) {{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new Dictionary<string, object>(2) {{"0", new Dictionary<string, object>(2) {{"MetadataToken", 100682655}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new Dictionary<string, object>(2) {{"MetadataToken", 100682656}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
		};
	}
	/// <summary>
	/// Carries the same data as br; nothing in the code ties the two together, so an edit to one is
	/// not reflected in the other.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bu(ComposablePartDefinition partDefinition)
	{
		// The result is a plain array typed as IEnumerable, so a caller can cast it back and
		// replace its element; because every call makes a new array, such a change affects only
		// the array that caller received.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3) {{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new Dictionary<string, object>(2) {{"0", new Dictionary<string, object>(2) {{"MetadataToken", 100686053}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new Dictionary<string, object>(2) {{"MetadataToken", 100686054}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
		};
	}
	/// <summary>
	/// Same data as bs and bt, with tokens 100682655 and 100682656.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition partDefinition)
	{
		// Only one ImportDefinition is produced per call; a part that needed a second import would
		// need another entry in this array initializer.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3) {{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new Dictionary<string, object>(2) {{"0", new Dictionary<string, object>(2) {{"MetadataToken", 100682655}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new Dictionary<string, object>(2) {{"MetadataToken", 100682656}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
		};
	}
	/// <summary>
	/// Last of the four methods that share the 100682655 and 100682656 pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition partDefinition)
	{
		// The Location, TimeStamp and FullName values repeat in both accessors of all six methods,
		// so changing the assembly identity means editing twelve identical Assembly dictionaries.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3) {{"ContractName", "NationalInstruments.Composition.ICompositionHost"}, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"}, {"Accessors", new Dictionary<string, object>(2) {{"0", new Dictionary<string, object>(2) {{"MetadataToken", 100682655}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}, {"1", new Dictionary<string, object>(2) {{"MetadataToken", 100682656}, {"Assembly", new Dictionary<string, object>(3) {{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})
		};
	}
}
