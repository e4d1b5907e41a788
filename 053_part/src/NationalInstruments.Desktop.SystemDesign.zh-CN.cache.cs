/*
 * Builds cached composition catalog data for one assembly, in the form used by the composition
 * caching types. It supplies three things: metadata describing the assembly, an index from
 * contract names to function pointers that produce part definitions, and a constant identifier.
 * Small fixed-arity helpers build the presized string-keyed dictionaries that make up the
 * metadata. The export, import and part factories are public static delegates that must be
 * assigned before any Create method runs. The Create methods only forward to those delegates, and
 * CreatePartDefinition first turns raw function pointers into delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Each method returns a new Dictionary whose capacity equals the number of pairs it takes, from
/// zero for a up to nine for j, so adding the pairs never forces a resize. Pairs are added in
/// argument order; a repeated key makes Add throw ArgumentException, a null key throws
/// ArgumentNullException, and null values are accepted.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
	/// <summary>
	/// Capacity zero, so the first Add a caller makes on the result grows it.
	/// </summary>
	internal static Dictionary<string, object> a()
	{
		return new Dictionary<string, object>(0);
	}

	internal static Dictionary<string, object> b(string key1, object value1)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
		dictionary.Add(key1, value1);
		return dictionary;
	}

	internal static Dictionary<string, object> c(string key1, object value1, string key2, object value2)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		return dictionary;
	}

	internal static Dictionary<string, object> d(string key1, object value1, string key2, object value2, string key3, object value3)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		return dictionary;
	}

	internal static Dictionary<string, object> e(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		return dictionary;
	}

	internal static Dictionary<string, object> f(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		dictionary.Add(key5, value5);
		return dictionary;
	}

	internal static Dictionary<string, object> g(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(6);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		dictionary.Add(key5, value5);
		dictionary.Add(key6, value6);
		return dictionary;
	}

	internal static Dictionary<string, object> h(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(7);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		dictionary.Add(key5, value5);
		dictionary.Add(key6, value6);
		dictionary.Add(key7, value7);
		return dictionary;
	}

	internal static Dictionary<string, object> i(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(8);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		dictionary.Add(key5, value5);
		dictionary.Add(key6, value6);
		dictionary.Add(key7, value7);
		dictionary.Add(key8, value8);
		return dictionary;
	}

	/// <summary>
	/// Nine pairs is the largest arity offered; a caller needing more pairs must build the
	/// dictionary another way.
	/// </summary>
	internal static Dictionary<string, object> j(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(9);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		dictionary.Add(key5, value5);
		dictionary.Add(key6, value6);
		dictionary.Add(key7, value7);
		dictionary.Add(key8, value8);
		dictionary.Add(key9, value9);
		return dictionary;
	}
}

/// <summary>
/// Static entry points that route catalog construction through externally supplied factory
/// delegates, plus the metadata, index and identifier for this catalog.
/// </summary>
public static class CachingStub0
{
	/// <summary>
	/// Must be assigned before CreateExportDefinition is called, since invoking a null delegate
	/// throws NullReferenceException. The field is public and unsynchronized, so the last
	/// assignment applies to every caller.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

	/// <summary>
	/// Same precondition as the export factory: CreateImportDefinition throws
	/// NullReferenceException while this is null.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

	/// <summary>
	/// Receives the part metadata plus optional callbacks that produce a part's imports and exports
	/// when given the part itself; CreatePartDefinition passes null for either callback when its
	/// pointer is zero.
	/// </summary>
	public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

	internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ExportDefinitionFactory(part, metadata);
	}

	internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
	{
		return ImportDefinitionFactory(part, metadata);
	}

	internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
	{
		// A zero pointer becomes a null callback; a non-zero one is wrapped in a lambda that
		// reinterprets it as a managed function pointer taking the part and returning its imports
		// or exports. The pointer is only invoked when the delegate runs, and nothing checks that
		// it addresses a static method with exactly that signature. Example: a zero importsFactory
		// with a non-zero exportsFactory calls PartDefinitionFactory(metadata, null, wrapper).
		return PartDefinitionFactory(metadata, (importsFactory != IntPtr.Zero) ? ((Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>)((ComposablePartDefinition part) => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(nint)importsFactory)(part))) : null, (exportsFactory != IntPtr.Zero) ? ((Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>)((ComposablePartDefinition part) => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(nint)exportsFactory)(part))) : null);
	}

	public static IDictionary<string, object> GetCatalogMetadata()
	{
		// Returns two entries: "Assembly", mapping to a three-entry dictionary of location, time
		// stamp and full name, and the catalog type key, mapping to typeof(CachedAssemblyCatalog).
		// New dictionaries are built on every call, so a caller can modify the result without
		// affecting later calls.
		return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.Desktop.SystemDesign.DLL", "TimeStamp", 636728970485503422L, "FullName", "NationalInstruments.Desktop.SystemDesign, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
	}

	public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// Each key is a contract name, and each value is an array of addresses of parameterless
		// static methods returning ComposablePartDefinition. An nint[] serves as
		// IEnumerable<IntPtr> because nint and IntPtr are the same type. In all there are nine
		// keys and thirty entries.
		Dictionary<string, IEnumerable<IntPtr>> dictionary = new Dictionary<string, IEnumerable<IntPtr>>();
		nint[] processServiceBuilders = new nint[10]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.s,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.u,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.v,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.x,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.z,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aa
		};
		// Add throws on a repeated key, so each contract name must appear once with all of its
		// parts gathered in one array.
		dictionary.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", processServiceBuilders);
		// The same pointer is listed here and again under the XML parser contract below, so that
		// part is found by a lookup under either name. Removing it from one array hides it from
		// lookups by that name only.
		nint[] exportDefinitionFactories = new nint[1]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l
		};
		dictionary.Add("ExportDefinitionFactory", exportDefinitionFactories);
		nint[] xmlParserFactoryMethods = new nint[1]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l
		};
		dictionary.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", xmlParserFactoryMethods);
		// Order within each array is the order in which consumers enumerate the parts for that
		// contract.
		nint[] catalogItemExports = new nint[3]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ai,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aj
		};
		dictionary.Add("NationalInstruments.SourceModel.ICatalogItemExport", catalogItemExports);
		nint[] envoyServiceFactories = new nint[2]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.t
		};
		dictionary.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", envoyServiceFactories);
		nint[] namespaceSchemas = new nint[4]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ad,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ak
		};
		dictionary.Add("NationalInstruments.DynamicProperties.INamespaceSchema", namespaceSchemas);
		nint[] catalogItemDisplayInfos = new nint[2]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.y,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.am
		};
		dictionary.Add("NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", catalogItemDisplayInfos);
		// The largest group after the first: six part pointers share this contract name.
		nint[] kinds = new nint[6]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ab,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ae,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.af,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ag,
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ah
		};
		dictionary.Add("NationalInstruments.SourceModel.Kind", kinds);
		nint[] pushCommandContents = new nint[1]
		{
			(nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.al
		};
		dictionary.Add("NationalInstruments.Shell.IPushCommandContent", pushCommandContents);
		// A fresh dictionary and fresh arrays are returned per call, so changes a caller makes are
		// not seen by other callers.
		return dictionary;
	}

	public static string GetCatalogIdentifier()
	{
		// A constant, independent of the metadata and index above; every call returns "0".
		return "0";
	}
}
