/// <summary>
/// Each of the ten static methods takes a MEF ComposablePartDefinition and returns a new
/// one-element array. That array holds the single import definition that
/// CachingStub0.CreateImportDefinition builds from the part definition and a nested set of keyed
/// values. Every value set names the same contract and the same required type identity, so the
/// methods differ only in how the import is reached. Nine describe two accessors, keyed "0" and
/// "1", each with a metadata token and an assembly entry; cb describes a constructor parameter
/// instead. The methods share no state and can be called in any order, and EntryPoint only returns
/// a fixed string.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Pairs the contract with the accessor tokens 100682655 and 100682656. bz and cf carry a value
	/// set identical to this one, so editing one of the three without the others makes their
	/// imports differ.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Each call allocates a new array and calls CreateImportDefinition again, so two calls
		// never hand back the same array instance.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Uses the second token pair, 100686053 and 100686054, which bx, ca, cc, cd and ce repeat
	/// exactly; only bv, bz and cf use the other pair.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Entry "0" carries the lower token and entry "1" the next one up, here 100686053 then
		// 100686054; every accessor-based method keeps this lower-then-higher order.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// The value set matches bw's character for character, so the part definition passed in is the
	/// only argument that can differ between a call to bx and a call to bw.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Both assembly entries give the same location, time stamp and full name, so both tokens
		// are paired with one and the same assembly description.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same value set as bv and cf, built around tokens 100682655 and 100682656.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The time stamp is boxed as a long (the L suffix) while the metadata tokens are boxed as
		// int. Code that reads these values back has to unbox them with exactly those types, or
		// the runtime throws an InvalidCastException.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Another member of the 100686053/100686054 group, with a value set identical to bw's.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// ContractName and RequiredTypeIdentity hold the same string here as in every other
		// method, so all ten imports ask for one contract under one type identity.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// This is the only method that describes a constructor-parameter import. Its value set goes
	/// through StandardDictionaryGeneratorStub.e instead of d, adds ImportType set to "Parameter",
	/// and has no Accessors entry or assembly entry at all.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// ParameterPosition is boxed as int 0 and ParameterConstructor as int 100663573. Both sit
		// in a nested value set under the Parameter key, one level deeper than ImportType.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", (object)0, "ParameterConstructor", (object)100663573))),
		};
	}

	/// <summary>
	/// Identical in value set to bw, bx, ca, cd and ce, using tokens 100686053 and 100686054.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The nesting runs three levels deep. The outer set holds Accessors, whose set holds the
		// keys "0" and "1", and each of those holds a MetadataToken and an Assembly set.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same value set as cc. Like every method here, it takes the part definition only to pass it
	/// on to CreateImportDefinition.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The return type is IEnumerable, so callers reach the array only through that interface
		// and always find exactly one import in it.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Uses the 100686053/100686054 pair, matching cd and the rest of that group.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Each Assembly entry repeats the location, time stamp and full name verbatim instead of
		// sharing one value. Changing the assembly therefore means editing every occurrence in all
		// nine accessor-based methods.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Last of the three methods that use 100682655 and 100682656, with a value set matching bv and
	/// bz.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// C# allows a trailing comma after the single element of an array initializer, so a second
		// import could be appended on the next line without touching this one.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754268472847762L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}
}
/// <summary>
/// Holds a single static method and no fields, so it keeps no state between calls.
/// </summary>
public static class EntryPoint
{
	/// <summary>
	/// Reads and writes no state, so the result is the same text on every call and from any thread.
	/// </summary>
	public static string GetRootStub()
	{
		// C# interns string literals, so every call returns the same string instance, not a new
		// string.
		return "0";
	}
}
