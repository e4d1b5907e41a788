/*
 * Builds the import definitions of System.ComponentModel.Composition's primitives layer for
 * composable parts, using only literal values. Each of the seventeen methods takes a
 * ComposablePartDefinition and returns a new one-element array. That array's import comes from
 * CachingStub0.CreateImportDefinition, which receives the part and a nested description written as
 * name and value arguments. All seventeen pass the same description: one contract name, a matching
 * required type identity, and two accessor entries that name the same assembly and differ only in
 * their metadata token. No fields or shared state are used here, so the methods are independent
 * and can be called in any order.
 */
#region Using directives

using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

#endregion 

static partial class ImportsDefinitions0
{
	/// <summary>
	/// Builds the import list for the given part. The part is forwarded unchanged as the first
	/// argument, and the method performs no check of its own on it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> jz(ComposablePartDefinition part)
	{
		// Returns a newly allocated one-element array on every call, so two calls never share an
		// array instance. The array satisfies IEnumerable<ImportDefinition> directly, without a
		// wrapper.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Passes the same description as jz, word for word. Each method repeats the literals instead
	/// of sharing them, so an edit to the contract or accessors must be copied into every method to
	/// keep them in agreement.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ka(ComposablePartDefinition part)
	{
		// The outermost map has three keys: ContractName, RequiredTypeIdentity and Accessors. The
		// arguments read as name, value, name, value, so each literal's meaning comes from its
		// position in the list.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Reads and writes no fields. Nothing in this class changes between calls, so the order in
	/// which these methods are called does not matter here.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kb(ComposablePartDefinition part)
	{
		// ContractName and RequiredTypeIdentity carry the identical type-name string. The import
		// therefore asks for that contract and names that same type as the one it requires.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The ComposablePartDefinition argument is not inspected here. Only the literal metadata
	/// decides what the import describes, so every part passed in gets the same contract.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kc(ComposablePartDefinition part)
	{
		// Accessors and its entries are built with c, while the outermost and Assembly maps use d.
		// The choice of helper at each nesting level is part of the shape handed to
		// CreateImportDefinition, so keep it when editing.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The two accessor entries are keyed by the strings "0" and "1", not by integer values. They
	/// are numbered from zero in order.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kd(ComposablePartDefinition part)
	{
		// Entries "0" and "1" differ only in MetadataToken, whose values are 100663687 and
		// 100663688, one apart. Their Assembly maps are letter-for-letter the same, so both point
		// at one assembly description.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Each accessor entry pairs a MetadataToken with an Assembly map holding Location, TimeStamp
	/// and FullName. A token therefore always travels with the assembly details it belongs to.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ke(ComposablePartDefinition part)
	{
		// Location is a verbatim @ string, so its backslashes stay literal path separators.
		// Removing the @ would make each backslash start an escape sequence, which either fails to
		// compile or silently changes characters.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The L suffix types TimeStamp as a long, so it is passed as a 64-bit value. The MetadataToken
	/// literals, by contrast, fit in and are typed as int.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kf(ComposablePartDefinition part)
	{
		// FullName uses the standard .NET assembly display-name form: the name, then Version,
		// Culture and PublicKeyToken parts separated by commas. System.Reflection.AssemblyName can
		// parse that form.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Nothing here is cached or stored. Each call rebuilds the nested maps and the array from the
	/// literals, so repeated calls repeat all of that work.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kg(ComposablePartDefinition part)
	{
		// The import definition is the only element. Enumerating the result yields exactly one
		// item, never zero, so a caller counting imports for this part gets one.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Like the other methods shown here, it is internal and static, so it is reachable only inside
	/// its own assembly and needs no instance. The class itself is static and cannot be
	/// instantiated.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kh(ComposablePartDefinition part)
	{
		// The description nests four levels deep: the import map, the Accessors map, one entry map
		// and its Assembly map. The five closing parentheses at the end close the Assembly d call,
		// the entry c call, the Accessors c call, the outer d call and CreateImportDefinition.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// These literals are kept in step with the other methods by hand. A mismatch, such as a
	/// different token in only one method, gives that part an import unlike its siblings'.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ki(ComposablePartDefinition part)
	{
		// The two accessor entries share exactly the same Location, TimeStamp and FullName values.
		// If the assembly details change, both entries in this method need the same update.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The array element is created eagerly when the method runs, not deferred until enumeration.
	/// That is because an array initializer is used here rather than an iterator.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kj(ComposablePartDefinition part)
	{
		// The outer keys run ContractName, RequiredTypeIdentity, Accessors, and inside each entry
		// MetadataToken comes before Assembly. Every method here uses the same order, which lets
		// them be compared line by line.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The part is the only input that varies between calls. Everything else handed to
	/// CreateImportDefinition is fixed text.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kk(ComposablePartDefinition part)
	{
		// The array has a fixed length of one. Adding a second import means adding a second,
		// comma-separated element to this initializer, not calling the method twice.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The contract here is a fully qualified type name. In MEF, imports are matched to exports by
	/// contract name, so the string must equal the exporting side's contract exactly.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kl(ComposablePartDefinition part)
	{
		// MEF's RequiredTypeIdentity narrows the match further: an export must also carry the same
		// type identity. Both strings therefore need to change together if the contract changes.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Uses no local variables, and the whole result is one expression. There is no point at which
	/// a partly built description is held in a variable.
	/// </summary>
	internal static IEnumerable<ImportDefinition> km(ComposablePartDefinition part)
	{
		// The accessor entries sit in a map keyed by position strings. Each entry's position is
		// therefore written out explicitly in its key rather than implied by argument order.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Produces the same description as every other method above. Choosing this method over another
	/// changes only the name called, not the description passed along.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kn(ComposablePartDefinition part)
	{
		// All keys are string literals written exactly as shown. A change in spelling or case
		// yields a different key string.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Takes exactly one argument and produces one import. It has no throw statement or logging of
	/// its own, so any failure comes from CreateImportDefinition or the helpers it calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ko(ComposablePartDefinition part)
	{
		// The Accessors map lists two entries, so the single import carries two token-and-assembly
		// pairs rather than one. Removing an entry leaves the import with one such pair.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The last method in this class declaration. It follows the same two-letter naming as the
	/// others and is built the same way as jz.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kp(ComposablePartDefinition part)
	{
		// TimeStamp and FullName inside each Assembly map are fixed at the values written here.
		// They are not read from the assembly file when this method runs, so they stay as written
		// even if that file changes.
		return new ImportDefinition[] { 
			CachingStub0.CreateImportDefinition(
				part,
				StandardDictionaryGeneratorStub.d(
					"ContractName", "NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
					"Accessors", StandardDictionaryGeneratorStub.c(
						"0", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663687,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
						"1", StandardDictionaryGeneratorStub.c(
							"MetadataToken", 100663688,
							"Assembly", StandardDictionaryGeneratorStub.d(
								"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL",
								"TimeStamp", 636728966453295423L,
								"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}
}
