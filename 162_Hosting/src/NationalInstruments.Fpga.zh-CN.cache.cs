/*
 * Supplies a prebuilt description of a composition catalog: a metadata dictionary, a constant
 * identifier, and an index that maps type-name strings to arrays of static function-pointer
 * addresses, built fresh on every GetCatalogIndex call. Definition objects are not built here.
 * CreateExportDefinition, CreateImportDefinition and CreatePartDefinition each forward to one of
 * three public static delegate fields, and each of those fields must be assigned before its method
 * first runs, or the call throws NullReferenceException. Code addresses travel as plain nint
 * values and are cast back to typed function pointers only where they are taken or called. The
 * class has no instances, so those three delegate fields are its only shared state.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Static-only holder, so all of its behavior depends on the three delegate fields below. They are
/// process-wide: assigning any of them changes the result of every later call, from any thread that
/// reads it. Nothing in the class locks around those reads or writes.
/// </summary>
public static class CachingStub0
{
	/// <summary>
	/// Target of CreateExportDefinition. Like every static reference field it starts as null. The
	/// method passes the part definition and metadata dictionary to it unchanged and returns
	/// whatever this delegate returns, null included, so all validation and construction rules live
	/// in whatever is assigned here.
	/// </summary>
	public static System.Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
	/// <summary>
	/// Same contract as ExportDefinitionFactory, but for imports. CreateImportDefinition forwards
	/// both arguments to it unchanged, so its return value is exactly what the caller receives. The
	/// two fields are independent: assigning only one leaves the other method throwing on use.
	/// </summary>
	public static System.Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
	/// <summary>
	/// Receives the metadata plus two optional delegates built by CreatePartDefinition, the first
	/// yielding imports and the second yielding exports for a given part. Either delegate arrives
	/// as null when its raw address was zero. An implementation assigned here therefore has to
	/// accept null for both, as well as for the combination of one real delegate and one null.
	/// </summary>
	public static System.Func<IDictionary<string, object>, System.Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, System.Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

	/// <summary>
	/// Adds no checks of its own. A null partDefinition or metadata goes straight to the delegate,
	/// and if ExportDefinitionFactory is still unassigned the call throws NullReferenceException
	/// before any definition exists. The method is internal, so only this assembly can call it,
	/// while the public field it reads can be replaced from anywhere.
	/// </summary>
	internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
	{
		// The field is read at call time rather than captured earlier, so a reassignment between
		// two calls makes the second call use the new factory.
		return ExportDefinitionFactory(partDefinition, metadata);
	}

	/// <summary>
	/// Mirror of CreateExportDefinition on the import side, with the same absence of checks. Null
	/// arguments pass through, and an unassigned ImportDefinitionFactory produces
	/// NullReferenceException here rather than a descriptive error.
	/// </summary>
	internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
	{
		// Reads ImportDefinitionFactory fresh on each call, so replacing the field affects every
		// later import definition created through this method.
		return ImportDefinitionFactory(partDefinition, metadata);
	}

	/// <summary>
	/// Turns two raw code addresses into managed delegates and then calls PartDefinitionFactory.
	/// Each nonzero address must point to a static method whose signature matches the cast used for
	/// it below: it takes a ComposablePartDefinition and returns the matching enumerable. The
	/// runtime does not verify a function-pointer cast, so the caller must keep that rule. Zero
	/// means no factory and becomes a null delegate rather than a lambda. The method needs an
	/// unsafe context because it calls through delegate* types.
	/// </summary>
	internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, nint importsFactory, nint exportsFactory)
	{
		// Stays null unless importsFactory is nonzero. A part with no import factory therefore
		// reaches PartDefinitionFactory with a null imports argument, not with a delegate that
		// returns an empty sequence.
		System.Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> imports = null;
		// Zero is the only value treated as absent. Any other number, however small or unusual, is
		// accepted as a callable address.
		if (importsFactory != 0)
		{
			// The lambda captures the nint, not a typed pointer, and casts it again on every
			// invocation. Nothing runs at this point, so a wrong address only shows up when the
			// resulting delegate is later invoked with a part, not when CreatePartDefinition
			// returns. Each call to the delegate invokes the target method again; results are not
			// stored.
			imports = part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)importsFactory)(part);
		}
		// Uses the same rule as imports but checks it independently. For example, importsFactory
		// nonzero and exportsFactory zero gives a real imports delegate and a null exports
		// delegate.
		System.Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> exports = null;
		if (exportsFactory != 0)
		{
			// This pointer type differs from the imports one only in the element type of the
			// returned sequence. Both parameters are plain nint, so the compiler cannot catch two
			// addresses passed in the wrong order; each address must belong to the side it is
			// passed for.
			exports = part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exportsFactory)(part);
		}
		// Returns the factory's result unchanged. If PartDefinitionFactory is null, this line
		// throws NullReferenceException after both delegates have been built, but without calling
		// either of them.
		return PartDefinitionFactory(metadata, imports, exports);
	}

	/// <summary>
	/// Builds the catalog-level metadata. It calls StandardDictionaryGeneratorStub.c with two
	/// key/value pairs: an "Assembly" key whose value is the result of
	/// StandardDictionaryGeneratorStub.d applied to Location, TimeStamp and FullName pairs, and a
	/// catalog-type key paired with typeof(CachedAssemblyCatalog). Every argument is a compile-time
	/// constant, so the inputs are identical on every call.
	/// </summary>
	public static IDictionary<string, object> GetCatalogMetadata()
	{
		// The timestamp is a long literal cast to object, so it is boxed as Int64. A consumer
		// reading it back must unbox it as long; unboxing a boxed Int64 to any other numeric type
		// throws InvalidCastException. The catalog type goes in as a Type object, not as a name
		// string, so a consumer compares it by Type, not by text.
		return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.Fpga.DLL", "TimeStamp", (object)636931167353849668L, "FullName", "NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
	}

	/// <summary>
	/// Each call allocates a new Dictionary and new arrays. Callers can keep or change their result
	/// without affecting other callers, but every entry is rebuilt on every call, so a consumer
	/// that needs the index repeatedly should keep one copy. Every key string in the Add calls
	/// below is distinct; a repeated key would make Dictionary.Add throw ArgumentException and
	/// abort the whole method. Values are nint arrays exposed as IEnumerable&lt;nint&gt;.
	/// </summary>
	public unsafe static IDictionary<string, IEnumerable<nint>> GetCatalogIndex()
	{
		// Uses the default comparer, which compares strings ordinally. Lookups must match the key
		// text exactly, including case and every namespace segment. The enumeration order of a
		// Dictionary is not part of its contract, so consumers should look entries up by key
		// rather than rely on the order of these Add calls.
		Dictionary<string, IEnumerable<nint>> dictionary = new Dictionary<string, IEnumerable<nint>>();
		// Each entry takes the address of a static member of PartDefinitions0, casts it to
		// delegate*<ComposablePartDefinition>, and then casts that to nint. The compiler accepts &
		// only on a static method whose signature fits that pointer type, with no parameters.
		// Renaming or changing the signature of a target therefore breaks the build here instead
		// of failing at run time. This list holds 67 addresses.
		dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.be),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bf),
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
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ct),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.da)
		});
		// A single-element array still has the same IEnumerable<nint> shape as the long lists, so
		// a consumer handles one address and many addresses the same way. The o address here and
		// the p address on the next statement appear under no other key.
		dictionary.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o) });
		dictionary.Add("NationalInstruments.SourceModel.IFilesAndFoldersBlacklist", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p) });
		// The q address listed alone here is listed again under the two keys that follow. A lookup
		// through any of the three keys reaches the same target method.
		dictionary.Add("NationalInstruments.Fpga.CompileClient.Modeling.FpgaBitfileModelDefinition", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q) });
		// The key is the literal string "ExportDefinitionFactory". It matches the name of the
		// static delegate field only as text; nothing in this class links the two. All four
		// addresses here, q, mf, pf and wo, also appear in the XmlParserFactoryMethod list that
		// follows. One target can thus be reached through several keys, and a consumer that merges
		// lists from different keys should expect repeats.
		dictionary.Add("ExportDefinitionFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wo)
		});
		// With 150 entries this is the largest list in the index. It shares q with the
		// FpgaBitfileModelDefinition key, mf with the AlgorithmIntegrationModelDefinition key, and
		// hj and hk with the Node key. An address therefore does not belong to a single key, and
		// removing it from one list does not make it unreachable.
		dictionary.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ft),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ga),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ge),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.go),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ha),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.he),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ho),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ht),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ia),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ib),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ld),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ls),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ly),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.md),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.me),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ml),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ms),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mx),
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
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.np),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ns),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ob),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ok),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.om),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.op),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ot),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ov),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ow),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ox),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ph),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.po),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ux),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xv)
		});
		// Thirteen addresses: s through z, then ac, then an through aq. The gaps between them,
		// such as aa, ab and ad, belong to other keys. A member's alphabetical neighbors tell
		// nothing about which key lists it.
		dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq)
		});
		// The ab address is shared with the single-entry BitfileType key on the next statement.
		// The vv and vw addresses reappear under the ExternalIPSourceFileType and
		// InMemoryExternalIPDocumentType keys further down, so each of those three keys resolves
		// to a subset of this list.
		dictionary.Add("NationalInstruments.Conversion.Classic.Runner.ClassicFileType", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vw)
		});
		dictionary.Add("NationalInstruments.Fpga.Conversion.BitfileType", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab) });
		// Eight addresses, ae through al in unbroken sequence. The am address that comes next in
		// that sequence sits alone under the IUserDefinedTagConverter key on the following
		// statement.
		dictionary.Add("NationalInstruments.Conversion.Classic.IRefnumConverter", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al)
		});
		dictionary.Add("NationalInstruments.Conversion.Classic.IUserDefinedTagConverter", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am) });
		dictionary.Add("NationalInstruments.Shell.IProvidePresentationResources", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.db),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vf)
		});
		// Holds 62 addresses spread over almost the whole member range, from dc to xh. This makes
		// it one of the three largest lists, after XmlParserFactoryMethod and
		// IDecompositionPluginFactory. The ij and il addresses in it fall between the single-entry
		// simulation keys further down, which list ii, ik and im.
		dictionary.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.de),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ig),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ih),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ij),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.il),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.io),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ip),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.le),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.li),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.of),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ps),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ug),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.un),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ut),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ws),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xh)
		});
		dictionary.Add("NationalInstruments.SourceModel.SymbolsExport", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ja)
		});
		// Nineteen addresses, dh through dy without do, followed by fm and fn. The run stops at dy
		// because dz starts the Kind list on the next statement.
		dictionary.Add("NationalInstruments.SourceModel.ICatalogItemExport", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.di),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ds),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.du),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fn)
		});
		// Holds 38 addresses from dz to fl, with ed missing from the run. The ed address appears
		// instead under the INamespaceSchema key on the next statement, which again shows that
		// consecutive member names can be split across keys.
		dictionary.Add("NationalInstruments.SourceModel.Kind", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ea),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ec),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ee),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ef),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ei),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ej),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ek),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.el),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.em),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.en),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ep),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.er),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.es),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.et),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ev),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ew),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ex),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ey),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ez),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fe),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ff),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fl)
		});
		// Four addresses from widely separated parts of the member range. The ed address here is
		// the one skipped by the Kind list above.
		dictionary.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ed),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oe)
		});
		// Thirty-three addresses. Most form the runs je through jq and ke through kz, and fp, jb,
		// pu and uo stand outside those runs.
		dictionary.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.je),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ji),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ke),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ki),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.km),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ko),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ks),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ku),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uo)
		});
		// Both addresses here are also listed under XmlParserFactoryMethod. A change to either
		// target affects lookups through both keys.
		dictionary.Add("NationalInstruments.SourceModel.Node", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hk)
		});
		// The wr address is listed again, alone, under the IPropertyNodeTypePropagation key
		// further down. Lookups through either key reach the same target.
		dictionary.Add("NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ic),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wr)
		});
		dictionary.Add("NationalInstruments.CommonModel.IStringResourceProvider", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.id),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ie),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.px),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.py),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qa)
		});
		// The next three keys each list one address: ii, ik and im. The addresses between them, ij
		// and il, sit under IEnvoyServiceFactory instead.
		dictionary.Add("NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationCompileHandlerFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ii) });
		dictionary.Add("NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationTypeCompileHandlerFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ik) });
		dictionary.Add("NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationSharedLibraryCompileHandlerFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.im) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.AssemblyLicense", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iq) });
		dictionary.Add("NationalInstruments.Core.IEventSourceProvider", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ir) });
		dictionary.Add("NationalInstruments.Shell.IToolWindowType", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.it),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.us),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.va),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xq)
		});
		dictionary.Add("NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimateManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iu) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimatesWindowModel", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iv) });
		// The uz address also has its own single-entry key, FloatToFixedProjectInitialization,
		// further down. This key therefore covers that target plus ix.
		dictionary.Add("NationalInstruments.SourceModel.Envoys.IProjectInitialization", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ix),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uz)
		});
		dictionary.Add("NationalInstruments.Fpga.IP.IFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iy) });
		dictionary.Add("NationalInstruments.Fpga.SystemModel.IFpgaHighLevelHelper", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jh) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.SystemModel.DfirBuilder.FpgaDfirBuilderUtilities", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jo) });
		dictionary.Add("NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistrant", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jp) });
		// Thirteen consecutive addresses, jr through kd, with no gaps in the sequence.
		dictionary.Add("NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.js),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ju),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ka),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kd)
		});
		dictionary.Add("NationalInstruments.Restricted.Fpga.SystemDiagram.Design.ExternalIPPaletteDataServiceFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ky) });
		dictionary.Add("NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.la) });
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ll) });
		dictionary.Add("NationalInstruments.SourceModel.IProjectMutationFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lm) });
		// Five addresses taken from widely separated points in the member range: ln, mj, no, nr
		// and ol.
		dictionary.Add("NationalInstruments.SourceModel.BatchRuleFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ln),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.no),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ol)
		});
		dictionary.Add("NationalInstruments.PanelCommon.SourceModel.IControlFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lx) });
		dictionary.Add("NationalInstruments.SourceModel.ITypeServiceProvider", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ma) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.SourceModel.AlgorithmIntegrationModelDefinition", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mf) });
		// Four addresses: nv, ny, uq and xm. None of them appears under a second key.
		dictionary.Add("NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ny),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xm)
		});
		dictionary.Add("NationalInstruments.Restricted.Fpga.SourceModel.IProvideFpgaOpenProjectInfo", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oc) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.DataTypes.ICacheRioSessionDataType", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.od) });
		dictionary.Add("NationalInstruments.MocCommon.SourceModel.ILiteralFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.og) });
		dictionary.Add("NationalInstruments.Core.IAssemblyResources", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.os) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.SourceModel.IXipinBackgroundProcessManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ou) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.SourceModel.IExternalIPDocumentGetGlobalInfoManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pe) });
		// Each of the two addresses here also has its own single-entry key,
		// BitfileComponentSubtype and HlsComponentSubtype, on the next two statements. This key is
		// exactly the union of those two.
		dictionary.Add("NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pp)
		});
		dictionary.Add("NationalInstruments.Restricted.Fpga.SourceModel.BitfileComponentSubtype", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pn) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.SourceModel.HlsComponentSubtype", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pp) });
		// Holds 112 addresses, the second-largest list. Most form one unbroken run from pz to uf,
		// except that qa is missing from it because it sits under IStringResourceProvider. The
		// last two entries, xs and xt, come from far later in the member range.
		dictionary.Add("NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pz),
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
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ro),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ru),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ry),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sa),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.se),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.si),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.so),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ss),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.st),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.su),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ta),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.td),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.te),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.th),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ti),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.to),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tr),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ts),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tu),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tw),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tx),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ty),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.tz),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ua),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ub),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uc),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ud),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ue),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uf),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xs),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xt)
		});
		// Sixteen addresses. Most cluster between ui and vs, with uy inside that range. The gaps
		// between them belong to keys such as IPushCommandContent and IPaletteType.
		dictionary.Add("NationalInstruments.SourceModel.IPaletteLoader", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ui),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.up),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uy),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vg),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vh),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vi),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vj),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vk),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vl),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vm),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vn),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vo),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vp),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vs)
		});
		dictionary.Add("NationalInstruments.Fpga.Design.IAlgorithmIntegrationNodeTemplateProviderForPalette", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ul) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Design.AlgorithmIntegrationNodeMergeScriptService", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.um) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Design.ExternalIPDocument", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ur) });
		// Four addresses: uv, vb, vd and ve. The vc address that would fall between vb and vd is
		// listed under IEnvoyServiceFactory instead.
		dictionary.Add("NationalInstruments.Shell.IPushCommandContent", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uv),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vb),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vd),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ve)
		});
		// Lists only uz, which is also in the IProjectInitialization list. Both keys lead to the
		// same target.
		dictionary.Add("NationalInstruments.Restricted.Fpga.Design.FloatToFixedProjectInitialization", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.uz) });
		dictionary.Add("NationalInstruments.SourceModel.IPaletteType", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vq),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vr)
		});
		dictionary.Add("NationalInstruments.Shell.IProvideViewModels", new nint[]
		{
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vt),
			(nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vu)
		});
		// The vv address here, and the vw address on the next statement, are both also listed
		// under ClassicFileType. Each of these single-entry keys narrows that three-entry list to
		// one target.
		dictionary.Add("NationalInstruments.Restricted.Fpga.Conversion.ExternalIPSourceFileType", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vv) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Conversion.InMemoryExternalIPDocumentType", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vw) });
		dictionary.Add("NationalInstruments.Dfir.DfirDependencyFactoryMethod", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.vy) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Compiler.IKnownTemplateNameProvider", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wc) });
		dictionary.Add("NationalInstruments.VI.Compiler.IProbeValueObserverProvider", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.we) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Compiler.IFpgaCompileSettings", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wg) });
		dictionary.Add("NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wh) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Compiler.TargetSyntaxNodeChecker", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wn) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Compiler.Hardware.AndromedaSyntaxNodeChecker", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wp) });
		dictionary.Add("NationalInstruments.DataComms.Compiler.IDataCommsSimulationPlugin", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wq) });
		// Lists only wr, which is shared with the IPropertyNodeDecomposition key. A change to that
		// target shows up through both keys.
		dictionary.Add("NationalInstruments.Compiler.SemanticAnalysis.IPropertyNodeTypePropagation", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wr) });
		dictionary.Add("NationalInstruments.Compiler.ILinkingMessageHandler", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wt) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Compiler.Hls.IHlsCacheManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ww) });
		// The key has no namespace prefix, unlike nearly every other key here. Because lookups are
		// ordinal and exact, a consumer must use this bare string, not a qualified name.
		dictionary.Add("VivadoIPLicenseManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wx) });
		dictionary.Add("NationalInstruments.ExecutionFramework.IDebugTarget", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.wz) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.Compiler.Simulation.ISimulationDllCacheManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xa) });
		dictionary.Add("NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xb) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.Modeling.IBitfileJobFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xd) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.Modeling.IFpgaBitfileManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xe) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.Modeling.ICompilationResultManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xf) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.Modeling.TimingViolationWindowEnvoyService", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xi) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.Modeling.ITimingViolationWindowModel", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xj) });
		dictionary.Add("NationalInstruments.Shell.IUserPreferencesProvider", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xk) });
		dictionary.Add("NationalInstruments.MocCommon.Components.BuildQueue.ViewModel.IBuildQueueJobViewModelFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xl) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocument", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xn) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ICompilationResultViewModelManager", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xo) });
		dictionary.Add("NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ITimeViewModelFactory", new nint[] { (nint)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.xp) });
		// Returns the concrete Dictionary typed as IDictionary. A caller may add or remove entries
		// on its own copy without affecting other callers or later calls, because each call builds
		// a new dictionary.
		return dictionary;
	}

	/// <summary>
	/// Reads no state and takes no input, so it returns the literal "0" on every call. Any consumer
	/// that uses it as a key gets the same value from every call, so two catalogs described by this
	/// class cannot be told apart by it.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
