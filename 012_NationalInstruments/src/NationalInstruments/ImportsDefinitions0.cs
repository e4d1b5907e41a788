/*
 * Supplies import definitions for composition parts from fixed data instead of reading it from the
 * part's type. Each static method takes a ComposablePartDefinition and returns a new one-element
 * ImportDefinition array. The array's only entry comes from CachingStub0.CreateImportDefinition,
 * which is given a nested string-keyed dictionary. Every method here passes the same dictionary
 * contents: the ICompositionHost contract name and type identity, plus two accessor entries that
 * each carry a metadata token and an assembly description. The methods read no fields, share no
 * state of their own and need no call order, so only the part definition handed in varies between
 * results.
 */
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Composition;
using System.Collections.Generic;
using System;
using System.ComponentModel.Composition;
#pragma warning disable 1591
namespace NationalInstruments
{
	internal static partial class ImportsDefinitions0
	{
		/// <summary>
		/// Returns a new array on every call rather than a cached one. A caller that casts the
		/// IEnumerable back to ImportDefinition[] and overwrites its slot changes only its own
		/// copy. partDefinition is forwarded to CreateImportDefinition untouched and is not checked
		/// here.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lh(ComposablePartDefinition partDefinition)
		{
			// Any lookup into this dictionary by key must use this exact spelling and casing,
			// because Dictionary<string, object> compares keys ordinally by default, so
			// "contractname" would not match. A repeated key in any of these collection
			// initializers would throw ArgumentException when the method runs, since initializers
			// call Add.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Produces exactly the same metadata as lh. A change to the contract name, type identity
		/// or accessor data in one method has to be copied into every other method here, or parts
		/// described through different methods will stop agreeing.
		/// </summary>
		internal static IEnumerable<ImportDefinition> li(ComposablePartDefinition partDefinition)
		{
			// ContractName and RequiredTypeIdentity hold the same full interface name string.
			// Editing one without the other leaves the two values naming different things.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Its result depends only on partDefinition. Calling it twice with the same part still
		/// builds two separate arrays and makes two separate CreateImportDefinition calls.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lj(ComposablePartDefinition partDefinition)
		{
			// Accessors is keyed by the strings "0" and "1", not by integers, so a lookup with the
			// int 0 would not find the first entry. Tell entries apart by these keys, since
			// Dictionary enumeration order is not guaranteed.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// All nested maps are Dictionary&lt;string, object&gt;, so every value is boxed. The
		/// MetadataToken values are int literals, both below Int32.MaxValue (2147483647), so they
		/// unbox only as int. TimeStamp is cast to Int64? and therefore boxes as a plain long.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lk(ComposablePartDefinition partDefinition)
		{
			// Unboxing TimeStamp as int, or a MetadataToken as long, would throw
			// InvalidCastException, because unboxing must name the exact boxed type. Keep the
			// (Int64?) cast if the literal is ever edited.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Each accessor entry pairs a MetadataToken with an Assembly map holding Location,
		/// TimeStamp and FullName. The two entries have identical assembly details and differ only
		/// in token: 100663687 for "0" and 100663688 for "1", one apart.
		/// </summary>
		internal static IEnumerable<ImportDefinition> ll(ComposablePartDefinition partDefinition)
		{
			// Location, TimeStamp and FullName are literal constants in every method. If the
			// assembly they describe changes, these values stay as written until each method is
			// edited to match.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Builds the whole nested graph inline on each call. That is the outer map, the Accessors
		/// map, and one entry map plus one Assembly map per accessor: 1 + 1 + 2 × 2 = 6
		/// dictionaries, plus the one-element array.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lm(ComposablePartDefinition partDefinition)
		{
			// The array literal fixes the result length at one. A caller enumerating the returned
			// sequence sees exactly one item, holding whatever CreateImportDefinition returned,
			// and never an empty sequence.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Reads and writes no field, so concurrent calls do not interfere through this method. Any
		/// sharing between calls could come only from CreateImportDefinition.
		/// </summary>
		internal static IEnumerable<ImportDefinition> ln(ComposablePartDefinition partDefinition)
		{
			// The trailing commas after the last initializer entries are legal C# and add no
			// element. The Accessors map still has exactly two entries, and each Assembly map has
			// exactly three.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Has the same body as lh through ln. Which of these methods a caller picks makes no
		/// difference to the metadata; only the partDefinition passed in changes the result.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lo(ComposablePartDefinition partDefinition)
		{
			// The contract and type identity are plain strings, not typeof or nameof expressions.
			// Renaming or moving the ICompositionHost interface would therefore cause no compile
			// error here; the strings would just stop naming it.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// The returned IEnumerable is backed by an array, so LINQ Count() reads the length, one,
		/// through ICollection without enumerating. Callers should rely only on the interface type.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lp(ComposablePartDefinition partDefinition)
		{
			// Values in the innermost Assembly map have different types. Location and FullName are
			// strings and TimeStamp is a boxed long, so a reader must cast each key's value to its
			// own type.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Passing the same partDefinition to this method and to lh yields two import definitions
		/// with the same contract, type identity and accessor data. Nothing in the metadata records
		/// which method built it.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lq(ComposablePartDefinition partDefinition)
		{
			// Location is a regular, non-verbatim C# literal, so each doubled backslash in source
			// becomes a single backslash at run time. Any edit to the path must keep the doubling
			// or switch to a verbatim literal.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Catches nothing. An exception from CreateImportDefinition, or an ArgumentException from
		/// a duplicate initializer key, goes straight to the caller.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lr(ComposablePartDefinition partDefinition)
		{
			// FullName holds the whole assembly display name in one string, with its version,
			// culture and public key token fields. It has to stay consistent with the Location and
			// TimeStamp entries beside it.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Allocates on every call. A caller that asks repeatedly for the same part and wants one
		/// shared result must cache the returned sequence itself.
		/// </summary>
		internal static IEnumerable<ImportDefinition> ls(ComposablePartDefinition partDefinition)
		{
			// Accessors "0" and "1" each get their own Assembly dictionary even though the
			// contents match, so editing one entry's assembly data never changes the other's.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// partDefinition is the only input; every other value in the result is fixed at compile
		/// time by the literals below.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lt(ComposablePartDefinition partDefinition)
		{
			// The outer map has exactly three keys: ContractName, RequiredTypeIdentity and
			// Accessors. Any other key is absent, so TryGetValue returns false for it and the
			// indexer throws KeyNotFoundException.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// No key beyond the three outer ones is supplied. Any further import setting is left to
		/// CreateImportDefinition and is not decided by this method.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lu(ComposablePartDefinition partDefinition)
		{
			// The TimeStamp literal exceeds Int32.MaxValue, so C# would type it as long even
			// without the L suffix. The (Int64?) cast still controls the declared type before
			// boxing.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// No member is shared between these methods, so editing or deleting one affects only the
		/// parts described through it.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lv(ComposablePartDefinition partDefinition)
		{
			// The dictionaries are mutable, but each is created inside this call. Mutating one
			// later through whatever CreateImportDefinition keeps would not affect later calls,
			// because they build new ones.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Returns its result directly rather than through a lazy iterator. The dictionaries are
		/// built and CreateImportDefinition is called at the moment this method runs, not when the
		/// sequence is first enumerated.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lw(ComposablePartDefinition partDefinition)
		{
			// The MetadataToken entries are int literals with no cast, unlike TimeStamp. Changing
			// one to a value above 2147483647 would make it a uint or long literal and change the
			// boxed type that readers unbox.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
		/// <summary>
		/// Last of seventeen methods with this same body: h, i, j, k, l, m, n, o, p, q, r, s, t, u,
		/// v, w and x make seventeen.
		/// </summary>
		internal static IEnumerable<ImportDefinition> lx(ComposablePartDefinition partDefinition)
		{
			// Trace of one call: part P comes in, the six-dictionary graph is built,
			// CreateImportDefinition(P, graph) runs once, and its result becomes element 0 of a
			// new one-length array returned as IEnumerable<ImportDefinition>.
			return new ImportDefinition[]{
 
 
CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>{
{"0", new Dictionary<string, object>{
{"MetadataToken", 100663687},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},{"1", new Dictionary<string, object>{
{"MetadataToken", 100663688},{"Assembly", new Dictionary<string, object>{
{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"},{"TimeStamp", (Int64?)636728966453295423L},{"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},}},}},}}})


                        };
		}
	}
}
#pragma warning restore 1591
