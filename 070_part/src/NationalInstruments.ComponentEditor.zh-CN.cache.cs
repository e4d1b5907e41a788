/*
 * Supplies a prebuilt composition catalog made of three pieces: an index from name strings to
 * parts, catalog metadata, and an identifier. It also has hooks that turn stored metadata into
 * import, export and part definitions. Each Create method only forwards to one of the three public
 * factory fields, so the host must assign those fields before any Create method runs.
 * GetCatalogIndex returns raw function pointers stored as IntPtr, and each one points to a
 * parameterless static method that returns a ComposablePartDefinition. The index, metadata and
 * identifier share no state, and each is either built fresh or returned as a constant on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Every member is static, and the only state is the three factory delegates, so all callers in the
/// process share whatever those fields hold.
/// </summary>
public static class CachingStub0
{
	/// <summary>
	/// Assigned from outside. CreateExportDefinition invokes it directly, so calling that method
	/// while this field is null throws NullReferenceException. Replacing the delegate later changes
	/// the result of every call made after that.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

	/// <summary>
	/// The contract matches the export factory. It must be set before CreateImportDefinition is
	/// used, or invoking the null delegate throws NullReferenceException.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

	/// <summary>
	/// Receives the part metadata and two optional callbacks, one yielding the part's imports and
	/// one its exports. CreatePartDefinition passes null for a callback when the matching pointer
	/// is zero, so whatever is assigned here receives null in either position in that case.
	/// </summary>
	public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

	/// <summary>
	/// A pure pass-through. The part and metadata reach the factory unchanged, and its result,
	/// including null, is returned as is.
	/// </summary>
	internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ExportDefinitionFactory(part, metadata);
	}

	/// <summary>
	/// Mirrors CreateExportDefinition for imports. Nothing here checks part or metadata, so null
	/// arguments reach the factory as given.
	/// </summary>
	internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ImportDefinitionFactory(part, metadata);
	}

	/// <summary>
	/// Converts raw method addresses into managed delegates, so the part factory never sees
	/// pointers. Each nonzero IntPtr must be the address of a static method that takes a
	/// ComposablePartDefinition and returns the matching sequence. The cast is not checked, so an
	/// address of a method with any other signature is not detected here.
	/// </summary>
	internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
	{
		// Each non-null lambda captures its IntPtr and casts it back to a function pointer only
		// when invoked. The imports or exports are therefore computed each time the lambda runs,
		// not at this point. Example: with importsFactory equal to IntPtr.Zero and exportsFactory
		// nonzero, the factory receives null for imports and a working exports delegate.
		return PartDefinitionFactory(metadata, (importsFactory != IntPtr.Zero) ? ((Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importsFactory)(part))) : null, (exportsFactory != IntPtr.Zero) ? ((Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportsFactory)(part))) : null);
	}

	/// <summary>
	/// Builds new metadata on every call; nothing is cached between calls.
	/// </summary>
	public static IDictionary<string, object> GetCatalogMetadata()
	{
		// The arguments alternate a string name with a value. An inner call groups the location,
		// stamp and full name under the name "Assembly". The (object) cast passes the stamp as a
		// boxed long. The catalog type entry records typeof(CachedAssemblyCatalog).
		return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.ComponentEditor.DLL", "TimeStamp", (object)636754272452508457L, "FullName", "NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
	}

	/// <summary>
	/// Maps name strings to arrays of part pointers, and the same pointer may sit under several
	/// keys. Function pointers cannot be generic type arguments, which is why each entry is stored
	/// as IntPtr. A reader must cast it back to delegate*&lt;ComposablePartDefinition&gt;, the type
	/// it was cast from, before calling it.
	/// </summary>
	public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// A new dictionary is returned on each call, so a caller may modify it without affecting
		// later calls.
		Dictionary<string, IEnumerable<IntPtr>> dictionary = new Dictionary<string, IEnumerable<IntPtr>>();
		// Keys must be distinct. Dictionary.Add throws ArgumentException on a duplicate, so adding
		// a second array for an existing name fails the whole call. Within each array, the
		// declared length must equal the number of initializers, or the code does not compile.
		dictionary.Add("NationalInstruments.Shell.IProvideViewModels", new IntPtr[2]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ds)
		});
		// Even keys with one entry use a one-element array rather than a bare pointer, so every
		// value has the same IEnumerable<IntPtr> shape.
		dictionary.Add("NationalInstruments.Shell.IViewModelFactory", new IntPtr[2]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m)
		});
		// This is the largest array, with 34 pointers. When entries are added or removed, the [34]
		// size has to change with them.
		dictionary.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[34]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.be),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bh),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bl),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bn),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bt),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bu),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bv),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cf),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cj),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ck),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cl),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dg),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dk),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dn),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ed),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ek),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.el),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.em),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ep),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eq)
		});
		dictionary.Add("NationalInstruments.Compiler.IComponentInformationProvider", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o)
		});
		// Several pointers here, such as PartDefinitions0.w and PartDefinitions0.x, are also
		// listed under the "ExportDefinitionFactory" key below. Editing one array may therefore
		// call for checking the other.
		dictionary.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[23]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bk),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bo),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bs),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bx),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cb),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cc),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eb),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ec),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ee),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ef),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eu)
		});
		dictionary.Add("NationalInstruments.Linking.IComponentNameProvider", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t)
		});
		// This key is a plain string equal to the field name ExportDefinitionFactory, not a
		// namespaced type name. The default string comparer matches keys by exact, case-sensitive
		// ordinal comparison, so lookups must use this spelling.
		dictionary.Add("ExportDefinitionFactory", new IntPtr[8]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bk),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cb),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ec),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ef)
		});
		// Each array keeps the order written here, so anyone enumerating it sees the pointers in
		// this sequence.
		dictionary.Add("NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", new IntPtr[6]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cz)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", new IntPtr[3]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cn)
		});
		dictionary.Add("NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", new IntPtr[3]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", new IntPtr[6]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd)
		});
		// PartDefinitions0.aw and PartDefinitions0.ax appear here and also under the
		// ExposeExportedPropertySymbolsAttribute key, so both arrays hold the same two addresses.
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType", new IntPtr[4]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay)
		});
		dictionary.Add("NationalInstruments.SourceModel.IPaletteLoader", new IntPtr[3]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cy),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.da)
		});
		dictionary.Add("NationalInstruments.MocCommon.SourceModel.IEnvoyAccessibilityProvider", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.IOwningComponentInformationProvider", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bf)
		});
		// This array holds bg, bz and cg. Each of those three also appears alone under a key below
		// ending in ComponentSubtype, so the same address is reachable under two names.
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", new IntPtr[3]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cg)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.ApplicationComponentSubtype", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg)
		});
		dictionary.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bp)
		});
		dictionary.Add("NationalInstruments.SourceModel.Envoys.IProjectInitialization", new IntPtr[4]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.br),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ch),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ci),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.GLibraryComponentSubtype", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz)
		});
		dictionary.Add("NationalInstruments.SourceModel.Envoys.IStorageType", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ca)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.IPackageLocator", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cd)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.IPackageUpgradeManager", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ce)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.SourceLibraryComponentSubtype", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cg)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider", new IntPtr[4]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cm),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv)
		});
		dictionary.Add("NationalInstruments.Shell.IPushCommandContent", new IntPtr[6]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.co),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ct),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dp)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", new IntPtr[5]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cp),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cr),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.db),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.de),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.di)
		});
		dictionary.Add("NationalInstruments.Design.IPushProjectDocumentView", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx)
		});
		// Shares PartDefinitions0.df with the IProjectInitialization array above, so removing it
		// means editing both arrays.
		dictionary.Add("NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", new IntPtr[2]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dc),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df)
		});
		dictionary.Add("NationalInstruments.Shell.IProjectCreationParticipant", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dd)
		});
		dictionary.Add("NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", new IntPtr[5]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dl),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dt),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dv)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.Design.IJobCollection", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dj)
		});
		dictionary.Add("NationalInstruments.ComponentEditor.Design.GllInterfaceDocument", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dm)
		});
		dictionary.Add("NationalInstruments.Shell.SourceFileDocument", new IntPtr[4]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dr),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.du),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dx)
		});
		dictionary.Add("NationalInstruments.Shell.IToolWindowType", new IntPtr[2]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dy),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dz)
		});
		dictionary.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ea)
		});
		dictionary.Add("NationalInstruments.MocCommon.IOwningComponentProvider", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eg)
		});
		dictionary.Add("NationalInstruments.Compiler.ILinkingMessageHandler", new IntPtr[3]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eh),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ei),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ej)
		});
		dictionary.Add("NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", new IntPtr[4]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.en),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eo),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.er),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.es)
		});
		// The '+' follows the .NET reflection naming for a nested type, so this key differs from
		// the dotted C# spelling of the same name.
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions+ComponentMemberBlacklist", new IntPtr[1]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.et)
		});
		// Every pointer refers to a static method, so the addresses remain usable after this
		// method returns and can be kept by the caller.
		return dictionary;
	}

	/// <summary>
	/// Returns a string constant, so every call yields the same identifier and no catalog state is
	/// consulted.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
