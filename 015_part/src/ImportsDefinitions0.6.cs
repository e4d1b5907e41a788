/*
 * Builds import definitions for the composition library's primitive model. Each of the seventeen
 * methods takes a part definition and returns a one-element array holding whatever
 * CachingStub0.CreateImportDefinition produces for that part. The second argument to that call is
 * a nested tree of StandardDictionaryGeneratorStub calls, written as alternating string labels and
 * values. Every method passes the same literal tree, so they differ only in the part definition
 * supplied by the caller. The class declares no fields, so calls share no state here and may be
 * made in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    
	/// <summary>
	/// Takes the part definition that the import will belong to and forwards asd unchanged as the
	/// first argument. There is no null check here, so what happens with a null part is decided
	/// entirely inside CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> jz(ComposablePartDefinition asd)
    {
		// The array has exactly one slot because this method reports a single import. Index 0 is
		// the only valid position, and it must be filled before the return. A new array is
		// allocated on every call, so a caller that casts the result back to an array and edits it
		// cannot affect what later calls return.
		ImportDefinition[] results = new ImportDefinition[1];
		// The outer call gets three label/value pairs: "ContractName", "RequiredTypeIdentity" and
		// "Accessors". The first two carry the same string, so an edit to one should be matched in
		// the other to keep them equal. "Accessors" holds a nested call with entries labelled "0"
		// and "1". These labels are strings, not integers. Each entry has a "MetadataToken" int
		// and an "Assembly" group made of "Location", "TimeStamp" and "FullName". The closing
		// parentheses at the end close four levels of nesting, so any edit must keep them
		// balanced.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		// The array is returned through the IEnumerable<ImportDefinition> interface. Because it is
		// an array rather than a deferred sequence, enumerating it several times yields the same
		// single element and runs CreateImportDefinition only once.
		return results;

    }
    
	/// <summary>
	/// Matches jz literal for literal. Any change to the import description has to be copied into
	/// every method in this class, or the methods will stop producing matching arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ka(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The two accessor entries have identical "Assembly" groups and differ only in their
		// "MetadataToken" values. Changing the assembly details therefore means editing both
		// groups, not just the first.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// The only input is the part definition, and nothing in the body reads it. It travels straight
	/// to CreateImportDefinition alongside the fixed description tree.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kb(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// In the "Location" strings, each doubled backslash is a C# escape for a single backslash.
		// The value handed over therefore has half as many backslash characters as the source text
		// shows.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Declared internal static in an internal static class. It is callable without an instance,
	/// and only from code in the same assembly.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kc(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// "TimeStamp" is written with an L suffix, so it is passed as a long, while both
		// "MetadataToken" values are plain int literals. Keep these literal forms when editing so
		// the value types passed along stay the same.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Returns a sequence of exactly one element. A caller that counts or indexes the result can
	/// rely on length one as long as the body keeps its single assignment.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kd(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// "FullName" is a single comma-separated display string whose parts are labelled Version,
		// Culture and PublicKeyToken. It is passed as one value and is not split into separate
		// arguments.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Same shape as the methods above. Because the description is fixed, calling this method with
	/// two different part definitions changes only the first argument passed to
	/// CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ke(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The accessor entries sit under "Accessors" in the order "0" then "1". Any code that
		// reads them back through those labels depends on both entries being present.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// The result is built eagerly inside the method, so CreateImportDefinition runs at call time
	/// rather than when the sequence is first enumerated.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kf(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// If CreateImportDefinition throws, the exception leaves this method before the return.
		// The caller then gets no array at all, not an array with an empty slot.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// The class is partial, so other declarations of ImportsDefinitions0 may add members. The
	/// methods here need nothing from them and rely only on CachingStub0 and
	/// StandardDictionaryGeneratorStub.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kg(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The outer and "Assembly" levels go through the d helper, while the "Accessors" level and
		// each entry go through c. Keep each nested call on the same helper when editing.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Like every method in this class, it ignores everything about its part definition beyond
	/// passing it on. Any per-part behaviour has to come from CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kh(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// All three "Assembly" values are identical across the two accessor entries and across
		// every method. A single wrong character in one copy would make that method's description
		// differ from the rest.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Choosing between these methods changes nothing about the import description. Only the part
	/// definition passed in varies from one call to the next.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ki(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The required type identity string equals the contract name string. Both are passed as
		// separate labelled values, even though they hold the same text.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// No argument validation or branching happens here, so every call follows the same single
	/// path: allocate, fill slot 0, return.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kj(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The description tree is rebuilt from literals on each call, since none of it is held in
		// a static field. The nested helper calls therefore run again every time.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// It accepts any ComposablePartDefinition, whatever its concrete type. The type only matters
	/// as far as CreateImportDefinition makes use of it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kk(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// If a third accessor were ever needed, it would go next to "0" and "1" as another
		// label/value pair inside the same c call.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Repeated calls with the same part definition each return a separate array. Reference
	/// equality between two results is therefore never true.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kl(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The "MetadataToken" values are int literals passed as they are. Edits to them have to
		// keep the two entries in this method matching the other methods.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Shares its body with every other method here. It depends only on the three using directives
	/// above, for IEnumerable&lt;T&gt;, ComposablePartDefinition and ImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> km(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The ImportDefinition type stored in slot 0 comes from the composition primitives
		// namespace, so the array element type matches the declared return sequence without any
		// conversion.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Returns the same description as the others. Swapping a call to this method for a call to
	/// another one in this class passes the same arguments to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kn(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// Because "Accessors" holds two entries, the description refers to two members through the
		// same assembly details.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// Like the rest, it holds no local state beyond the results array, which goes out of scope
	/// once it is returned.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ko(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// The "TimeStamp" value is the same long in both accessor entries and in every method.
		// Keep it in step if the assembly details change.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		return results;

    }
    
	/// <summary>
	/// The last method in the class. Its body is character-for-character the same as the first, so
	/// edits made there should be copied here.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kp(ComposablePartDefinition asd)
    {
		ImportDefinition[] results = new ImportDefinition[1];
		// This line repeats the full nested tree once more. As in each method, the only input from
		// outside is asd.
		results[0] = CachingStub0.CreateImportDefinition(asd, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))));
		// Returns the filled single-element array, typed as the read-only sequence interface the
		// signature declares.
		return results;

    }
    
}
