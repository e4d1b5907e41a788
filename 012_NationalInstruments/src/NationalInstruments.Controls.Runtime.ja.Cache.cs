internal static partial class ImportsDefinitions0
{
	/// <summary>
	/// Returns the import list for the part that partDefinition describes. It reads no field of
	/// ImportsDefinitions0 and keeps no state, so each call depends only on its argument and the
	/// literals below. Its signature fits Func&lt;ComposablePartDefinition,
	/// IEnumerable&lt;ImportDefinition&gt;&gt;, so it can be stored and invoked as that delegate
	/// type.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// A new one-element array is built on every call, so callers never share an instance and
		// the part gets exactly one import from this method. ContractName and RequiredTypeIdentity
		// carry the same string, and MEF's contract-based matching requires an export to agree on
		// both.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// The semicolon closes the return statement after the array initializer's brace. The array is
	// returned typed as IEnumerable, so callers see a sequence whose length is always one.
	;
	}
	/// <summary>
	/// Builds the same single import as nm from its own copy of identical literals. Nothing is
	/// shared between the two, so a literal changed in one method must be changed in every sibling
	/// here to keep them consistent.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// partDefinition is passed on unchanged as the first argument to CreateImportDefinition,
		// and this method adds no null check. Whatever happens with a null part is decided inside
		// that call.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// The method has no branch, so it never returns an empty sequence by itself; any failure can
	// come only from the calls inside the initializer.
	;
	}
	/// <summary>
	/// Same shape as nm: one parameter, no locals and a single return. Apart from the part passed
	/// in, the import it describes is fixed at compile time.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> no(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The Accessors value holds two entries under the labels "0" and "1", which are strings,
		// not integers. Each entry pairs a MetadataToken with an Assembly description, and the two
		// tokens are consecutive integers, 100663930 and 100663931.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// The statement ends here, so the only work is building the array. Calling the method twice
	// yields two distinct arrays with equal contents.
	;
	}
	/// <summary>
	/// Repeats nm's import description exactly, labels and values alike. It differs from nm only in
	/// its name, so either method can stand in for the other wherever the delegate shape matches.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> np(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// C# evaluates the nested calls inside-out and arguments left to right. The Assembly
		// descriptions are built first, then the accessor entries and the outer labelled list, and
		// CreateImportDefinition runs last.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Any exception from the nested calls propagates straight out, since no try block surrounds
	// the return.
	;
	}
	/// <summary>
	/// Another copy of the single-import description. It is internal, so only code in the same
	/// assembly can call it, and static, so no instance of ImportsDefinitions0 is needed.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The TimeStamp literal carries the L suffix, which makes it a long. Its value,
		// 636883049941875777, is far above int.MaxValue of 2147483647, so it could not be an int
		// in any case.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// The array initializer holds a single CreateImportDefinition call, which is why the returned
	// sequence has exactly one element.
	;
	}
	/// <summary>
	/// Identical to nm in every argument. Because each sibling repeats the literals rather than
	/// sharing a constant, a search-and-replace across all seventeen methods is the way to keep
	/// them aligned.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The arguments are written as adjacent label/value pairs, for example "MetadataToken"
		// followed by 100663930. Each label must stay directly before its value when the lists are
		// edited.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// The result is created fresh, so a caller that casts it back to an array and overwrites the
	// element affects only its own copy.
	;
	}
	/// <summary>
	/// Gives the part the same one import as the other methods in this class, with the same
	/// contract string and the same two accessor entries.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ns(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The Location strings use doubled backslashes because they are regular, non-verbatim C#
		// literals, where each pair stands for one backslash character. Written as a verbatim @""
		// string, each pair would have to become a single backslash.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// The method ends with the return; nothing is cached between calls, so every call repeats the
	// full set of nested calls.
	;
	}
	/// <summary>
	/// Same fixed import description as nm. It takes the part definition as its only input and
	/// returns a one-element sequence for it.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// FullName follows the .NET assembly display-name layout: a simple name, then
		// comma-separated Version, Culture and PublicKeyToken fields. Both accessor entries use
		// the same FullName string.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Closes the single return statement; no code follows it in this method.
	;
	}
	/// <summary>
	/// One more method with the same body as nm. Because it keeps no state, it can be called from
	/// any number of places without any call order mattering.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// Both accessor entries carry the same Location, TimeStamp and FullName values, so they
		// describe members of one assembly and differ only in MetadataToken, 100663930 for "0" and
		// 100663931 for "1".
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// The return value always contains exactly one ImportDefinition, whatever partDefinition is,
	// as long as the nested calls complete.
	;
	}
	/// <summary>
	/// Mirrors nm literal for literal. Its only input is partDefinition, and its only output is the
	/// new array.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The outer labelled list has three labels: ContractName, RequiredTypeIdentity and
		// Accessors. Accessors is the only one whose value is itself a nested call rather than a
		// string.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Ends the return. The element type of the array is ImportDefinition, which is what lets it be
	// returned as IEnumerable<ImportDefinition> without conversion.
	;
	}
	/// <summary>
	/// Returns the same single import as its siblings. Any edit to the contract string here without
	/// matching edits elsewhere would leave this part importing a different contract from the rest.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The part definition is always the first argument and the labelled description the
		// second; reordering them would not fit CreateImportDefinition's parameter order as the
		// other methods use it.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// A new array per call means the method allocates on each invocation; callers that need the
	// sequence repeatedly can keep the returned value.
	;
	}
	/// <summary>
	/// Another exact copy of nm's body, kept under its own name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// In each Assembly description the labels appear in the order Location, TimeStamp,
		// FullName, and the same order is used in every method here. Keeping that order makes the
		// copies easy to compare line by line.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Finishes the return with the one-element array.
	;
	}
	/// <summary>
	/// Describes one import for the given part, with literals matching nm's; nothing here depends
	/// on earlier calls to any sibling.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ny(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The MetadataToken values are written as int literals without a suffix, unlike TimeStamp,
		// because they fit in an int: 100663931 is below 2147483647.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// No post-processing follows the array creation; the caller receives exactly what the
	// initializer built.
	;
	}
	/// <summary>
	/// Same single-import body as nm. Like its siblings, it only forwards partDefinition and fixed
	/// data to CreateImportDefinition.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The two accessor entries are nested one level below Accessors, and each Assembly
		// description one level below its entry. The closing parentheses near the end must balance
		// those three levels plus the outer call.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Returns the fresh one-element array and ends the method.
	;
	}
	/// <summary>
	/// Identical in body to nm. Its name only distinguishes it; its result is the same for the same
	/// partDefinition.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> oa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// ContractName and RequiredTypeIdentity hold the same string here as in every other method
		// of the class, so all of them describe an import of one contract.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Ends the return statement; the method has no other exit.
	;
	}
	/// <summary>
	/// Repeats the single-import description once more with no changes to any literal.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ob(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// The "0" entry is listed before "1" in every method. Each entry carries its own
		// MetadataToken and Assembly labels, so the two entries stay distinct even though their
		// assembly details are equal.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Closes the return; as elsewhere, the result holds one import and no state is left behind.
	;
	}
	/// <summary>
	/// Last of the seventeen methods, all with the same body. It returns one import for
	/// partDefinition using the literals shared by every sibling.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> oc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
	partDefinition
	)
	{
		// As in each sibling, partDefinition comes first and is not read here beyond being passed
		// along, so this method places no precondition on it of its own.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(
partDefinition
, StandardDictionaryGeneratorStub.d
(
	"ContractName"
	, "NationalInstruments.Composition.ICompositionHost"
	, "RequiredTypeIdentity"
	, "NationalInstruments.Composition.ICompositionHost"
	, "Accessors"
	, StandardDictionaryGeneratorStub.c
	(
		"0"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663930
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
		, "1"
		, StandardDictionaryGeneratorStub.c
		(
			"MetadataToken"
			, 100663931
			, "Assembly"
			, StandardDictionaryGeneratorStub.d
			(
				"Location"
				, "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
				, "TimeStamp"
				, 636883049941875777L
				, "FullName"
				, "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			)
		)
	)
))
		}
	// Ends the final return; the class body closes after this method.
	;
	}
}
