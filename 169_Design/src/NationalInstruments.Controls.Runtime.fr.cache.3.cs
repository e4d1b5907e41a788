/*
 * Supplies import definitions for composable parts. Each of the seventeen static methods, mp
 * through nf, takes a ComposablePartDefinition and returns a new one-element ImportDefinition
 * array built by CachingStub0.CreateImportDefinition. The part definition is passed straight
 * through as the first argument. The second argument is a nested run of alternating keys and
 * values naming the ICompositionHost contract, the same name as the required type identity, and
 * two accessors. The methods share no state and need no call order, and each spells out its own
 * copy of the argument expression, so editing one leaves the others unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

static partial class ImportsDefinitions0
{
	/// <summary>
	/// Builds the import list for whichever part definition it is handed. The part is only
	/// forwarded to CachingStub0.CreateImportDefinition, so how the resulting import relates to
	/// that part is settled by that call, not by anything in this method.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mp(ComposablePartDefinition partDefinition)
	{
		// A fresh array is built on every call. A caller that casts the result back to an array
		// and overwrites its slot changes only its own copy, not what later calls to mp return.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Returns exactly one import, so a caller counting the imports for this part always gets 1 and
	/// never 0.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mq(ComposablePartDefinition partDefinition)
	{
		// ContractName and RequiredTypeIdentity carry the same string here, so the import names
		// the ICompositionHost contract and the same type identity. Changing only one of the two
		// would make them disagree.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Has the same shape as the methods around it. The only input that varies between calls is
	/// partDefinition, so two calls with the same part build their imports from identical
	/// arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mr(ComposablePartDefinition partDefinition)
	{
		// The Accessors value holds two entries keyed by the strings "0" and "1". They differ only
		// in MetadataToken: 100663687 for "0" and 100663688 for "1", one apart. Their Assembly
		// descriptions match field for field.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Builds its import on demand each time. The class has no fields, so nothing is kept between
	/// calls and the first call costs the same as any later one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ms(ComposablePartDefinition partDefinition)
	{
		// Order matters in each key and value run, because every key string is immediately
		// followed by its value. For example, "MetadataToken" is followed by the int 100663687.
		// Inserting or dropping a single item would shift every later pair out of step.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Needs no setup or earlier call. It can run before, after or instead of any sibling method
	/// and still returns the same kind of one-element array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mt(ComposablePartDefinition partDefinition)
	{
		// TimeStamp is written as a long literal (the L suffix), and both accessor entries use the
		// same value. If the assembly description changes, it has to be changed in both entries of
		// every method in this class.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Returns its array typed as IEnumerable&lt;ImportDefinition&gt;, so callers see only a
	/// sequence. Enumerating it twice yields the same single element, because the array is not
	/// rebuilt between enumerations.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mu(ComposablePartDefinition partDefinition)
	{
		// The outermost level and each Assembly level are built with
		// StandardDictionaryGeneratorStub.d. The Accessors value and each accessor entry use
		// StandardDictionaryGeneratorStub.c. Keep the same helper at each level when copying or
		// editing this expression.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Has the same body as mp. Because it is a separate method, it can later be given different
	/// arguments without touching the others.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mv(ComposablePartDefinition partDefinition)
	{
		// MetadataToken values are int literals and TimeStamp is a long. A replacement value of
		// another type changes the argument types passed to the helpers.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Nothing here catches exceptions. Any exception thrown by CachingStub0.CreateImportDefinition
	/// or the argument helpers while building the element propagates out of mw, and no partially
	/// filled array is returned.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mw(ComposablePartDefinition partDefinition)
	{
		// Location and FullName inside Assembly are string literals repeated in each accessor
		// entry. Both entries of this method therefore describe one and the same assembly by path,
		// timestamp and full name.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Never reads partDefinition itself. The method neither checks nor stores it and only hands it
	/// to CachingStub0.CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mx(ComposablePartDefinition partDefinition)
	{
		// The accessor keys are the strings "0" and "1", in ascending order. A third accessor
		// added in the same pattern would follow as "2" with its own MetadataToken and Assembly
		// entry.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Like every method in this class, my is internal and static, so it needs no instance and is
	/// reachable only from within its own assembly.
	/// </summary>
	internal static IEnumerable<ImportDefinition> my(ComposablePartDefinition partDefinition)
	{
		// The array initializer holds a single expression, so the returned sequence always has
		// length 1.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// The result does not depend on when or how often mz is called. Repeated calls rebuild
	/// equivalent arguments and make a new array each time.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mz(ComposablePartDefinition partDefinition)
	{
		// The ICompositionHost string appears twice in this expression and again in every sibling.
		// Renaming the contract means editing both fields in all seventeen methods to keep the
		// imports consistent.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Produces the same single ICompositionHost import for partDefinition as its neighbours, with
	/// no branching on the part's contents.
	/// </summary>
	internal static IEnumerable<ImportDefinition> na(ComposablePartDefinition partDefinition)
	{
		// Two accessor descriptions are passed even though the array holds one import. Both go
		// into the arguments for that one element rather than producing an import each.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Returns a new array per call, so two results from nb are never the same array object,
	/// although their contents come from equal arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> nb(ComposablePartDefinition partDefinition)
	{
		// Every literal here equals the matching literal in the other methods. Comparing nb with
		// any sibling shows no difference beyond the method name.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Same contract, accessors and assembly details as the rest. The part definition is the only
	/// thing that distinguishes one call's import from another's.
	/// </summary>
	internal static IEnumerable<ImportDefinition> nc(ComposablePartDefinition partDefinition)
	{
		// C# evaluates these arguments left to right, and each inner call runs before the call
		// that receives its result. Accessor "0" is therefore fully built before accessor "1", and
		// CreateImportDefinition runs last.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Keeps the class's pattern of one ICompositionHost import per part, built entirely from
	/// literals plus the forwarded partDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> nd(ComposablePartDefinition partDefinition)
	{
		// Only the MetadataToken values tell the two accessor entries apart. If both were set to
		// 100663687, the entries would have identical contents under different keys.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Has no parameters besides partDefinition and reads no outside state, so its output depends
	/// only on that argument and on CachingStub0.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ne(ComposablePartDefinition partDefinition)
	{
		// Both Assembly entries repeat the same Location, TimeStamp and FullName. Changing one
		// entry but not the other would make the two accessors describe different assemblies.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// The last builder in this class. A further part needing the same import would follow this
	/// body, using the identical argument expression and returning a one-element array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> nf(ComposablePartDefinition partDefinition)
	{
		// The ImportDefinition[] array type converts implicitly to the declared
		// IEnumerable<ImportDefinition>, so the returned array needs no wrapping.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
}
