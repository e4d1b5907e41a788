/*
 * Describes a composition catalog that is built in advance, with three parts: metadata about one
 * assembly, an index from contract-name strings to addresses of static methods, and a fixed
 * identifier. StandardDictionaryGeneratorStub builds the small fixed-size dictionaries that make
 * up that metadata. CachingStub0 holds three public factory delegates that turn metadata into
 * export, import and part definitions, and its Create methods only forward to them. A host must
 * assign those fields before any Create call. CreatePartDefinition wraps raw function-pointer
 * addresses in delegates, so a part's imports and exports are produced only when the delegates are
 * invoked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Abstract with only static members, so it is used without instances. Methods a through j each
/// return a new dictionary whose capacity equals their pair count, from 0 to 9, with the pairs
/// added in argument order. Add throws ArgumentException on a repeated key and
/// ArgumentNullException on a null key, so every key passed must be distinct and non-null. Values
/// may be null.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Zero-pair case; each call returns a fresh empty instance, so callers can add to it without
    /// affecting other results.
    /// </summary>
    internal static Dictionary<string, object> a()
    {
        return new Dictionary<string, object>(0);
    }

    internal static Dictionary<string, object> b(string key1, object value1)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
        // Even a single pair must have a non-null key, or Add throws before anything is returned.
        dictionary.Add(key1, value1);
        return dictionary;
    }

    internal static Dictionary<string, object> c(string key1, object value1, string key2, object value2)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
        // If key2 equals key1, this second Add throws; for example c("x", 1, "x", 2) fails here
        // and returns no dictionary.
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }

    internal static Dictionary<string, object> d(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        // GetCatalogMetadata uses this three-pair form for the nested assembly entry.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }

    internal static Dictionary<string, object> e(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        // Presizing to the exact pair count means these Adds never trigger a resize.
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

    internal static Dictionary<string, object> j(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        // With capacity 9 and nine Adds the table is exactly filled; a tenth pair would need
        // another overload, since none here takes more.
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
/// Declared unsafe because taking a method's address and casting to delegate* function-pointer
/// types both require an unsafe context.
/// </summary>
public static unsafe class CachingStub0
{
    /// <summary>
    /// Null until a host assigns it; CreateExportDefinition invokes it directly, so calling that
    /// method first throws NullReferenceException.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

    /// <summary>
    /// Same precondition as the export factory: CreateImportDefinition calls it without a null
    /// check.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Receives the metadata plus two optional callbacks that yield a part's imports and exports.
    /// CreatePartDefinition passes null for either callback whose address is zero, so the assigned
    /// factory must accept nulls.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
    {
        return ExportDefinitionFactory(partDefinition, metadata);
    }

    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
    {
        return ImportDefinitionFactory(partDefinition, metadata);
    }

    internal static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
    {
        // Each non-zero address is cast back to a managed function pointer that takes a part and
        // returns an enumerable. The lambda captures the IntPtr and repeats the cast on every
        // call. The runtime does not check the signature, so each address must come from a static
        // method of exactly that shape. For example, importsFactory = IntPtr.Zero with a non-zero
        // exportsFactory gives the factory null for imports and a working delegate for exports.
        return PartDefinitionFactory(
            metadata,
            (importsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(nint)importsFactory)(part)) : null,
            (exportsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(nint)exportsFactory)(part)) : null);
    }

    public static IDictionary<string, object> GetCatalogMetadata()
    {
        // Builds a two-entry dictionary on each call. The "Assembly" key maps to a three-entry
        // dictionary from d holding a location string, a timestamp boxed as long, and a full
        // assembly name. The catalog-type key maps to a Type object, not a string.
        return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.NativeTarget.DLL", "TimeStamp", 636728966452364941L, "FullName", "NationalInstruments.NativeTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    public static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        // Created fresh on each call, so callers may change the result. Keys are contract-name
        // strings, and values are arrays of method addresses stored as IntPtr.
        Dictionary<string, IEnumerable<IntPtr>> index = new Dictionary<string, IEnumerable<IntPtr>>();
        // One address can be listed under several keys; PartDefinitions0.k appears under this key
        // and under the next one.
        index.Add("NationalInstruments.DataManagement.IO.IDataIOProvider", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k
        });
        index.Add("NationalInstruments.DataManagement.IO.NativeDataIOProvider", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k
        });
        // Four addresses under one contract; each array keeps the order written here.
        index.Add("NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.t,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.v,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w
        });
        // Shares its single address with the first slot of the previous key's array.
        index.Add("NationalInstruments.Restricted.NativeTarget.ActiveXRefnumNativeExecutionJsonSerializerHelper", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l
        });
        // The same three-way pattern as the serializer-helper key above: one shared contract
        // listing several addresses, each of which also has its own more specific key.
        index.Add("NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.u,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.x
        });
        index.Add("NationalInstruments.Restricted.NativeTarget.ActiveXRefnumNativeDataTypeToValriTorExecutionHelper", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m
        });
        // Two addresses for one contract, neither listed under any other key.
        index.Add("NationalInstruments.Core.IEventSourceProvider", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o
        });
        index.Add("NationalInstruments.NativeTarget.ActiveXLibraryManager", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p
        });
        index.Add("NationalInstruments.Design.IExplainErrorInformationProvider", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q
        });
        index.Add("NationalInstruments.ExecutionFramework.IDebugTarget", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r
        });
        // The largest list, with sixteen addresses under a single contract name.
        index.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.s,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.y,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.z,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ad,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ae,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.af,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ag,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ah,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aj,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ak,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.al,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.am,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.an,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ao,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ar,
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.at
        });
        index.Add("NationalInstruments.NativeTarget.DotNetRefnumNativeExecutionJsonSerializerHelper", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.t
        });
        index.Add("NationalInstruments.NativeTarget.DotNetRefnumNativeDataTypeToValriTorExecutionHelper", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.u
        });
        index.Add("NationalInstruments.Compiler.IExternalCodeTarget", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aa
        });
        index.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ab
        });
        // Only a string key; nothing here links it to the ExportDefinitionFactory field. It lists
        // the same single address as the next key.
        index.Add("ExportDefinitionFactory", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac
        });
        index.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac
        });
        index.Add("NationalInstruments.NativeTarget.Compiler.IExecutableDataBuilder", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ai
        });
        index.Add("NationalInstruments.Compiler.ITargetCompilerServices", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ap
        });
        index.Add("NationalInstruments.CommonModel.IStringResourceProvider", new IntPtr[]
        {
            (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aq
        });
        // Twenty distinct keys are added above, so no Add call throws on a duplicate.
        return index;
    }

    public static string GetCatalogIdentifier()
    {
        // A constant that is the same on every call, unlike the other two methods, which build new
        // dictionaries each time.
        return "0";
    }

}
