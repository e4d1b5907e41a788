/*
 * Seventeen static methods each wrap one MEF ImportDefinition in a new single-element array, made
 * by passing the caller's ComposablePartDefinition and a nested set of labelled values to
 * CachingStub0.CreateImportDefinition. The nested values are built inside-out from
 * StandardDictionaryGeneratorStub calls: two Assembly entries first, then the two accessor entries
 * that hold them, then the outer set with ContractName, RequiredTypeIdentity and Accessors. No
 * method calls another and none shares state with the others. Each call builds everything afresh,
 * and every body is written out identically.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
	/// <summary>
	/// Takes the part definition the import will belong to and passes it on unchanged. The method
	/// reads no other input, so its result depends only on that argument and on
	/// CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ly(ComposablePartDefinition partDefinition)
	{
		// C# evaluates these nested arguments innermost-first and left to right. Both Assembly
		// entries are therefore complete before the accessor entries, and all of them exist before
		// CreateImportDefinition runs; if any of these calls throws, no array is returned.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// Same result shape as ly: an IEnumerable whose runtime object is a one-slot array, so a
	/// caller can enumerate it more than once and will see exactly one ImportDefinition each time.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lz(ComposablePartDefinition partDefinition)
	{
		// Labels and values alternate in each StandardDictionaryGeneratorStub call. ContractName
		// and RequiredTypeIdentity receive the same string literal here, while Accessors receives
		// a nested set rather than text.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// A new array is allocated on every call, so two calls never hand back the same array object,
	/// and writing into one returned array through a cast does not affect later results.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ma(ComposablePartDefinition partDefinition)
	{
		// The Accessors set is keyed by the strings "0" and "1", not by integers, so anything
		// reading it must look the entries up as text.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// Nothing here checks partDefinition for null; whatever CreateImportDefinition does with a
	/// null value is what a caller of mb gets.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mb(ComposablePartDefinition partDefinition)
	{
		// The two accessor entries differ in one place only: MetadataToken is 100663687 under "0"
		// and 100663688 under "1", one apart. Their Assembly entries carry identical labels and
		// values.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// Because every method in this group has the same body, editing mc alone makes it diverge from
	/// the others; no shared helper carries a change across them.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mc(ComposablePartDefinition partDefinition)
	{
		// TimeStamp carries the L suffix because 636728962361309598 exceeds int.MaxValue
		// (2147483647). An unsuffixed literal of that size would still be typed long in C#, but
		// the suffix makes the type explicit, while MetadataToken has no suffix and stays an int.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// The returned sequence never holds zero or several imports, because the array initializer
	/// fixes its length at one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> md(ComposablePartDefinition partDefinition)
	{
		// The Location strings use doubled backslashes as C# escape sequences, so each stored path
		// holds single backslashes; rewriting it as a verbatim @ literal would require removing
		// the doubling.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// Static and stateless: me touches no fields, so concurrent calls from several threads
	/// interact only through whatever CreateImportDefinition and the
	/// StandardDictionaryGeneratorStub calls themselves do.
	/// </summary>
	internal static IEnumerable<ImportDefinition> me(ComposablePartDefinition partDefinition)
	{
		// Each FullName value is written in the comma-separated assembly-name form, with a simple
		// name followed by named attributes, the same form System.Reflection.AssemblyName parses.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// ComposablePartDefinition is MEF's type-level description of a part. mf does not inspect it
	/// and only forwards it as the first argument.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mf(ComposablePartDefinition partDefinition)
	{
		// MEF's ContractBasedImportDefinition has properties with the same names as the first two
		// labels here, ContractName and RequiredTypeIdentity. Accessors travels alongside them as
		// extra nested data.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// Returning IEnumerable rather than the array type means callers see enumeration only, not
	/// indexing or Length, unless they cast.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mg(ComposablePartDefinition partDefinition)
	{
		// The Assembly entry is built twice per call, once under "0" and once under "1". These are
		// separate calls with the same literals, not one shared object.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// Like the other methods here, mh takes exactly one parameter and returns
	/// IEnumerable&lt;ImportDefinition&gt;. That makes it compatible with a
	/// Func&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt; delegate.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mh(ComposablePartDefinition partDefinition)
	{
		// Labels appear in the written order at each level: ContractName, RequiredTypeIdentity and
		// Accessors outside; MetadataToken then Assembly per accessor; Location, TimeStamp and
		// FullName per assembly.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// mi builds its import from the partDefinition argument plus literals only; no configuration,
	/// file or environment value is read at call time.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mi(ComposablePartDefinition partDefinition)
	{
		// Every value in this expression apart from partDefinition is a compile-time constant, so
		// repeated calls pass equal values. The runtime interns string literals, so the same
		// string instances are reused across calls.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// An exception from any StandardDictionaryGeneratorStub call or from CreateImportDefinition
	/// leaves mj without a result and propagates to the caller, since nothing here catches it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mj(ComposablePartDefinition partDefinition)
	{
		// The description nests three levels below the outer set: Accessors, then the numbered
		// accessor entries, then each Assembly entry. Code reading it must walk down in that
		// order.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// The import is created eagerly while mk runs, not lazily when the caller first iterates,
	/// because the method returns a filled array rather than using yield.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mk(ComposablePartDefinition partDefinition)
	{
		// Both MetadataToken values are int literals within int range. A value above 2147483647 in
		// either place would make that literal a long and change the value's type.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// The method is internal, so only code in the same assembly, or in one granted
	/// InternalsVisibleTo, can call ml.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ml(ComposablePartDefinition partDefinition)
	{
		// ContractName and RequiredTypeIdentity carry identical text here, so changing one literal
		// without the other makes them disagree.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// mm allocates a fresh array per call, so callers invoking it repeatedly get separate array
	/// objects holding whatever CreateImportDefinition returned each time.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mm(ComposablePartDefinition partDefinition)
	{
		// The TimeStamp, Location and FullName literals are the same in both Assembly entries and
		// in every method in this group. All seventeen descriptions therefore name the same
		// assembly data.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// The partDefinition argument is the only input that can vary between calls to mn. Two calls
	/// with the same definition pass equal descriptions to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mn(ComposablePartDefinition partDefinition)
	{
		// Traced order of evaluation: the Location, TimeStamp and FullName call for accessor "0"
		// runs first, then its entry with MetadataToken 100663687. The same pair follows for "1"
		// with 100663688, then the Accessors set, then the outer set, and finally
		// CreateImportDefinition.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
	
	/// <summary>
	/// Like the rest, mo is a single return statement with no intermediate variables, so inspecting
	/// the nested values while debugging means stepping into the nested calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> mo(ComposablePartDefinition partDefinition)
	{
		// The array initializer holds exactly one expression, which is why enumerating the result
		// yields a count of one.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
}
