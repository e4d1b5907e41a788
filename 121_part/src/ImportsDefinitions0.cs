/*
 * Builds the import definitions that composable parts require, using a set of static methods that
 * each take the ComposablePartDefinition the imports belong to. Every method allocates a new
 * ImportDefinition array. It fills the array by calling CachingStub0.CreateImportDefinition with
 * that part definition and the result of a StandardDictionaryGeneratorStub call, which receives
 * alternating string keys and values. The keys are ContractName, RequiredTypeIdentity and
 * Accessors, and some imports add Cardinality, RequiredMetadataKeys and RequiredMetadataTypes. The
 * methods share no fields of their own.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// The class declares no fields, and each method writes its import data out in full as literals.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// cc returns one import for the ICompositionHost contract. Its Accessors value is a plain pair
	/// of consecutive integers, 100663311 and 100663312, instead of the nested form that ce uses.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cc(ComposablePartDefinition partDefinition)
	{
		// Each key is followed by its value: "ContractName" pairs with the contract string and
		// "RequiredTypeIdentity" with the same string, which holds for every import in this file.
		// This call to d passes three pairs; across the file, c always receives two pairs, d
		// three, e four and g six.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100663311, 100663312 })) };
	}

	/// <summary>
	/// cd matches cc except for its Accessors integers, 100663317 and 100663318, so the two imports
	/// differ only in that value.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cd(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100663317, 100663318 })) };
	}

	/// <summary>
	/// ce gives its accessors in nested form instead of as raw integers: an outer call keyed "0"
	/// and "1", where each entry carries a MetadataToken number and an Assembly descriptor.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition partDefinition)
	{
		// Entry "0" carries 100699047 and entry "1" carries 100699048. Both entries repeat the
		// same Assembly descriptor, made of Location, TimeStamp and FullName, so a change to the
		// assembly details has to be made in both copies here and in every other nested method.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cf passes exactly the same arguments as ce, so the two build separate arrays holding imports
	/// made from identical data.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition partDefinition)
	{
		// Changing the token pair here leaves ce and ci through cm unchanged, because each method
		// spells out its data instead of sharing it.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cg keeps the nested accessor form and the assembly descriptor of ce but names a different
	/// token pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cg(ComposablePartDefinition partDefinition)
	{
		// Its tokens are 100679153 for entry "0" and 100679154 for entry "1". As in the other
		// nested methods, the second token is the first plus one.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679153, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679154, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// ch is the only method here that names required export metadata. It passes Cardinality
	/// ImportCardinality.ZeroOrMore, which in the composition library means the import accepts any
	/// number of matching exports, including none.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ch(ComposablePartDefinition partDefinition)
	{
		// Read side by side, RequiredMetadataKeys and RequiredMetadataTypes line up by position:
		// "Typeset" with "string" and "Weight" with "double". This is the only call to g, and it
		// carries six key/value pairs, ending with Accessors 100663720 and 100663721.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.g("ContractName", "NationalInstruments.DataManagement.IO.IDataIOProvider", "RequiredTypeIdentity", "NationalInstruments.DataManagement.IO.IDataIOProvider", "RequiredMetadataKeys", new string[] { "Typeset", "Weight" }, "RequiredMetadataTypes", new string[] { "string", "double" }, "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100663720, 100663721 })) };
	}

	/// <summary>
	/// ci passes the same arguments as ce, and so do cj, ck, cl and cm below. Each call still
	/// builds its own array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ci(ComposablePartDefinition partDefinition)
	{
		// The outer call keyed "0" and "1" is a c call with two pairs, and each inner c call again
		// has two pairs: MetadataToken and Assembly.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cj repeats the ce data unchanged, so the partDefinition argument is the only input that
	/// differs between these methods.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cj(ComposablePartDefinition partDefinition)
	{
		// A new array is allocated on every call, so each caller gets a distinct array even when
		// the data matches.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// ck, also identical to ce, requests the ICompositionHost contract with no Cardinality key.
	/// The same is true of every single-import method except ch.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ck(ComposablePartDefinition partDefinition)
	{
		// The TimeStamp value is written as a long literal with the L suffix, while the
		// MetadataToken values are plain int literals.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cl is another copy of the ce import data.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cl(ComposablePartDefinition partDefinition)
	{
		// Both nested entries carry the same Location and FullName strings and differ only in
		// their MetadataToken.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cm is the last of the methods whose arguments match ce exactly.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cm(ComposablePartDefinition partDefinition)
	{
		// As in ce, entry "0" holds the lower token and entry "1" the next one: 100699047, then
		// 100699048.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cn is the only method that returns two imports: the first for ICompositionHost and the
	/// second for IDataCaptureTypeTransform.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cn(ComposablePartDefinition partDefinition)
	{
		// The first import uses d with three pairs and a plain Accessors pair, 100665603 and
		// 100665604. The second uses e with four pairs, adding Cardinality ZeroOrMore, and its
		// accessors 100665605 and 100665606 continue the numbering of the first.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665603, 100665604 })), CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", "RequiredTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100665605, 100665606 })) };
	}

	/// <summary>
	/// co returns one nested-form import like ce, with its own token pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> co(ComposablePartDefinition partDefinition)
	{
		// Its entries carry 100679238 and 100679239, and only these two numbers set it apart from
		// ce.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679238, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679239, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cp returns a nested-form import whose data is repeated exactly in cq.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cp(ComposablePartDefinition partDefinition)
	{
		// Entry "0" carries 100677809 and entry "1" carries 100677810, with the same assembly
		// descriptor as the other nested methods.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100677809, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100677810, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cq duplicates cp, so a change to one leaves the other as it was.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cq(ComposablePartDefinition partDefinition)
	{
		// The arrays returned by cp and cq are separate objects even though every argument
		// matches.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100677809, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100677810, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// cr goes back to the plain integer form of Accessors, like cc and cd.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cr(ComposablePartDefinition partDefinition)
	{
		// Its Accessors pair is 100665742 and 100665743, consecutive like every Accessors pair in
		// this file.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665742, 100665743 })) };
	}

	/// <summary>
	/// cs, the last method, is another plain-form ICompositionHost import with no Cardinality key.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cs(ComposablePartDefinition partDefinition)
	{
		// The pair 100665923 and 100665924 is the only thing that sets cs apart from cc, cd and
		// cr.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665923, 100665924 })) };
	}
}
