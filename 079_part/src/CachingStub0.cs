/*
 * Provides the composition runtime with a prebuilt catalog in three parts: metadata about the
 * source assembly, an index from key strings to function pointers that build part definitions, and
 * a constant identifier. The ImportDefinition, ExportDefinition and ComposablePartDefinition
 * objects are not built here. The three public delegate fields build them, and the internal Create
 * methods only forward their arguments to those delegates. CreatePartDefinition also turns
 * optional raw function pointers into Func callbacks before passing them on. The only shared state
 * is the three static delegate fields, so they must be assigned before any Create method runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

public static class CachingStub0
{
	/// <summary>
	/// Builds an export definition for a part from its key-value table. CreateExportDefinition
	/// invokes this field directly, so calling that method while the field is null throws
	/// NullReferenceException. Because the field is public and static, assigning it again replaces
	/// the factory for every later caller.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;

	/// <summary>
	/// Builds import definitions and is used only by CreateImportDefinition. It must be assigned
	/// before that method is called, on the same terms as ExportDefinitionFactory.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;

	/// <summary>
	/// Receives the part's key-value table and two optional callbacks. The first callback produces
	/// import definitions for a part and the second produces export definitions. Either callback
	/// arrives as null when CreatePartDefinition was given a zero pointer for it.
	/// </summary>
	public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

	/// <summary>
	/// Passes the call straight through with no check or caching. A null factory, or any exception
	/// the factory throws, reaches the caller unchanged.
	/// </summary>
	internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> kvmTable)
	{
		return ExportDefinitionFactory(part, kvmTable);
	}

	/// <summary>
	/// Mirrors CreateExportDefinition for imports: it returns whatever ImportDefinitionFactory
	/// returns for the same part and table.
	/// </summary>
	internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> kvmTable)
	{
		return ImportDefinitionFactory(part, kvmTable);
	}

	/// <summary>
	/// Reads each non-zero pointer as a managed function pointer that takes a part and returns a
	/// sequence, then wraps it in a lambda so the factory receives an ordinary Func. The cast from
	/// IntPtr is not checked at run time, so each pointer must address a method with exactly that
	/// signature.
	/// </summary>
	internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> kvmTable, IntPtr dynamicImportFactory, IntPtr dynamicExportFactory)
	{
		// Example: with a non-zero dynamicImportFactory and a zero dynamicExportFactory, the
		// factory gets an import callback and null for exports. The import callback calls the
		// pointed-to method again on every invocation, because the lambda captures the pointer
		// value rather than a computed result.
		return PartDefinitionFactory(kvmTable, (dynamicImportFactory != (IntPtr)0) ? new Func<ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(void*)dynamicImportFactory)(part)) : null, (dynamicExportFactory != (IntPtr)0) ? new Func<ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(void*)dynamicExportFactory)(part)) : null);
	}

	/// <summary>
	/// Returns a two-entry table. The "Assembly" key maps to a nested three-entry table, built by
	/// StandardDictionaryGeneratorStub.d, holding the assembly's location, time stamp and full
	/// name. The catalog-type key maps to the CachedAssemblyCatalog type object.
	/// </summary>
	public unsafe static IDictionary<string, object> GetCatalogMetadata()
	{
		// The time stamp is boxed as a long, so a reader must unbox it as long and not as int.
		// Both tables are created fresh on every call, so a caller that edits the result does not
		// change what later calls return.
		return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.LabVIEW.DspDiagram.DLL", "TimeStamp", (object)636931161200084365L, "FullName", "NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
	}

	/// <summary>
	/// Builds a new map from key strings to arrays of pointers. Every pointer addresses a
	/// parameterless static method of PartDefinitions0 that returns a ComposablePartDefinition. A
	/// caller must cast each pointer back to exactly that signature before invoking it.
	/// </summary>
	public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// One builder can appear under several keys: k is listed under three keys, and cj and ck
		// under two each. A caller that gathers pointers across keys can therefore receive the
		// same builder more than once.
		Dictionary<string, IEnumerable<IntPtr>> dictionary = new Dictionary<string, IEnumerable<IntPtr>>();
		// Each numbered local below is another reference to this same dictionary, so every entry
		// ends up in the one object that is returned.
		Dictionary<string, IEnumerable<IntPtr>> dictionary2 = dictionary;
		string key = "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel";
		IntPtr[] value = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k
		};
		// Dictionary.Add throws ArgumentException on a repeated key, so every key string added in
		// this method must differ from all the others.
		dictionary2.Add(key, value);
		Dictionary<string, IEnumerable<IntPtr>> dictionary3 = dictionary;
		// Unlike the surrounding keys, this string is not in dotted form. It points to the same
		// builder k as the entry above.
		string key2 = "ExportDefinitionFactory";
		IntPtr[] value2 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k
		};
		dictionary3.Add(key2, value2);
		Dictionary<string, IEnumerable<IntPtr>> dictionary4 = dictionary;
		string key3 = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod";
		// This is the largest group at 39 pointers. The array size must equal the number of
		// initializers, or the code does not compile, so adding or removing a builder means
		// changing both.
		IntPtr[] value3 = new IntPtr[39]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.x,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.y,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.z,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aa,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ab,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ad,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ae,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.af,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ag,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ah,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ai,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aj,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ak,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.al,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.am,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.an,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ao,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ap,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aq,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ar,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.at,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.av,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aw,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ax,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ay,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.az,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ba,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bb,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bc,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bd,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bf,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bh,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bi,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bm,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bp,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.br,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.co
		};
		dictionary4.Add(key3, value3);
		Dictionary<string, IEnumerable<IntPtr>> dictionary5 = dictionary;
		string key4 = "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory";
		// Fourteen builders share this key. A caller enumerating the value sees them in the order
		// listed.
		IntPtr[] value4 = new IntPtr[14]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.au,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.be,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bg,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bj,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bk,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bl,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bn,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bo,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bq,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bu,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cd,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cm,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cq
		};
		dictionary5.Add(key4, value4);
		Dictionary<string, IEnumerable<IntPtr>> dictionary6 = dictionary;
		string key5 = "NationalInstruments.Shell.IProvidePresentationResources";
		IntPtr[] value5 = new IntPtr[2]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ca
		};
		dictionary6.Add(key5, value5);
		Dictionary<string, IEnumerable<IntPtr>> dictionary7 = dictionary;
		string key6 = "NationalInstruments.SourceModel.ICatalogItemExport";
		IntPtr[] value6 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n
		};
		dictionary7.Add(key6, value6);
		Dictionary<string, IEnumerable<IntPtr>> dictionary8 = dictionary;
		string key7 = "NationalInstruments.SourceModel.Kind";
		IntPtr[] value7 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o
		};
		dictionary8.Add(key7, value7);
		Dictionary<string, IEnumerable<IntPtr>> dictionary9 = dictionary;
		string key8 = "NationalInstruments.DynamicProperties.INamespaceSchema";
		// Three builders are listed under this key: p, r and cp.
		IntPtr[] value8 = new IntPtr[3]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cp
		};
		dictionary9.Add(key8, value8);
		Dictionary<string, IEnumerable<IntPtr>> dictionary10 = dictionary;
		string key9 = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
		IntPtr[] value9 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q
		};
		dictionary10.Add(key9, value9);
		Dictionary<string, IEnumerable<IntPtr>> dictionary11 = dictionary;
		string key10 = "NationalInstruments.SourceModel.IProcessServiceBuilder";
		IntPtr[] value10 = new IntPtr[2]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.s,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.t
		};
		dictionary11.Add(key10, value10);
		Dictionary<string, IEnumerable<IntPtr>> dictionary12 = dictionary;
		string key11 = "NationalInstruments.Restricted.MultirateDiagram.AssemblyLicense";
		IntPtr[] value11 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.u
		};
		dictionary12.Add(key11, value11);
		Dictionary<string, IEnumerable<IntPtr>> dictionary13 = dictionary;
		string key12 = "NationalInstruments.Fpga.Design.IAlgorithmIntegrationNodeTemplateProviderForPalette";
		IntPtr[] value12 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.v
		};
		dictionary13.Add(key12, value12);
		Dictionary<string, IEnumerable<IntPtr>> dictionary14 = dictionary;
		string key13 = "NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support.ITclResultCache";
		IntPtr[] value13 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w
		};
		dictionary14.Add(key13, value13);
		Dictionary<string, IEnumerable<IntPtr>> dictionary15 = dictionary;
		string key14 = "NationalInstruments.Core.IAssemblyResources";
		IntPtr[] value14 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bs
		};
		dictionary15.Add(key14, value14);
		Dictionary<string, IEnumerable<IntPtr>> dictionary16 = dictionary;
		string key15 = "NationalInstruments.Shell.IToolWindowType";
		IntPtr[] value15 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bt
		};
		dictionary16.Add(key15, value15);
		Dictionary<string, IEnumerable<IntPtr>> dictionary17 = dictionary;
		string key16 = "NationalInstruments.DataManagement.Design.IDataViewFactory";
		IntPtr[] value16 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bv
		};
		dictionary17.Add(key16, value16);
		Dictionary<string, IEnumerable<IntPtr>> dictionary18 = dictionary;
		string key17 = "NationalInstruments.Shell.IProvideViewModels";
		IntPtr[] value17 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bw
		};
		dictionary18.Add(key17, value17);
		Dictionary<string, IEnumerable<IntPtr>> dictionary19 = dictionary;
		string key18 = "NationalInstruments.ContextualHelp.IContextHelpContentProvider";
		IntPtr[] value18 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bx
		};
		dictionary19.Add(key18, value18);
		Dictionary<string, IEnumerable<IntPtr>> dictionary20 = dictionary;
		string key19 = "NationalInstruments.Shell.IPushCommandContent";
		IntPtr[] value19 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bz
		};
		dictionary20.Add(key19, value19);
		Dictionary<string, IEnumerable<IntPtr>> dictionary21 = dictionary;
		string key20 = "NationalInstruments.Restricted.MultirateDiagram.Editor.Core.DspDiagramDocument";
		IntPtr[] value20 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cb
		};
		dictionary21.Add(key20, value20);
		Dictionary<string, IEnumerable<IntPtr>> dictionary22 = dictionary;
		string key21 = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
		IntPtr[] value21 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cc
		};
		dictionary22.Add(key21, value21);
		Dictionary<string, IEnumerable<IntPtr>> dictionary23 = dictionary;
		string key22 = "NationalInstruments.SourceModel.IPaletteLoader";
		// Four consecutive builders, ce through ch, are grouped under one key.
		IntPtr[] value22 = new IntPtr[4]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ce,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cf,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cg,
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ch
		};
		dictionary23.Add(key22, value22);
		Dictionary<string, IEnumerable<IntPtr>> dictionary24 = dictionary;
		string key23 = "NationalInstruments.SourceModel.IPaletteType";
		IntPtr[] value23 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ci
		};
		dictionary24.Add(key23, value23);
		Dictionary<string, IEnumerable<IntPtr>> dictionary25 = dictionary;
		// This key and the next both point to builder cj, so removing either entry still leaves cj
		// reachable through the other key.
		string key24 = "NationalInstruments.Search.HitActions";
		IntPtr[] value24 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cj
		};
		dictionary25.Add(key24, value24);
		Dictionary<string, IEnumerable<IntPtr>> dictionary26 = dictionary;
		string key25 = "NationalInstruments.Search.IHitActionsMetadata";
		IntPtr[] value25 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cj
		};
		dictionary26.Add(key25, value25);
		Dictionary<string, IEnumerable<IntPtr>> dictionary27 = dictionary;
		// This key and the next both point to builder ck, in the same way as the cj pair above.
		string key26 = "NationalInstruments.Search.IndexGeneratorNonPersistent";
		IntPtr[] value26 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ck
		};
		dictionary27.Add(key26, value26);
		Dictionary<string, IEnumerable<IntPtr>> dictionary28 = dictionary;
		string key27 = "NationalInstruments.Search.IIndexMetadata";
		IntPtr[] value27 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ck
		};
		dictionary28.Add(key27, value27);
		Dictionary<string, IEnumerable<IntPtr>> dictionary29 = dictionary;
		string key28 = "NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.DspdHlsCacheManager";
		IntPtr[] value28 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cl
		};
		dictionary29.Add(key28, value28);
		Dictionary<string, IEnumerable<IntPtr>> dictionary30 = dictionary;
		string key29 = "NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration.IForceCycleAccurateSemantics";
		IntPtr[] value29 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cn
		};
		dictionary30.Add(key29, value29);
		Dictionary<string, IEnumerable<IntPtr>> dictionary31 = dictionary;
		string key30 = "NationalInstruments.SourceModel.IDiagramAutoLayoutFacade";
		IntPtr[] value30 = new IntPtr[1]
		{
			(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cr
		};
		dictionary31.Add(key30, value30);
		// The declared return type is IDictionary, but the object is a mutable Dictionary created
		// during this call, so changes a caller makes stay local to that caller.
		return dictionary;
	}

	/// <summary>
	/// Always returns the constant "0". The value is fixed in code and does not depend on the
	/// metadata or the index.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
