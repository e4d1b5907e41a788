/*
 * Supplies System.ComponentModel.Composition with the parts of a prebuilt catalog: a metadata
 * dictionary, a string-keyed index of raw function pointers, and a constant identifier. It also
 * routes the building of export, import and part definitions through three public static delegate
 * fields. Each index value is an array of addresses of parameterless static methods on
 * PartDefinitions0, typed as returning a ComposablePartDefinition. CreatePartDefinition turns two
 * optional raw pointers into Func wrappers before handing them to PartDefinitionFactory. The three
 * factory fields are shared static state and must be assigned before any Create method runs; the
 * three Get methods never read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.Hosting;


/// <summary>
/// Static only, so every member is reached through the type name and each factory field holds one
/// value shared by all callers rather than one per instance.
/// </summary>
public static class CachingStub0
{
		
	/// <summary>
	/// Receives the owning part and a metadata dictionary and returns the ExportDefinition;
	/// CreateExportDefinition forwards to it unchanged. Until something assigns it the field is
	/// null, and CreateExportDefinition then throws NullReferenceException, so assignment has to
	/// come first. Because it is a public mutable field, a later assignment replaces the delegate
	/// for every subsequent caller. If several handlers were combined with +=, Invoke would return
	/// only the last handler's result.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
	
	/// <summary>
	/// Same contract as ExportDefinitionFactory but producing an ImportDefinition. The two fields
	/// are independent: setting one does not set the other, and each Create method depends only on
	/// its own field.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
	
	/// <summary>
	/// Takes the part's metadata plus two optional producers, one for its imports and one for its
	/// exports, each receiving a ComposablePartDefinition and returning a sequence.
	/// CreatePartDefinition passes null for either producer whose pointer is zero, so any assigned
	/// factory has to accept null in those two positions.
	/// </summary>
	public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;
	
	/// <summary>
	/// Pure pass-through: the arguments reach ExportDefinitionFactory untouched, and its result,
	/// null included, is returned as is. Exceptions thrown by the factory propagate straight to the
	/// caller. Being internal, it is reachable only from this assembly or from assemblies it names
	/// through InternalsVisibleTo.
	/// </summary>
	internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
	{
		// Invoke on a null field throws NullReferenceException; there is no fallback or default,
		// so the failure shows up at the first call.
		return ExportDefinitionFactory.Invoke(partDefinition, metadata);
	}
	
	/// <summary>
	/// Mirror of CreateExportDefinition for imports: same argument order, same pass-through of
	/// result and exceptions, and the same requirement that ImportDefinitionFactory be set first.
	/// </summary>
	internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
	{
		return ImportDefinitionFactory.Invoke(partDefinition, metadata);
	}
	
	/// <summary>
	/// Adapts two raw function pointers into managed Func delegates and leaves the rest to
	/// PartDefinitionFactory. A zero pointer means that list is absent and becomes null. A non-zero
	/// pointer must be the address of a static method that takes a ComposablePartDefinition and
	/// returns the matching IEnumerable, because the cast below is unchecked and a call through a
	/// pointer of another signature has undefined behavior. The unsafe modifier covers those casts
	/// and calls, and the project must allow unsafe code to compile them.
	/// </summary>
	internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importDefinitions, IntPtr exportDefinitions)
	{
		// Each lambda captures its IntPtr and calls through it only when the Func is invoked, once
		// per invocation. Nothing here calls either pointer, so whoever ends up holding the Func
		// decides when, or whether, the lists are produced. When a pointer is IntPtr.Zero the
		// ternary yields null and no delegate is allocated. Example: a non-zero importDefinitions
		// with a zero exportDefinitions gives the factory a working import producer and a null
		// export producer.
		return PartDefinitionFactory.Invoke(
			metadata,
			importDefinitions != IntPtr.Zero ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importDefinitions)(part)) : null,
			exportDefinitions != IntPtr.Zero ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportDefinitions)(part)) : null);
	}
	
	/// <summary>
	/// Takes no input and passes only literal arguments, so what it hands to
	/// StandardDictionaryGeneratorStub is identical on every call.
	/// </summary>
	public static IDictionary<string, object> GetCatalogMetadata()
	{
		// The outer call gets two string keys. "Assembly" is followed by a value from
		// StandardDictionaryGeneratorStub.d, built from three string arguments each followed by
		// its value. The catalog-type key is followed by typeof(CachedAssemblyCatalog). Arguments
		// alternate string and value, so a new entry needs both, in that order. The literals are
		// passed verbatim, and nothing here checks them against the assembly that is actually
		// loaded.
		return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.SystemDesigner.DLL", "TimeStamp", 636754270459020394L, "FullName", "NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
	}
	
	/// <summary>
	/// Maps each string key to the part definitions filed under it, stored as raw addresses of
	/// static methods on PartDefinitions0 that take no arguments and return a
	/// ComposablePartDefinition. To call one, the IntPtr must be cast back to
	/// delegate*&lt;ComposablePartDefinition&gt;; the stored numbers carry no type information, so
	/// a wrong cast goes undetected. A new Dictionary is built and filled on every call, and
	/// nothing is cached. One address can sit under several keys, so code that walks every key and
	/// calls every pointer will call the same method more than once unless it deduplicates.
	/// </summary>
	public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// Uses the default string comparer, which is ordinal and case-sensitive, so lookups must
		// match the keys character for character.
		Dictionary<string, IEnumerable<IntPtr>> index = new Dictionary<string, IEnumerable<IntPtr>>();
		// Every key goes in through Add rather than the indexer, so a repeated key throws
		// ArgumentException at runtime instead of silently overwriting; any new key must differ
		// from all the others. Each value is an nint[], and nint and IntPtr are the same runtime
		// type, which is why the array is accepted as IEnumerable<IntPtr>. This first list holds
		// 16 addresses, and arrays enumerate in the order written.
		index.Add("NationalInstruments.SourceModel.SymbolsExport", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.et),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ml)
		});
		// The Kind key carries 72 addresses. Taking the address of a method with & is allowed only
		// in an unsafe context and only for static methods, so the whole method is marked unsafe
		// and every PartDefinitions0 member listed must be static.
		index.Add("NationalInstruments.SourceModel.Kind", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.br),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ca),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ce),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ch),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ci),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ck),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.co),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ct),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.da),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.db),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.de),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.di),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ei),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ej),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ek)
		});
		// Fifteen entries. Removing an address from one array only hides that part from lookups by
		// this key; any other key that lists the same address still yields it.
		index.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ep),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ga),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ko)
		});
		// A key with a single part still gets a one-element array. Every value in the index is a
		// non-empty array, so consumers can treat each one as a sequence without null or scalar
		// cases.
		index.Add("NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n)
		});
		index.Add("NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kw)
		});
		index.Add("NationalInstruments.Shell.SourceFileDocument", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p)
		});
		// Seventeen addresses. Neither the number of keys nor the length of any list is stored
		// anywhere else, so adding or removing a line here needs no matching change in this class.
		index.Add("NationalInstruments.SourceModel.ICatalogItemExport", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.be),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gt)
		});
		index.Add("NationalInstruments.CommonModel.IStringResourceProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mg)
		});
		// x is listed here, again under the next key, and under the ExportDefinitionFactory key,
		// so three lookups return the same address. Code that combines results from those keys
		// sees it three times.
		index.Add("NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x)
		});
		// 46 addresses. Among them, jh also has the ExposeExportedPropertySymbolsAttribute key to
		// itself, and lz also has the IDiscoveryPalette key.
		index.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.em),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.er),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ez),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fe),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.il),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.it),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.je),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.js),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ju),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ki),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ku),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ru)
		});
		// The key is the literal text "ExportDefinitionFactory". It is only a dictionary key and
		// has no link to the field of the same name, so renaming or reassigning that field leaves
		// this entry unchanged. All four of its addresses, x, iz, jy and kp, are also in the
		// XmlParserFactoryMethod list above. iz, jy and kp each also have a single-entry key of
		// their own further down.
		index.Add("ExportDefinitionFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kp)
		});
		index.Add("NationalInstruments.SystemModel.IGpibInterfaceHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap)
		});
		index.Add("NationalInstruments.SystemModel.ISerialInterfaceHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cr)
		});
		// 49 addresses, kept in written order inside the array. Dictionary itself promises no
		// order for its keys, so code should look keys up by name rather than depend on where a
		// key sits in enumeration.
		index.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ey),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ff),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ge),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ho),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ib),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.id),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ih),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ke),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ky),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.la),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.le),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.li),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ro),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rq)
		});
		index.Add("NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu)
		});
		index.Add("NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dq)
		});
		// 25 addresses; jz here is also filed under the IWiringMetadata key further down.
		index.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ds),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.el),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ic),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.im),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.km),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lt)
		});
		index.Add("NationalInstruments.SourceModel.Envoys.IDynamicEnvoyServiceFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.du)
		});
		index.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dw)
		});
		index.Add("NationalInstruments.SourceModel.IBucketFilteredRules", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ea),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ec)
		});
		index.Add("NationalInstruments.SourceModel.ICreateFilteredTransactionCaches", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ed),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ee),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ef)
		});
		index.Add("NationalInstruments.SystemManagement.IDistributableNonProjectHardwareItemProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.en)
		});
		index.Add("NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.es)
		});
		index.Add("NationalInstruments.SystemManagement.IDiscoveryCatalog", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ev)
		});
		// ew is filed under this key and under the next one. ij shares the next key with
		// ICatalogDisplayInfoRegistry, so the next key's three entries overlap two other keys.
		index.Add("NationalInstruments.SourceModel.ICatalog", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ew)
		});
		index.Add("NationalInstruments.Restricted.SourceModel.IMetadataRegistrationStrategyFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ew),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ie),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ij)
		});
		index.Add("NationalInstruments.Restricted.SourceModel.IMetadataRegistry", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ex)
		});
		index.Add("NationalInstruments.SourceModel.ICurator", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fg)
		});
		// fh appears here and again as the only entry under the ISymbolFactory key that follows.
		index.Add("NationalInstruments.SourceModel.IDynamicPropertySymbolRegistry", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fh)
		});
		index.Add("NationalInstruments.SourceModel.Persistence.ISymbolFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fh)
		});
		index.Add("NationalInstruments.SourceModel.IKindRegistry", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fj)
		});
		index.Add("NationalInstruments.SourceModel.ICatalogBuilder", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kq)
		});
		index.Add("NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramCatalogDisplayInfoBuilder", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fs)
		});
		index.Add("NationalInstruments.Shell.IPushCommandContent", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ft),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ld),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ly),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mu)
		});
		index.Add("NationalInstruments.Restricted.SoftFrontPanel.Launcher.SoftFrontPanelPage", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fu)
		});
		index.Add("NationalInstruments.Shell.Launcher.View.SubpageFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fv)
		});
		index.Add("NationalInstruments.Restricted.MetaDiagram.SourceModel.IFacadeFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.io),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ip)
		});
		// Nine addresses.
		index.Add("NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ll),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ln),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mo)
		});
		index.Add("NationalInstruments.Shell.IProvideViewModels", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ks),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.md)
		});
		index.Add("NationalInstruments.Restricted.MetaDiagram.Design.IDiagramContentPolicy", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gn)
		});
		index.Add("NationalInstruments.Restricted.MetaDiagram.Design.IDiagramPolicy", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.go)
		});
		index.Add("NationalInstruments.SystemModel.IAccessoryHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gz)
		});
		index.Add("NationalInstruments.SystemModel.IChassisHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ha)
		});
		index.Add("NationalInstruments.SystemModel.IConnectorHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hb)
		});
		index.Add("NationalInstruments.SystemModel.IModuleHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hd)
		});
		index.Add("NationalInstruments.SystemModel.IDeviceHighLevelHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.he)
		});
		// hj is the only entry under this key and under each of the three keys that follow, so
		// four different keys resolve to the same single address. Removing hj from one of them
		// leaves it reachable through the others.
		index.Add("NationalInstruments.Restricted.SystemModel.Envoys.SystemDesignerProjectInitialization", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj)
		});
		index.Add("NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj)
		});
		index.Add("NationalInstruments.Shell.IProjectCreationParticipant", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj)
		});
		index.Add("NationalInstruments.SourceModel.Envoys.IProjectInitialization", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj)
		});
		// The key includes a parenthesized type name. Because matching is exact and ordinal, a
		// lookup must supply the whole string, parentheses and inner name included.
		index.Add("NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemManagement.INetworkConfigurationBackEnd)", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hn)
		});
		index.Add("NationalInstruments.SystemManagement.INetworkHardwareDiscovery", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hq)
		});
		// hs is also the only entry under the next key, so both lookups return the same address.
		index.Add("NationalInstruments.SystemManagement.IDiscoveryManager", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hs)
		});
		index.Add("NationalInstruments.SystemManagement.IDeploymentManager", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hs)
		});
		index.Add("NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ht),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hu)
		});
		index.Add("NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hv)
		});
		// Twelve addresses.
		index.Add("NationalInstruments.SourceModel.FilteredRule", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ia),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ig),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ii),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ik),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ir),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ix),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ja),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ji),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ka),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kc)
		});
		index.Add("NationalInstruments.SystemDiagram.SourceModel.ICatalogDisplayInfoRegistry", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ij)
		});
		index.Add("NationalInstruments.Restricted.SystemManagement.IHardwareMatchmakerControllerFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iy)
		});
		// iz, the single entry here, is also under XmlParserFactoryMethod and
		// ExportDefinitionFactory, so three keys reach it.
		index.Add("NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDesignDefinition", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iz)
		});
		index.Add("NationalInstruments.Restricted.SystemDiagram.SourceModel.ISystemDiagramLayoutProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jb)
		});
		index.Add("NationalInstruments.Restricted.SystemDiagram.SourceModel.IAnchoringMap", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jf)
		});
		index.Add("NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jh)
		});
		// The largest list, with 122 addresses. Its length is fixed by the array literal, so
		// adding an entry means adding one more address line, with no separate count to keep in
		// step.
		index.Add("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ms),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.my),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.na),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ne),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ng),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ni),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.no),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.np),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ns),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ny),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ob),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.od),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oe),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.of),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.og),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ok),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ol),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.om),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.op),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.os),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ot),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ou),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ov),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ow),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ox),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pe),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ph),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.po),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ps),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.px),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.py),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qe),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ql),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ra),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.re),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ri),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rn)
		});
		index.Add("NationalInstruments.Restricted.SystemDiagram.SourceModel.IImageUsageRegister", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jr)
		});
		// jy, the single entry here, is also under XmlParserFactoryMethod and
		// ExportDefinitionFactory, so it too is reachable through three keys.
		index.Add("NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemManagementDefinition", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jy)
		});
		// jz is also under the IEnvoyServiceFactory key, and kl is shared with the next key, so jz
		// and kl are each reachable through two keys.
		index.Add("NationalInstruments.SourceModel.IWiringMetadata", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kl)
		});
		index.Add("NationalInstruments.SourceModel.IWireRoutingAlgorithm", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kl)
		});
		// kp, the single entry here, likewise appears under XmlParserFactoryMethod and
		// ExportDefinitionFactory.
		index.Add("NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramTargetModel", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kp)
		});
		index.Add("NationalInstruments.SourceModel.ITypeServiceProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kz)
		});
		index.Add("NationalInstruments.Restricted.SystemDiagram.Design.DocumentSwitcher", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lc)
		});
		index.Add("NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lf)
		});
		index.Add("NationalInstruments.Restricted.SystemDiagram.Design.AnchoringHelper", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lg)
		});
		index.Add("NationalInstruments.Design.IShapeBuilder", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lh)
		});
		index.Add("NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocument", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ls)
		});
		index.Add("NationalInstruments.ContextualHelp.IContextHelpContentProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.me)
		});
		index.Add("NationalInstruments.SystemDiagram.Design.IDiscoveryPalette", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lz)
		});
		index.Add("NationalInstruments.SourceModel.IPaletteLoader", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ma),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mx)
		});
		index.Add("NationalInstruments.SourceModel.IPaletteType", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mb)
		});
		index.Add("NationalInstruments.Shell.IProvidePresentationResources", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mf)
		});
		index.Add("NationalInstruments.Shell.Launcher.View.ILeafFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mi)
		});
		index.Add("NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mm)
		});
		index.Add("NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mv)
		});
		index.Add("NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mw)
		});
		// rr is under this key and the next, and rs takes the two keys after that, so each of the
		// last four keys shares its one address with a neighbour.
		index.Add("NationalInstruments.Search.HitActions", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rr)
		});
		index.Add("NationalInstruments.Search.IHitActionsMetadata", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rr)
		});
		index.Add("NationalInstruments.Search.IndexGeneratorNonPersistent", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rs)
		});
		index.Add("NationalInstruments.Search.IIndexMetadata", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rs)
		});
		// The mutable Dictionary goes back typed as IDictionary, so callers can add or remove keys
		// or overwrite array elements. Each call builds its own instance, so such edits never
		// carry over to later calls.
		return index;
	}
	
	/// <summary>
	/// Returns the same literal on every call, with no dependence on the factory fields or on the
	/// other two Get methods.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
