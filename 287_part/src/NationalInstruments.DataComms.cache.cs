/*
 * Supplies precomputed composition data for one assembly to a System.ComponentModel.Composition
 * cache: catalog metadata, an index from contract-name strings to part-definition functions held
 * as raw function pointers, and a catalog identifier. The three public factory delegates must be
 * assigned by the host before any Create method runs, and each Create method only forwards to its
 * delegate. CreatePartDefinition turns two optional raw pointers into managed delegates, passing
 * null where a pointer is zero, so the host's factory receives ordinary Funcs. GetCatalogMetadata
 * and GetCatalogIndex build new collections on each call and share no state with the factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
/// <summary>
/// Being static, its only state is the three delegate fields, which every caller in the process
/// shares; reassigning one changes the result of every later Create call that uses it.
/// </summary>
public static class CachingStub0
{
	/// <summary>
	/// Receives the owning part and a metadata dictionary, both passed through unchanged by
	/// CreateExportDefinition; it stays null until assigned, and invoking it while null throws
	/// NullReferenceException.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
	/// <summary>
	/// Same contract as ExportDefinitionFactory but producing an import definition;
	/// CreateImportDefinition depends on it being set first.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
	/// <summary>
	/// Takes the part's metadata plus two optional functions that yield the part's imports and
	/// exports on demand; either function is null when CreatePartDefinition was given a zero
	/// pointer, so implementations must accept null there.
	/// </summary>
	public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;
	/// <summary>
	/// No checks or caching here: the result, including a null, is exactly what
	/// ExportDefinitionFactory returns for these arguments.
	/// </summary>
	internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ExportDefinitionFactory(part, metadata);
	}
	/// <summary>
	/// Mirrors CreateExportDefinition; a missing ImportDefinitionFactory surfaces as
	/// NullReferenceException at this call.
	/// </summary>
	internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ImportDefinitionFactory(part, metadata);
	}
	/// <summary>
	/// For example, importsFactory = IntPtr.Zero with a nonzero exportsFactory gives
	/// PartDefinitionFactory(metadata, null, a Func wrapping exportsFactory), so the part has no
	/// import function but can still list its exports.
	/// </summary>
	internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
	{
		// Each lambda captures the IntPtr and only casts and calls it when the Func is invoked, so
		// a bad pointer fails at that later call rather than here; the cast assumes a static
		// method taking one ComposablePartDefinition and returning the matching enumerable, and
		// the runtime does not check that signature.
		return PartDefinitionFactory(metadata, (importsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)importsFactory)(part)) : null, (exportsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exportsFactory)(part)) : null);
	}
	/// <summary>
	/// Builds the catalog-level metadata from constants rather than by inspecting the loaded
	/// assembly, so the values stay the same even if the assembly on disk differs.
	/// </summary>
	public unsafe static IDictionary<string, object> GetCatalogMetadata()
	{
		// The arguments alternate string keys and values: the outer call pairs "Assembly" with a
		// nested result made from the location, time stamp and full-name pairs, then pairs the
		// catalog-type key with typeof(CachedAssemblyCatalog).
		return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.DataComms.dll", "TimeStamp", 636882823054403140L, "FullName", "NationalInstruments.DataComms, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
	}
	/// <summary>
	/// Maps each contract-name string to the functions whose parts are filed under it, letting a
	/// caller reach the part definitions for one contract by key without touching the others.
	/// </summary>
	public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// A fresh dictionary per call, so a caller that edits its result does not affect later
		// calls.
		Dictionary<string, IEnumerable<IntPtr>> dictionary = new Dictionary<string, IEnumerable<IntPtr>>();
		// Each value is an array of addresses of parameterless static methods typed
		// delegate*<ComposablePartDefinition> and cast to IntPtr; a caller must cast back to that
		// same function-pointer type before invoking, since the IntPtr carries no signature.
		dictionary.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k)
		});
		// A contract may list several part functions; the array order is the order a caller
		// enumerates them.
		dictionary.Add("NationalInstruments.Core.IAssemblyResources", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m)
		});
		dictionary.Add("NationalInstruments.SourceModel.Kind", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p)
		});
		// This contract has the longest list; the entries are addresses only, so no part
		// definition is built until a caller invokes one.
		dictionary.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.be),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bf),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bh),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bk),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bl),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bn),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bo),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bp),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.br),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bs),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bt),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bu),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bv),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bx),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ca),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cb),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.db),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dc),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dd),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.de),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dg),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.di),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dj),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dk),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dl),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dm),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dn),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.du)
		});
		// Single-element arrays still use IntPtr[], keeping every value the same shape for callers
		// that iterate the IEnumerable<IntPtr>.
		dictionary.Add("NationalInstruments.SourceModel.SymbolsExport", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cc)
		});
		dictionary.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cd)
		});
		dictionary.Add("NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistrant", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ce)
		});
		dictionary.Add("NationalInstruments.SourceModel.ICatalogItemExport", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cf),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cg)
		});
		// Entries are grouped by contract, not by method name order, which is why ef sits beside
		// ch here.
		dictionary.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ch),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ef)
		});
		dictionary.Add("NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ci),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cj)
		});
		// As with INamespaceSchema, the grouping follows the contract, so dq and dr join ck under
		// this key.
		dictionary.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ck),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dr)
		});
		dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IGlobalConverterFactory", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cl)
		});
		// Adding a second entry under an existing key would make Dictionary.Add throw
		// ArgumentException, so each contract string must appear in exactly one Add call.
		dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cm),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cp),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cq),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cr),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cy),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cz),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.da)
		});
		// Keys are compared with the default ordinal string comparer, so a lookup must match the
		// contract name exactly, including case.
		dictionary.Add("NationalInstruments.Conversion.Classic.IRefnumConverter", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cn),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.co),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ct),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu)
		});
		dictionary.Add("NationalInstruments.Shell.IProvideViewModels", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dp),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dv)
		});
		dictionary.Add("NationalInstruments.PanelCommon.SourceModel.IControlFactory", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ds)
		});
		dictionary.Add("NationalInstruments.Shell.IPushCommandContent", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dt)
		});
		dictionary.Add("NationalInstruments.SourceModel.IPaletteLoader", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dw),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dx),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dy)
		});
		dictionary.Add("NationalInstruments.MocCommon.SourceModel.ILiteralFactory", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dz)
		});
		dictionary.Add("NationalInstruments.SourceModel.ITypeServiceProvider", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ea)
		});
		dictionary.Add("NationalInstruments.VI.SourceModel.IRcxProvider", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eb),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ec),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ed),
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ee)
		});
		// The key is used exactly as spelled; a lookup with any other spelling finds no entry.
		dictionary.Add("NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eg)
		});
		dictionary.Add("NationalInstruments.CommonModel.IStringResourceProvider", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eh)
		});
		// Last entry; any new contract must be added before the return and under a key not already
		// present.
		dictionary.Add("NationalInstruments.DataComms.Compiler.IPluginManager", new IntPtr[]
		{
			(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ei)
		});
		// Returned as the IDictionary interface, so callers get lookup by contract string and
		// enumeration of every key.
		return dictionary;
	}
	/// <summary>
	/// Returns a constant string on each call, independent of the factories and of the other two
	/// methods.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
