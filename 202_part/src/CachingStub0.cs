/*
 * Supplies a composition catalog's contents as plain data. GetCatalogMetadata returns a nested
 * dictionary that describes the source assembly and the catalog type. GetCatalogIndex maps
 * contract-name strings to addresses of static part-definition methods. GetCatalogIdentifier
 * returns a fixed id. The three Create methods only forward to the public static factory fields,
 * so those fields are shared state that must be assigned before any Create call.
 * CreatePartDefinition also wraps two optional raw function pointers into managed delegates before
 * forwarding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Caching;

/// <summary>
/// Static class, so all of its state lives in the three factory fields, and every caller sees the
/// same values.
/// </summary>
public static class CachingStub0
{
	/// <summary>
	/// Invoked by CreateExportDefinition with the owning part and a metadata dictionary; while this
	/// field is null, CreateExportDefinition throws NullReferenceException.
	/// </summary>
	public static Func<ComposablePartDefinition, System.Collections.Generic.IDictionary<System.String, System.Object>, ExportDefinition> ExportDefinitionFactory;
	/// <summary>
	/// Invoked by CreateImportDefinition with the same argument pair; an unassigned field makes
	/// that call throw NullReferenceException.
	/// </summary>
	public static Func<ComposablePartDefinition, System.Collections.Generic.IDictionary<System.String, System.Object>, ImportDefinition> ImportDefinitionFactory;
	/// <summary>
	/// Receives the metadata dictionary plus two callbacks that map a part to its imports and to
	/// its exports; either callback may be null when CreatePartDefinition got a zero pointer for
	/// it.
	/// </summary>
	public static Func<System.Collections.Generic.IDictionary<System.String, System.Object>, Func<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

	/// <summary>
	/// Pure pass-through with no checks on arg0 or arg1, so null handling and the result depend
	/// entirely on ExportDefinitionFactory.
	/// </summary>
	internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition arg0, System.Collections.Generic.IDictionary<System.String, System.Object> arg1)
	{
		return ExportDefinitionFactory(arg0, arg1);
	}

	/// <summary>
	/// Pass-through in the same way; the result and any exception come from
	/// ImportDefinitionFactory.
	/// </summary>
	internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition arg0, System.Collections.Generic.IDictionary<System.String, System.Object> arg1)
	{
		return ImportDefinitionFactory(arg0, arg1);
	}

	/// <summary>
	/// arg1 and arg2 are raw addresses of static methods that take a ComposablePartDefinition and
	/// return, respectively, its import and its export definitions; IntPtr.Zero means that callback
	/// is absent.
	/// </summary>
	internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<System.String, System.Object> arg0, IntPtr arg1, IntPtr arg2)
	{
		// A zero pointer becomes a null callback instead of a delegate that would jump to address
		// zero. A nonzero pointer is captured by a lambda and cast back to its function-pointer
		// type on each call, so the address must point to a method with exactly that signature,
		// because the runtime does not check it.
		return PartDefinitionFactory(arg0, (arg1 != IntPtr.Zero) ? new Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(void*)arg1)(part)) : null, (arg2 != IntPtr.Zero) ? new Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(void*)arg2)(part)) : null);
	}

	/// <summary>
	/// Builds a new two-entry dictionary on each call. The "Assembly" key holds a nested
	/// three-entry dictionary with location, timestamp and full name, and the catalog-type key
	/// holds typeof(CachedAssemblyCatalog).
	/// </summary>
	public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
	{
		// The inner dictionary is built first and passed in as a value, so the metadata is two
		// levels deep; StandardDictionaryGenerator3 takes two key/value pairs and
		// StandardDictionaryGenerator4 takes three.
		return StandardDictionaryGeneratorStub.StandardDictionaryGenerator3(
"Assembly",
StandardDictionaryGeneratorStub.StandardDictionaryGenerator4(
"Location",
@"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.TextCode.Editor.DLL",
"TimeStamp",
636754272460890337L,
"FullName",
@"NationalInstruments.TextCode.Editor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
),
"System.ComponentModel.Composition.Caching.CatalogType",
typeof (CachedAssemblyCatalog));
	}

	/// <summary>
	/// Builds a new lookup from contract name to the part-definition methods that can satisfy it.
	/// Each IntPtr is the address of a parameterless static method that returns a
	/// ComposablePartDefinition, so a caller must cast it back to exactly that function-pointer
	/// type before invoking it. Nothing is invoked here, so this method creates no part definition.
	/// </summary>
	public unsafe static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// Dictionary.Add throws ArgumentException on a repeated key, so each contract name below
		// may appear only once.
		Dictionary<System.String, IEnumerable<IntPtr>> dict = new Dictionary<System.String, IEnumerable<IntPtr>>();
		// This key and the next both hold NDPart0, so one part is reachable under two contract
		// names.
		dict.Add(@"NationalInstruments.Search.AttachedSearchBase", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart0)});
		dict.Add(@"NationalInstruments.Search.ISearchMetadata", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart0)});
		// Eight pointers under one key show that one contract can be served by several parts;
		// NDPart4 in this list is also listed alone under a later key.
		dict.Add(@"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart1),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart3),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart4),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart27),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart28),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart31),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart32),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart33)});
		// NDPart2 is indexed under this key and the following one.
		dict.Add(@"NationalInstruments.Restricted.TextCode.SourceModel.PlaintextLanguage", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart2)});
		dict.Add(@"NationalInstruments.TextCode.SourceModel.TextCodeLanguage", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart2)});
		dict.Add(@"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart4)});
		dict.Add(@"NationalInstruments.Restricted.TextCode.SourceModel.Internal.TextCodeMessageHandler", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart5)});
		dict.Add(@"NationalInstruments.TextCode.SourceModel.IParseRequestDispatcher", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart6)});
		dict.Add(@"NationalInstruments.Restricted.TextCode.Text.IExecutionMonitor", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart7)});
		dict.Add(@"NationalInstruments.Shell.IProvideViewModels", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart8)});
		dict.Add(@"NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.ISearchInfoProvider", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart9)});
		dict.Add(@"NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.IFindReplaceSchedular", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart10)});
		dict.Add(@"NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.FindViewModel", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart11)});
		dict.Add(@"NationalInstruments.Shell.IUserPreferencesProvider", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart12)});
		dict.Add(@"NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart13)});
		dict.Add(@"NationalInstruments.TextCode.Text.ITextCodePreferencesTreeViewItem", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart14)});
		// Four parts share this contract, NDPart15 through NDPart18.
		dict.Add(@"QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart15),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart16),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart17),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart18)});
		dict.Add(@"QuaneniaSoftware.Text.Tagging.ICodeDocumentTaggerProvider", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart19)});
		// Five parts share this contract, NDPart20 through NDPart24, the longest list after the
		// eight-entry one above.
		dict.Add(@"QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart20),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart21),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart22),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart23),(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart24)});
		dict.Add(@"NationalInstruments.CommonModel.IStringResourceProvider", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart25)});
		dict.Add(@"NationalInstruments.Core.IAssemblyResources", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart26)});
		dict.Add(@"NationalInstruments.SourceModel.BatchRuleFactory", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart29)});
		dict.Add(@"NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart30)});
		dict.Add(@"NationalInstruments.TextCode.Text.TextCodeBookmarkManager", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart35)});
		dict.Add(@"NationalInstruments.Shell.IProvidePresentationResources", new IntPtr[] {(IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.NDPart36)});
		// The concrete mutable Dictionary is returned behind the interface. A caller's changes
		// affect only this copy, because every call rebuilds it.
		return dict;
	}

	/// <summary>
	/// Returns the same constant string on every call, independent of the metadata and the index.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
