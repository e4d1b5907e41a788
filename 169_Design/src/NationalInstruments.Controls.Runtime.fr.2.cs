/*
 * Supplies import descriptions for composable parts. Each of the seventeen static methods takes a
 * ComposablePartDefinition and returns a one-element sequence whose single ImportDefinition comes
 * from CachingStub0.CreateImportDefinition. The part definition passes straight through as the
 * first argument. The second argument is a nested list of label/value pairs: the ICompositionHost
 * contract name, the same name again as the required type identity, and two accessor entries, each
 * with a method metadata token and a description of the assembly that holds it. The methods read
 * no fields and share no state, and all seventeen bodies are identical apart from the method
 * names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0 {
	/// <summary>
	/// Returns a new single-element array on every call, so callers that enumerate it see exactly
	/// one import, and no two calls share an array instance. The parameter is not inspected here;
	/// it is only forwarded as the first argument to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kq(ComposablePartDefinition partDefinition) {
		// The labels ContractName and RequiredTypeIdentity match the names of properties on MEF's
		// ContractBasedImportDefinition, and both carry the same fully qualified ICompositionHost
		// name; changing one string without the other makes the two values disagree.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Identical to kq in every argument, so it produces an equivalent import. Editing one of these
	/// methods does not change the others, so a change meant for all of them has to be repeated in
	/// each body.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kr(ComposablePartDefinition partDefinition) {
		// The two accessor entries are labelled with the string literals "0" and "1". Under object
		// equality these are distinct from the integers 0 and 1.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Takes the same path as the methods above. It builds the nested argument, passes it with
	/// partDefinition to CreateImportDefinition, and wraps the single result in an implicitly typed
	/// array whose element type comes from that call's return type.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ks(ComposablePartDefinition partDefinition) {
		// Each accessor entry pairs a MetadataToken with an Assembly description. Under ECMA-335 a
		// token's top byte names a metadata table, and 0x06 is the MethodDef table. So 0x6000187
		// and 0x6000188 refer to rows 0x187 and 0x188, two consecutive method definitions.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// No fields or captured variables are touched. The result depends only on the literals written
	/// here and on what CreateImportDefinition does with them, and partDefinition is the only input
	/// that can differ between calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kt(ComposablePartDefinition partDefinition) {
		// The (object) casts box the token values. 0x6000187 fits in int, so it is boxed as
		// System.Int32, and unboxing it as long or uint would throw InvalidCastException.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Because the array is created inside the method, a caller that casts the result back to an
	/// array and overwrites its element affects only that returned array, not later calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ku(ComposablePartDefinition partDefinition) {
		// TimeStamp has an L suffix and is cast to object, so it is boxed as System.Int64. The
		// literal is larger than int.MaxValue (2,147,483,647) and could not be an int in any case;
		// unboxing it as int would throw InvalidCastException.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Returns the same result as kq through ku. None of these methods delegates to another, so if
	/// the contract or its accessor tokens change, all seventeen need the same edit.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kv(ComposablePartDefinition partDefinition) {
		// The Location strings use verbatim @ literals, so each backslash is stored as a literal
		// character. Without the @, some backslash pairs would become escape sequences, such as \b
		// or \t, and others would be rejected at compile time.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Nothing here is computed. Every string, token and timestamp is a literal, so each call
	/// passes identical argument contents.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kw(ComposablePartDefinition partDefinition) {
		// The Assembly value is given three label/value pairs: Location, TimeStamp and FullName.
		// The same three literals appear under both accessor labels, so both tokens name methods
		// in one assembly identity.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// C# evaluates arguments left to right, so each nested helper call completes before the call
	/// that receives its result, and CreateImportDefinition runs last before the array is built. An
	/// exception from any of these calls leaves this method with no array returned.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kx(ComposablePartDefinition partDefinition) {
		// FullName holds an assembly name in display format, with Version, Culture and
		// PublicKeyToken parts. If that assembly's version or signing key changed, this literal
		// would no longer match its identity.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// The return type is IEnumerable&lt;ImportDefinition&gt;. An array of ImportDefinition, or by
	/// array covariance of a class derived from it, converts to that type implicitly, so no cast or
	/// list wrapper is needed.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ky(ComposablePartDefinition partDefinition) {
		// The two accessor entries differ only in their MetadataToken. Their Assembly descriptions
		// are written out in full twice instead of being shared, so an edit to one Location or
		// FullName must be mirrored in the other.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// If CreateImportDefinition returned null, the array would still hold one element, and that
	/// element would be null, because nothing here checks or filters the result.
	/// </summary>
	internal static IEnumerable<ImportDefinition> kz(ComposablePartDefinition partDefinition) {
		// Arguments to the top-level helper alternate a string label and its value, three pairs in
		// all. Dropping or inserting one item would shift every later label into a value position.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Like the earlier methods, la does not validate partDefinition. A null argument is forwarded
	/// unchanged to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> la(ComposablePartDefinition partDefinition) {
		// Within the Accessors argument, labels and entries alternate in the same way as at the
		// top level. Each accessor's value is itself a two-pair list: MetadataToken, then
		// Assembly.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Each call allocates a fresh array plus whatever the nested helper calls create. Calling
	/// these methods repeatedly repeats that work instead of reusing an earlier result.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lb(ComposablePartDefinition partDefinition) {
		// ContractName and RequiredTypeIdentity are the first two pairs of this argument list and
		// Accessors the third. All labels are plain string literals, so a misspelling would not be
		// caught at compile time.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// lc reads and writes no state of this class, so calls from different threads do not interact
	/// through it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lc(ComposablePartDefinition partDefinition) {
		// The contract string and the required-type string are two separate literals with the same
		// text. C# interns identical literals, so at run time both refer to one string instance,
		// but they are still two places to edit.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// The method name is the only thing that distinguishes ld from the others. Which of these
	/// methods a caller picks makes no difference to the arguments passed.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ld(ComposablePartDefinition partDefinition) {
		// This method never opens or checks the Location path; it only passes the string along as
		// a value.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Returning an array keeps the sequence materialized. Enumerating the result twice yields the
	/// same ImportDefinition object both times, whereas a lazily built iterator would call
	/// CreateImportDefinition again.
	/// </summary>
	internal static IEnumerable<ImportDefinition> le(ComposablePartDefinition partDefinition) {
		// The MetadataToken pairs are the only values that separate accessor "0" from accessor
		// "1". Swapping the two tokens would swap which method definition sits under each label.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// Breaking the return statement after CachingStub0 and the dot does not change its meaning,
	/// because C# ignores the whitespace inside a member access.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lf(ComposablePartDefinition partDefinition) {
		// All arguments are literals, so a change here alters only the import produced by lf; the
		// other sixteen methods keep their current values.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
	/// <summary>
	/// lg ends the run of seventeen identical methods. Like each of them, it returns one
	/// ImportDefinition built from the same literals.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lg(ComposablePartDefinition partDefinition) {
		// The five closing parentheses at the end of this expression close, in turn, the inner
		// Assembly list, the second accessor entry, the Accessors list, the top-level list and the
		// CreateImportDefinition call. Miscounting them while editing moves later pairs into the
		// wrong list.
		return new []  { CachingStub0.

		CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) }; }
}
