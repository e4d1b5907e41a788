/// <summary>
/// Describes, for the composition library in System.ComponentModel.Composition, the imports that
/// given composable parts need, from fixed data held in code. Each method takes the owning
/// ComposablePartDefinition and returns a new one-element array. Its single ImportDefinition comes
/// from CachingStub0.CreateImportDefinition, fed a key/value description built with
/// StandardDictionaryGeneratorStub. Every import asks for the same contract name and required type
/// identity, and lists two accessors, each a metadata token plus the identity of its assembly. The
/// eleven methods differ only in which token pair they carry, and nothing is kept between calls.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Carries accessor tokens 100695529 and 100695530. bw, bz and ca carry the same pair, so these
	/// four methods build equal descriptions, and the result differs only in the part passed in.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The array always has exactly one element. A fresh array and a fresh ImportDefinition are
		// made on every call, so a caller that changes the returned array does not affect later
		// calls or other methods here.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Carries accessor tokens 100699047 and 100699048, the most used pair in the class: bv, bx,
	/// cc, cd and ce repeat it, six methods in all.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The part argument is used only here, forwarded unchanged to
		// CachingStub0.CreateImportDefinition. The import is therefore tied to whatever definition
		// the caller passes, and how a null part is handled rests with that call.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same body as bu. For example, bv(p) and bu(q) yield two imports with the same contract and
	/// tokens 100699047 and 100699048, one attached to p and one to q.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// Both ContractName and RequiredTypeIdentity name the same interface type. In this library
		// an export satisfies an import only when its contract name matches and, when a required
		// type identity is given, its type identity matches too. Editing one string without the
		// other can leave the import unsatisfiable.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same as bt: tokens 100695529 and 100695530 for whichever part is passed in.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The Accessors entries are keyed by the strings "0" and "1", not by integers, so they are
		// ordered by position. A change must keep that textual form and the consecutive numbering.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same as bu and bv: tokens 100699047 and 100699048.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// Each accessor entry pairs a MetadataToken with the Assembly it belongs to. A metadata
		// token identifies a member only within its own module, so a token must never be moved to
		// an entry with a different assembly description.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same as bt and bw: tokens 100695529 and 100695530.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// Every method names the same assembly full name, location and TimeStamp. Tokens in
		// general are not stable across rebuilds of an assembly, so the token values and the
		// recorded assembly identity hold only as a set.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same as bt, bw and bz, the fourth of the four methods that carry tokens 100695529 and
	/// 100695530.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The numeric values are boxed with (object) casts because the argument lists mix strings
		// and numbers. The tokens are int and the TimeStamp is long, shown by its L suffix, so a
		// changed value must keep that type.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// The only method with tokens 100676545 and 100676546. Its description is otherwise identical
	/// to the rest: same contract, same required type identity, same assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// As in every method here, the two accessor tokens are consecutive, here 100676545 and
		// then 100676546. Each entry gets its own copy of the assembly description rather than
		// sharing one object.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100676545, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100676546, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same as bu: tokens 100699047 and 100699048.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// Only the part argument changes between calls. Two calls with the same part still return
		// two distinct arrays and two distinct ImportDefinition objects, so results should not be
		// compared by reference.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same as bu: tokens 100699047 and 100699048.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The Accessors value is built with StandardDictionaryGeneratorStub.c and the outer
		// description with .d. Both take alternating key and value arguments, so adding a key
		// means adding its value right after it.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Same as bu: the last of the six methods with tokens 100699047 and 100699048.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// Like its siblings, this returns the description as a single-element array, typed as
		// IEnumerable so callers can only enumerate it.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{
			CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636931167357846747L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
}

/// <summary>
/// Holds a single static accessor with no state, so it can be called at any time with no setup.
/// </summary>
public static class EntryPoint
{
	/// <summary>
	/// Takes no input and reads no state. Every call returns the same string "0".
	/// </summary>
	public static string GetRootStub()
	{
		// The value is a string, not a number, so callers must compare it as text.
		return "0";
	}
}
