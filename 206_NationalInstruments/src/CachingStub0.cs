/*
 * Supplies a precomputed description of one assembly's composition parts, and turns metadata and
 * raw function pointers into definition objects through factory delegates. GetCatalogMetadata
 * describes the assembly. GetCatalogIndex maps string keys, most of them full type names, to raw
 * function addresses of static members of PartDefinitions0. GetCatalogIdentifier returns a fixed
 * string. The Create methods build nothing themselves: they forward to the public static factory
 * delegates, which must be assigned before any Create method runs, and CreatePartDefinition first
 * wraps each non-zero import or export pointer in a delegate. Each Get call builds new
 * dictionaries, and nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

public static class CachingStub0
{
	/// <summary>
	/// Invoked by CreateExportDefinition with the owning part and that export's metadata. Nothing
	/// in this class assigns it, so it is null until other code sets it, and calling
	/// CreateExportDefinition before then throws NullReferenceException. The field is read again on
	/// every call, so replacing it changes the result of all later calls.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
	/// <summary>
	/// Counterpart of ExportDefinitionFactory for imports, called by CreateImportDefinition; the
	/// same rule holds: it must be assigned before that method runs.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
	/// <summary>
	/// Receives the part's metadata plus two optional callbacks that produce the part's imports and
	/// exports from a finished part. CreatePartDefinition passes null for either callback when its
	/// raw pointer is zero. Because they are callbacks that take the part, the import and export
	/// sequences are only produced when something invokes them, not when the part definition is
	/// created.
	/// </summary>
	public static Func<IDictionary<string, object>, Func<ComposablePartDefinition,IEnumerable<ImportDefinition>>, 	Func<ComposablePartDefinition,IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;
	
	/// <summary>
	/// Pure pass-through to ExportDefinitionFactory: whatever it returns, null included, comes back
	/// unchanged, and any exception it throws reaches the caller.
	/// </summary>
	internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ExportDefinitionFactory(part, metadata);
	}

	/// <summary>
	/// Same pass-through as CreateExportDefinition, going to ImportDefinitionFactory instead.
	/// </summary>
	internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ImportDefinitionFactory(part, metadata);
	}

	/// <summary>
	/// The two IntPtr arguments are raw addresses of static functions that take the part and return
	/// its import or export definitions. Callers must pass functions with exactly that signature,
	/// because the casts below check nothing. The method is unsafe because it converts those
	/// addresses to function pointers. It returns whatever PartDefinitionFactory builds from the
	/// metadata and the resulting callbacks.
	/// </summary>
	internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
	{
		Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> imports = null;
		// A zero pointer leaves imports null instead of wrapping address zero, so the factory gets
		// a null callback rather than one that would call through a null pointer. The lambda
		// captures the pointer and only converts and calls it when the delegate is invoked, so no
		// import code runs inside CreatePartDefinition itself.
		if (importsFactory != IntPtr.Zero)
			imports = part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importsFactory)(part);
		Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> exports = null;
		// Same rule for exports: zero gives null. A non-zero pointer is called each time the
		// delegate is invoked, with whatever part that caller passes.
		if (exportsFactory != IntPtr.Zero)
			exports = part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportsFactory)(part);
		// The two callbacks are decided independently. For example, a zero importsFactory with a
		// non-zero exportsFactory reaches the factory as metadata, null, and the export wrapper.
		return PartDefinitionFactory(metadata, imports, exports);
	}

	/// <summary>
	/// Builds a two-level description of an assembly. The outer dictionary has two entries:
	/// "Assembly", which holds a nested dictionary, and a catalog-type key whose value is the
	/// CachedAssemblyCatalog Type object. A new pair of dictionaries is built on each call, so a
	/// caller may modify the result without affecting later calls.
	/// </summary>
	public static IDictionary<string, object> GetCatalogMetadata()
	{
		// The helper reads its arguments as alternating keys and values. These six arguments
		// become three entries, with its loop index at 0, 2 and 4. The TimeStamp value is a long
		// literal boxed into object, so a reader must unbox it as long, not int. Location and
		// FullName stay strings.
		IDictionary<string, object> assembly = StandardDictionaryGeneratorStub.Dictionary<string, object>
			(
				"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL",
				"TimeStamp", 636728970491326365L,
				"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
			);
		// Four arguments give two entries. The nested dictionary above is stored by reference as
		// the value of "Assembly". The catalog-type entry holds a Type object rather than a name
		// string, so a reader can compare it directly with typeof(CachedAssemblyCatalog).
		return StandardDictionaryGeneratorStub.Dictionary<string, object>
		(
			"Assembly", assembly,
			"System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog)
		);
	}

	/// <summary>
	/// Maps each string key to the addresses of static members of PartDefinitions0. These are
	/// stored as IntPtr, so the index holds plain numbers instead of delegates or definition
	/// objects. None of those members is called here; only their addresses are taken, and taking a
	/// method's address with &amp; is what needs the unsafe context. The same member may be listed
	/// under several keys. Every call builds a new dictionary and new arrays.
	/// </summary>
	public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// Dictionary.Add throws ArgumentException on a repeated key. Each key below must therefore
		// appear only once; a duplicate would make every call to this method throw.
		var index = new Dictionary<string, IEnumerable<IntPtr>>();
		// Every entry casts the member's address to delegate*<ComposablePartDefinition>. That cast
		// makes the compiler require a static method with no parameters returning
		// ComposablePartDefinition, so changing such a member's signature stops this line from
		// compiling. The address is then converted to nint so it fits the IntPtr array, and an
		// array already satisfies the IEnumerable<IntPtr> value type. The
		// "ExportDefinitionFactory" key lists 19 addresses.
		index.Add("ExportDefinitionFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ak, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.an, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ao, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cc, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ce, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ch, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ck, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gb, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gd, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ge, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gi, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hf});
		// The longest list, with 102 addresses. Each of the 19 addresses under
		// "ExportDefinitionFactory" appears here too, so those members can be found through either
		// key.
		index.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.u, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.v, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.x, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.y, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.z, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ak, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.an, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ao, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bz, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ca, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cc, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ce, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ch, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ci, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ck, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cp, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cs, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ct, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cu, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cx, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cz, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.da, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.db, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dc, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dd, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.di, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dm, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ds, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dx, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dy, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dz, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ea, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.eb, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ec, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ed, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ef, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.eg, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.eh, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ei, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ej, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ek, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.el, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.em, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.en, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ep, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.eq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.es, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.et, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.eu, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ev, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ew, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ex, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ez, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fa, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fb, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fd, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fm, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fo, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fx, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gb, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gd, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ge, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gi, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hf, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ik, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.io, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ip, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ir, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.it, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.iu, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.iv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.iw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ix, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.iy, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jy, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kh, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ki, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.li, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ly, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lz, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ma});
		// 37 addresses, none of which occurs under either key above.
		index.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.al, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.am, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bs, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bt, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bu, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cd, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cf, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cy, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dg, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dh, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dp, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.er, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fh, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ga, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gf, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gg, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gh, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gm, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gr, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hb, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hd, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.he, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hg, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ij, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.im, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.la});
		// Two addresses. The second, hc, is also the only entry under the key in the
		// Restricted.ProjectExplorer namespace further down.
		index.Add("NationalInstruments.SourceModel.Envoys.IProjectInitialization", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hc});
		// Neither p nor q appears under any other key.
		index.Add("NationalInstruments.InteractiveDocumentation.View.IGuidedHelpExporter", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q});
		// Neither s nor kb is shared with another key.
		index.Add("NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.s, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kb});
		index.Add("NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpMap", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.t});
		// w also appears under both keys at the top, eq and fd also appear in the longest list,
		// and be appears only here.
		index.Add("NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.be, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.eq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fd});
		// aa and bb are not shared with any other key.
		index.Add("NationalInstruments.Shell.IShellWindowInitializer", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aa, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bb});
		// Eight addresses. bp is also the only entry under the IInApplicationWebServer key, so
		// that one member answers both lookups.
		index.Add("NationalInstruments.WebServer.IApplicationWebServerContentProvider", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ab, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bf, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bp, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gt, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gu});
		// Three addresses; ae, which falls between ad and af, is not among them but is listed
		// alone under the next key.
		index.Add("NationalInstruments.HelpServer.Triggers.ITriggerController", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ad, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.af});
		// A lookup under this key yields only ae.
		index.Add("NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ae});
		// Nine addresses. jd also stands alone under the IApplicationFeatureSet key, and kx stands
		// alone under the IUserSettingsSerializerConfiguration key.
		index.Add("NationalInstruments.Shell.IPushCommandContent", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ag, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bg, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cb, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jd, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ke, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kx, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lb});
		index.Add("NationalInstruments.DataTypes.IDiagramTypeIdResolver", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ah});
		// The only key naming a System type; seven addresses, none shared with another key.
		index.Add("System.ComponentModel.TypeConverter", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ai, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cg, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.du, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.eo, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ey, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fc});
		// ap and fy appear only under this key.
		index.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ap, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fy});
		index.Add("NationalInstruments.Core.IStoreServiceConfiguration", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ar});
		index.Add("NationalInstruments.Core.IEventSourceProvider", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.at});
		index.Add("NationalInstruments.Core.ConnectorPanePatternManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.au});
		index.Add("NationalInstruments.Core.IconTemplateProvider", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.av});
		index.Add("NationalInstruments.Core.PaletteController", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aw});
		index.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ax});
		// Four addresses (ay, az, cl and jh), none shared with another key.
		index.Add("NationalInstruments.Composition.IDynamicComposition", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ay, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.az, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jh});
		index.Add("NationalInstruments.ContextualHelp.ContextHelpWindowManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ba});
		index.Add("NationalInstruments.ContextualHelp.IContextHelpContentProvider", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bc});
		index.Add("NationalInstruments.ContextualHelp.HelpIndexPathLookup", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bd});
		// bh and bi appear only under this key.
		index.Add("NationalInstruments.ContextualHelp.IHelpContentConverter", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bh, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bi});
		index.Add("NationalInstruments.ContextualHelp.IHelpDataSource", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bj});
		index.Add("NationalInstruments.ContextualHelp.ContextHelpFramework", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bm});
		index.Add("NationalInstruments.Licensing.EvaluationBannerState", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bo});
		// bp is also one of the eight addresses under the IApplicationWebServerContentProvider key
		// above.
		index.Add("NationalInstruments.Core.IInApplicationWebServer", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bp});
		index.Add("NationalInstruments.WebServer.ApplicationWebServer", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.br});
		// Four addresses, none shared with another key.
		index.Add("NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.bx, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.df, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hh});
		// ch is also listed under both keys at the top of the index.
		index.Add("NationalInstruments.SourceModel.PackageInterfaceDefinition", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ch});
		index.Add("NationalInstruments.SourceModel.StockDiagramUIResources", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cm});
		index.Add("NationalInstruments.SourceModel.IMessageDescriptorTranslator", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.co});
		// Six addresses, none shared with another key.
		index.Add("NationalInstruments.SourceModel.IPaletteLoader", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.cr, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ho, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hp, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hq, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lj});
		index.Add("NationalInstruments.SourceModel.AutoLayouterUserPreferencesHelper", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.de});
		index.Add("NationalInstruments.SourceModel.TransactionLoggerContainer", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dr});
		index.Add("NationalInstruments.Core.IProvideSettings", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dt});
		index.Add("NationalInstruments.SourceModel.AutoLayoutManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.dw});
		index.Add("NationalInstruments.SourceModel.ICookieJar", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ee});
		// Five addresses, none shared with another key.
		index.Add("NationalInstruments.SourceModel.Envoys.IStorageType", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fe, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fi, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ic, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ie});
		index.Add("NationalInstruments.SourceModel.TransactionLogger", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ff});
		index.Add("NationalInstruments.SourceModel.ObjectIDFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fg});
		// fp here is also the first of the two addresses under the next key.
		index.Add("NationalInstruments.SourceModel.IWireAutoRouter", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fp});
		// This list overlaps both of its neighbours: fp is shared with the key above and fq with
		// the key below.
		index.Add("NationalInstruments.SourceModel.IWiringMetadata", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fp, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fq});
		// fq is also the second address under the key above.
		index.Add("NationalInstruments.SourceModel.IWireRoutingAlgorithm", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fq});
		index.Add("NationalInstruments.Core.IAssemblyResources", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fr});
		index.Add("NationalInstruments.SourceModel.Persistence.CustomDataValueSerializationManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fs});
		index.Add("NationalInstruments.CommonModel.ICustomTypeSerializer", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ft});
		index.Add("NationalInstruments.SourceModel.Persistence.ParsableNamespaceSchemaManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fu});
		index.Add("NationalInstruments.SourceModel.Envoys.IProvideProjectInformation", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fw});
		index.Add("NationalInstruments.SourceModel.Persistence.ParsedElementFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.fz});
		index.Add("NationalInstruments.SourceModel.Envoys.DefinitionFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gc});
		// Seven addresses, none shared with another key.
		index.Add("NationalInstruments.Shell.IToolWindowType", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.go, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jc, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.je, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lc, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ld, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.le});
		index.Add("NationalInstruments.Core.IBrushHistory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gp});
		// gs and hl appear only under this key.
		index.Add("NationalInstruments.WebServer.IHttpRequestHandler", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gs, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hl});
		index.Add("NationalInstruments.Restricted.Search.Broker.Search.IndexManagerNonPersistent", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gw});
		index.Add("NationalInstruments.Restricted.Search.Broker.Search.IndexManagerPersistent", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gx});
		// Same two addresses as the next key, so a lookup under either returns gy and gz.
		index.Add("NationalInstruments.Search.SearchBase", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gy, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gz});
		// Identical list to the key above.
		index.Add("NationalInstruments.Search.ISearchMetadata", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gy, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.gz});
		index.Add("NationalInstruments.Search.ISession", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ha});
		// hc is also the second address under the IProjectInitialization key near the top.
		index.Add("NationalInstruments.Restricted.ProjectExplorer.ProjectExplorerInitialization", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hc});
		index.Add("NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport.Design.ExternalFileDocument", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hi});
		index.Add("NationalInstruments.Shell.IViewModelFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hm});
		// Six addresses, none shared with another key.
		index.Add("NationalInstruments.Design.IShapeBuilder", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hr, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hs, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ht, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hu, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lf});
		// Four addresses, none shared with another key.
		index.Add("NationalInstruments.Shell.IUserPreferencesProvider", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hx, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kc, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kd});
		// hy and ky appear only under this key.
		index.Add("NationalInstruments.Shell.IProvidePresentationResources", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hy, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ky});
		index.Add("NationalInstruments.Restricted.SourceModel.PathLocking", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.hz});
		index.Add("NationalInstruments.Restricted.SourceModel.RuleRegistrarManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ia});
		index.Add("NationalInstruments.SourceModel.BatchRuleFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ib});
		index.Add("NationalInstruments.Restricted.SourceModel.DocumentationCache", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.id});
		index.Add("NationalInstruments.Restricted.SourceModel.UIModeling.PropertyExpressionSerializerImports", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ig});
		index.Add("NationalInstruments.Core.IResourceManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ih});
		index.Add("NationalInstruments.Restricted.SourceModel.Persistence.PropertySerializationManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ii});
		index.Add("NationalInstruments.Restricted.SourceModel.Envoys.ProjectServiceManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.il});
		index.Add("NationalInstruments.SourceModel.Envoys.IFileTypeManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.iq});
		// This key and the next one point to different members, iz and ja.
		index.Add("NationalInstruments.Core.IDebugHost", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.iz});
		index.Add("NationalInstruments.Restricted.Shell.RootDebugHost", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ja});
		index.Add("NationalInstruments.Shell.IDocumentManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jb});
		// jd is also one of the nine addresses under the IPushCommandContent key.
		index.Add("NationalInstruments.Core.IApplicationFeatureSet", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jd});
		index.Add("NationalInstruments.Shell.IUserInterface", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jf});
		index.Add("NationalInstruments.Restricted.Shell.StudioWindow", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jg});
		// Same four addresses as the next key.
		index.Add("NationalInstruments.Search.HitActions", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ji, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jo, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jq});
		// Identical list to the key above.
		index.Add("NationalInstruments.Search.IHitActionsMetadata", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ji, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jo, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jq});
		// Three addresses, none shared with another key.
		index.Add("NationalInstruments.Shell.Launcher.View.SubpageFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jj, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.km});
		// Same four addresses as the next key.
		index.Add("NationalInstruments.Search.IndexGeneratorNonPersistent", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jm, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jp});
		// Identical list to the key above.
		index.Add("NationalInstruments.Search.IIndexMetadata", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jl, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jm, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jn, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jp});
		// Three addresses, none shared with another key.
		index.Add("NationalInstruments.Shell.Launcher.ILauncherPageFactory", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jr, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.js, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jt});
		// ju and jv appear only under this key.
		index.Add("NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ju, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jv});
		index.Add("NationalInstruments.Shell.IRecentProjectsManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jx});
		index.Add("NationalInstruments.Restricted.SourceModel.IProjectMutationManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.jz});
		index.Add("NationalInstruments.Shell.IOperatingSystemManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ka});
		index.Add("NationalInstruments.Shell.ProjectDocumentLanguageNameManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kf});
		index.Add("NationalInstruments.Shell.PresentationProviderController", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kg});
		index.Add("NationalInstruments.Shell.Launcher.ILauncherProjectStatusManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kk});
		index.Add("NationalInstruments.Shell.Launcher.View.LauncherSearchViewModel", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kn});
		// ko is the single entry here and under the next key as well.
		index.Add("NationalInstruments.Shell.Launcher.View.ILauncherViewModelCache", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ko});
		// Same single address as the key above.
		index.Add("NationalInstruments.Shell.Launcher.Model.ILauncherModelCache", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ko});
		index.Add("NationalInstruments.Shell.Launcher.View.ExamplesPage", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kp});
		index.Add("NationalInstruments.Shell.Launcher.Model.TemplatesPage", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kq});
		index.Add("NationalInstruments.Shell.Launcher.Model.LessonsPage", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kr});
		index.Add("NationalInstruments.Shell.Launcher.Model.LearningPage", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ks});
		index.Add("NationalInstruments.Shell.Launcher.Model.ProjectsPage", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kt});
		index.Add("NationalInstruments.Shell.Launcher.Model.RecentFilesPage", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ku});
		index.Add("NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kv});
		// kx is also one of the nine addresses under the IPushCommandContent key.
		index.Add("NationalInstruments.Restricted.SourceModel.Persistence.IUserSettingsSerializerConfiguration", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kx});
		index.Add("NationalInstruments.Design.ViewModelFactoryManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.kz});
		// lg and lh appear only under this key.
		index.Add("NationalInstruments.Design.IDataTypeConfigurator", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lg, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lh});
		// Five addresses, none shared with another key.
		index.Add("NationalInstruments.Shell.IProvideViewModels", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lk, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ll, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lm, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lo, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lp});
		index.Add("NationalInstruments.Design.IPlacementHelperTool", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ln});
		index.Add("NationalInstruments.CommonModel.CustomTypeSerializationManager", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lq});
		// Same seven addresses as the next key.
		index.Add("NationalInstruments.AutoLayout.IAutoLayouter", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lr, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ls, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lt, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lu, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lx});
		// Identical list to the key above.
		index.Add("NationalInstruments.AutoLayout.IAutoLayouterMetadata", new IntPtr[] {(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lr, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ls, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lt, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lu, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lv, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lw, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.lx});
		// The caller receives a fresh dictionary whose arrays are also new, so changing them
		// affects no later call.
		return index;
	}

	/// <summary>
	/// Returns the same constant string on every call. It does not depend on the metadata or the
	/// index above.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
