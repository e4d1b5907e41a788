/*
 * Builds the MEF import definitions for composable parts. Each of the twenty static methods takes
 * a ComposablePartDefinition and returns a new one-element ImportDefinition array. That single
 * import asks for the ICompositionHost contract. Each method lays out a description with
 * StandardDictionaryGeneratorStub, with arguments given as a name followed by its value, and
 * passes it with the part definition to CachingStub0.CreateImportDefinition. The methods keep no
 * state and never call each other, and they differ only in the Accessors entry: three pass a bare
 * int array of two metadata tokens, and seventeen pass a nested map where each token is paired
 * with an Assembly description.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0
{
	/// <summary>
	/// Plain-array form: Accessors is an int[] holding the tokens 100663303 and 100663304 with no
	/// assembly data attached. Only ce, cf and ck use this layout, and no other method reuses this
	/// token pair, so editing it changes only this part's import.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition partDefinition)
	{
		// A fresh array is allocated on every call and always holds exactly one element, so a
		// caller may keep or alter the result without affecting any later call.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663303,
				100663304
			}))
		};
	}

	/// <summary>
	/// Same construction as ce with a different token pair, 100663636 and 100663637. The contract
	/// and type identity strings are identical to ce's, so parts built from the two methods ask for
	/// the same contract and differ only in their Accessors tokens.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition partDefinition)
	{
		// ContractName and RequiredTypeIdentity hold the same fully qualified ICompositionHost
		// name, as in every method of this class. Changing one without the other would make this
		// import unlike all the rest.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663636,
				100663637
			}))
		};
	}

	/// <summary>
	/// Nested form: Accessors is built by StandardDictionaryGeneratorStub.c with the keys "0" and
	/// "1", each mapping to a MetadataToken plus an Assembly description. Here "0" gets 100686053
	/// and "1" gets 100686054. ch, ci and cl through cx repeat this exact value, so a change meant
	/// for all of them must be made in each method separately.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cg(ComposablePartDefinition partDefinition)
	{
		// The helper follows the number of name/value pairs, using d for three pairs and c for
		// two. The outer description (ContractName, RequiredTypeIdentity, Accessors) and each
		// Assembly description (Location, TimeStamp, FullName) go through d. The index map and
		// each token entry go through c.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Identical in every argument to cg. The Assembly description is written out twice, once under
	/// each index, rather than built once and shared.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ch(ComposablePartDefinition partDefinition)
	{
		// The index keys are the strings "0" and "1", not ints, and the lower token always sits
		// under "0", following the order in which the two tokens appear.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Returns the same description as cg. The only per-part input is therefore partDefinition,
	/// which CreateImportDefinition receives alongside that description.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ci(ComposablePartDefinition partDefinition)
	{
		// Both accessor entries carry the same Location, TimeStamp and FullName values, so both
		// tokens are described as belonging to one assembly. If that assembly's identity changes,
		// both FullName strings here need the same edit.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// The only nested-form method whose tokens differ from cg's. It uses 100682655 under "0" and
	/// 100682656 under "1", with the same Assembly description as every other nested method.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cj(ComposablePartDefinition partDefinition)
	{
		// As in every method here, the second token is exactly one above the first: 100682655 + 1
		// = 100682656. The plain forms follow the same step, for example ce's 100663303 and
		// 100663304.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Third plain-array form, with tokens 100664246 and 100664247 and no Assembly entries.
	/// CreateImportDefinition receives an int[] under "Accessors" here but a nested map from the
	/// seventeen other methods, so the same call must accept both shapes under one key.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ck(ComposablePartDefinition partDefinition)
	{
		// The array element is the direct return value of CreateImportDefinition, with nothing
		// checked or wrapped. Any exception that call throws for this description reaches the
		// caller of ck unchanged.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664246,
				100664247
			}))
		};
	}

	/// <summary>
	/// Copy of cg's nested description. cl through cx form an unbroken run of such copies: this
	/// method and the following twelve return equal descriptions and differ only in the part
	/// definition they are called with.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cl(ComposablePartDefinition partDefinition)
	{
		// The call chain traces as d(contract, identity, "Accessors", c("0", c(token,
		// d(assembly)), "1", c(token, d(assembly))))). That is an outer three-pair description, an
		// index map with two entries, and for each entry a token with its assembly.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg. No state carries between this method and its neighbours, so
	/// they may be called in any order and any number of times.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cm(ComposablePartDefinition partDefinition)
	{
		// partDefinition is passed through untouched. What an unusual or missing part definition
		// does is therefore decided inside CreateImportDefinition, not here.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Returns the same contract, type identity and accessor tokens (100686053, 100686054) as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cn(ComposablePartDefinition partDefinition)
	{
		// Within each nested method, the two Location strings and the two FullName strings must
		// stay equal for the two entries to describe one assembly, as they do throughout this
		// class.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg and cn.
	/// </summary>
	internal static IEnumerable<ImportDefinition> co(ComposablePartDefinition partDefinition)
	{
		// The trailing comma after the single element is allowed in a C# array initializer and
		// adds no second element, so the result still has length one.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cp(ComposablePartDefinition partDefinition)
	{
		// Apart from partDefinition, every input to CreateImportDefinition here is fixed text and
		// numbers, so repeated calls with the same part definition pass equal descriptions.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cq(ComposablePartDefinition partDefinition)
	{
		// The contract string is repeated in every method rather than shared. Renaming the
		// ICompositionHost contract means editing both of its occurrences in each of the twenty
		// methods.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg, with tokens 100686053 and 100686054.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cr(ComposablePartDefinition partDefinition)
	{
		// The Location, TimeStamp (636754266455960262) and FullName values are the same in every
		// Assembly entry in this class. All seventeen nested methods therefore describe one
		// assembly.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cs(ComposablePartDefinition partDefinition)
	{
		// No plain and nested method share a token pair. The plain forms use 100663303/4,
		// 100663636/7 and 100664246/7, and the nested forms use 100686053/4 and 100682655/6.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ct(ComposablePartDefinition partDefinition)
	{
		// The declared return type is IEnumerable<ImportDefinition>, but the object is an array. A
		// caller that casts it back to ImportDefinition[] can write into it, and because each call
		// builds a new one, such a write reaches no other call.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cu(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cv(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Same nested description as cg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cw(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	/// <summary>
	/// Last of the run of nested copies that starts at cl. Like the rest of that run, it returns
	/// cg's description unchanged.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cx(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}
}
