/*
 * Supplies Managed Extensibility Framework import definitions for composable parts. Each of the
 * seventeen static methods takes a ComposablePartDefinition and returns a new one-element array,
 * and the only entry in that array comes from CachingStub0.CreateImportDefinition. Every method
 * passes that call the part it received plus the same nested description. The description is
 * written as alternating string keys and values and names a contract, a required type identity and
 * two accessor entries, each pairing a metadata token with identical assembly details. The methods
 * share no fields and need no call order, but the description is spelled out in full in each one,
 * so any change to it has to be repeated in all seventeen to keep them alike.
 */
using System; 
using System.Collections.Generic; 
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
	/// <summary>
	/// Builds the import list for the given part. partDefinition is the only input and is forwarded
	/// unchanged as the first argument, so calls with different parts differ only in that argument.
	/// A new array is allocated on each call, so no caller ever holds an array that another call
	/// returned.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lh(ComposablePartDefinition partDefinition)
	{
	// The array length is exactly one, so a caller enumerating the result sees a single
	// ImportDefinition and never an empty sequence.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// Produces the same single import as lh, with identical keys and values in the nested
	/// description. Only the method name differs, so swapping one for the other changes nothing in
	/// what reaches CachingStub0.CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> li(ComposablePartDefinition partDefinition)
	{
	// The second argument reads as key then value in turn. At the outer level the keys are
	// "ContractName", "RequiredTypeIdentity" and "Accessors", and the value after each key is the
	// argument that immediately follows it.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// The result depends on nothing but partDefinition, so repeated calls with one part give equal
	/// descriptions but never the same array instance.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lj(ComposablePartDefinition partDefinition)
	{
	// ContractName and RequiredTypeIdentity carry identical text, so the import asks for a
	// contract named exactly after the type it requires; editing one of the two strings without
	// the other makes them disagree.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// Nothing in this body depends on where it sits among lh to lx, so reordering these static
	/// methods within the class has no effect on any of them.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lk(ComposablePartDefinition partDefinition)
	{
	// Each cast to object boxes the literal with its own type: the metadata tokens become boxed
	// int values, and TimeStamp becomes a boxed long because of its L suffix. Any reader that
	// unboxes these values must use those exact types, or an InvalidCastException is thrown.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// No null check happens in this class, so a null partDefinition is passed straight through to
	/// CachingStub0.CreateImportDefinition like any other part.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ll(ComposablePartDefinition partDefinition)
	{
	// The Accessors level is keyed by the strings "0" and "1", not by integers. A lookup must use
	// that text, and each key's value is its own nested entry holding "MetadataToken" and
	// "Assembly".
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// Being internal and static, this method needs no instance and is callable only from code in
	/// the same assembly, the same as every other method here.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lm(ComposablePartDefinition partDefinition)
	{
	// The two accessor tokens are 100663687 for "0" and 100663688 for "1", so they differ by
	// exactly one. Apart from that number, the two accessor entries are written with the same keys
	// and values.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// Every value in the description is a compile-time constant, so the same data is produced on
	/// every run; this code reads nothing from disk, configuration or the environment.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ln(ComposablePartDefinition partDefinition)
	{
	// The assembly details appear twice, once inside each accessor entry, and both copies have the
	// same Location, TimeStamp and FullName. Changing one copy without the other gives the two
	// accessors different assembly data.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// The repeated string literals in these methods are interned by C#, so identical text across
	/// all seventeen bodies refers to one string object at run time rather than many copies.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lo(ComposablePartDefinition partDefinition)
	{
	// In the first accessor, the two closing parentheses before , "1" first close the Assembly
	// call and then the call for accessor "0". Only after that does the second key and its value
	// follow at the Accessors level.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// Returning the array through IEnumerable&lt;ImportDefinition&gt; exposes only enumeration to
	/// callers, while the concrete result is still a one-element ImportDefinition array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lp(ComposablePartDefinition partDefinition)
	{
	// The five closing parentheses at the end of the call unwind in this order: the Assembly entry
	// of accessor "1", accessor "1" itself, the Accessors level, the outer description, and
	// finally CreateImportDefinition.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// In this description the outermost level and each Assembly entry go through
	/// StandardDictionaryGeneratorStub.d, while the Accessors level and both accessor entries go
	/// through StandardDictionaryGeneratorStub.c. Every sibling method keeps that same pattern.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lq(ComposablePartDefinition partDefinition)
	{
	// Location is a regular rather than verbatim string literal, so each doubled backslash becomes
	// one backslash at run time; removing a doubling would turn the pair into an escape sequence.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// The Location text is only passed along as a value; no file at that path is opened, checked
	/// or loaded by this method.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lr(ComposablePartDefinition partDefinition)
	{
	// FullName follows the .NET assembly display-name layout: a simple name followed by Version,
	// Culture and PublicKeyToken fields, separated by commas. A reader parsing it must expect that
	// order and format.
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// The method returns the same single import yet again. A change meant to reach every part
	/// built through these methods has to be made here as well as in each sibling.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ls(ComposablePartDefinition partDefinition)
	{
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// The description is built afresh on each call, and no result is stored in this class between
	/// calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lt(ComposablePartDefinition partDefinition)
	{
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// Because the array is filled once when the method runs, enumerating the returned array twice
	/// yields the same single ImportDefinition object both times.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lu(ComposablePartDefinition partDefinition)
	{
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// C# evaluates arguments left to right, innermost calls first, so each Assembly entry is built
	/// before the accessor entry that holds it, and the whole description exists before
	/// CreateImportDefinition is entered.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lv(ComposablePartDefinition partDefinition)
	{
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// The two accessors are written in key order "0" then "1". Left-to-right argument evaluation
	/// therefore builds accessor "0" completely before any part of "1" is created.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lw(ComposablePartDefinition partDefinition)
	{
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
	/// <summary>
	/// Last of the seventeen builders; it keeps the same shape as lh, a new one-element array
	/// wrapped around one CreateImportDefinition call on the given part.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lx(ComposablePartDefinition partDefinition)
	{
	return new ImportDefinition[] {
    CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
	};
	}
}
