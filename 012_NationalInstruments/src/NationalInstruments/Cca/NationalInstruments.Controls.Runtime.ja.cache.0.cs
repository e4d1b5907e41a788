/*
 * Supplies composition import definitions through a set of static factory methods, each of which
 * takes a ComposablePartDefinition and returns a one-element array holding the result of
 * CachingStub0.CreateImportDefinition. Every method, checked one by one, passes the same argument
 * tree: a contract named for ICompositionHost, a required type identity equal to that name, and
 * two accessor entries that each pair a metadata token with an assembly description. The methods
 * share no state and need no call order. Each call builds its array and argument tree afresh and
 * hands the part definition straight on.
 */
namespace NationalInstruments.Cca
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition.Primitives;
	using NationalInstruments.Core;
	internal static partial class ImportsDefinitions0
	{
		/// <summary>
		/// Returns exactly one import definition for the given part. The part definition is not
		/// inspected here; it is forwarded unchanged as the first argument of
		/// CreateImportDefinition, with no null check made before that call.
		/// </summary>
		internal static IEnumerable<ImportDefinition> od(ComposablePartDefinition ignored0)
		{
			// The second argument is built inside-out: the Assembly sets are made first with d,
			// then each accessor entry with c, then the Accessors group with c, and finally the
			// outer set with d. Every one of these calls receives alternating string keys and
			// values, so keys and values must stay paired whenever an entry is added or removed.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		/// <summary>
		/// Nothing is kept in a field between calls. Every call of this method allocates a new
		/// one-element array and calls CreateImportDefinition again with a newly built argument
		/// tree.
		/// </summary>
		internal static IEnumerable<ImportDefinition> oe(ComposablePartDefinition ignored0)
		{
			// ContractName and RequiredTypeIdentity receive the same fully qualified interface
			// name string. Editing one without the other makes the two keys disagree, so a rename
			// of the interface has to touch both values in every method of this class.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		/// <summary>
		/// The result does not depend on the content of the part definition. Two calls with
		/// different parts pass identical second arguments and differ only in the part that is
		/// forwarded.
		/// </summary>
		internal static IEnumerable<ImportDefinition> of(ComposablePartDefinition ignored0)
		{
			// Accessors holds two entries keyed by the string literals "0" and "1", not by integer
			// values. This keeps them the same type as every other key in these argument lists.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		/// <summary>
		/// The declared return type is IEnumerable&lt;ImportDefinition&gt;, but the object handed
		/// back is an array. The sequence can therefore be enumerated more than once and always
		/// yields one element.
		/// </summary>
		internal static IEnumerable<ImportDefinition> og(ComposablePartDefinition ignored0)
		{
			// Each accessor entry has two keys, MetadataToken and Assembly. Only the token tells
			// the two entries apart, because their Assembly sets are written with the same three
			// values.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> oh(ComposablePartDefinition ignored0)
		{
			// The two tokens are adjacent integers, 100663930 for entry "0" and 100663931 for
			// entry "1", and both are int literals. The TimeStamp value beside them needs the L
			// suffix because it lies far above the int maximum of 2147483647.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		/// <summary>
		/// Has the same body as od. None of these methods calls another or shares a helper for the
		/// argument tree, so when the import for one method must change, only that method's literal
		/// needs editing.
		/// </summary>
		internal static IEnumerable<ImportDefinition> oi(ComposablePartDefinition ignored0)
		{
			// Location is a regular string literal, not a verbatim one, so each path separator is
			// written as a doubled backslash. Switching it to a verbatim literal would require
			// halving them.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> oj(ComposablePartDefinition ignored0)
		{
			// FullName follows the standard .NET assembly display name form: a simple name
			// followed by comma-separated Version, Culture and PublicKeyToken parts. Its simple
			// name matches the file name at the end of Location.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		/// <summary>
		/// The part definition is the only parameter. What differs between imports is therefore
		/// decided by which of these methods a caller picks, not by an argument.
		/// </summary>
		internal static IEnumerable<ImportDefinition> ok(ComposablePartDefinition ignored0)
		{
			// The outer set lists its keys in the order ContractName, RequiredTypeIdentity,
			// Accessors, and each Assembly set lists Location, TimeStamp, FullName. This key order
			// is the same in every method of this class.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> ol(ComposablePartDefinition ignored0)
		{
			// Both accessor entries carry the same TimeStamp value alongside the same Location and
			// FullName. An update to the assembly description therefore has to be made in two
			// places within each method.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> om(ComposablePartDefinition ignored0)
		{
			// An exception thrown by CreateImportDefinition or by any of the d and c calls is not
			// caught here. It passes straight to the caller, which receives no array in that case.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> oo(ComposablePartDefinition ignored0)
		{
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> op(ComposablePartDefinition ignored0)
		{
			// Wrapping the single definition in an array initializer fixes the count at one. A
			// second import for the same part would be a second element added to this initializer.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> oq(ComposablePartDefinition ignored0)
		{
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> os(ComposablePartDefinition ignored0)
		{
			// The helper used differs by level: d for the outermost set and for each Assembly set,
			// and c for the Accessors group and for each entry within it. This pattern is the same
			// in every method.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> ot(ComposablePartDefinition ignored0)
		{
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> ou(ComposablePartDefinition ignored0)
		{
			// The metadata tokens and the timestamp are plain literals with no named constants. A
			// text search for one of these numbers finds each place in this class where it is
			// written.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
		internal static IEnumerable<ImportDefinition> ov(ComposablePartDefinition ignored0)
		{
			// Last of the factory methods. Checked literal by literal, its result matches that of
			// od and of every other method above.
			return new ImportDefinition[]{CachingStub0.CreateImportDefinition(ignored0, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
		}
	}
}
