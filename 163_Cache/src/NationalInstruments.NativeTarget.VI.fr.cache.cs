/*
 * Describes one cached composition catalog: its assembly metadata, an index from contract names to
 * function pointer addresses, and a fixed identifier. StandardDictionaryGeneratorStub builds
 * pre-sized string-keyed dictionaries, and GetCatalogMetadata nests two of them. CachingStub0's
 * three public static factory delegates start out null and must be assigned before its internal
 * Create methods are called, because those methods only forward to them. CreatePartDefinition
 * turns raw addresses into Func callbacks before forwarding. Each Get method builds a new
 * collection on every call, so callers can change what they receive without affecting later calls.
 */
using System;

/// <summary>
/// Fixed-arity overloads for zero to nine key/value pairs. Each dictionary's capacity equals its
/// pair count, so filling it never forces a resize. Pairs are added in argument order with Add,
/// which throws ArgumentNullException for a null key and ArgumentException for a repeated key.
/// Values may be null.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Capacity 0 still gives a usable dictionary; it grows on the first later Add.
    /// </summary>
    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary()
    {
        return new System.Collections.Generic.Dictionary<string, object>(0); 
    }

    /// <summary>
    /// One pair: CreateDictionary("k", null) gives Count 1 with a null value, which is allowed.
    /// </summary>
    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key, object value)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(1); 
        dict.Add(key, value);
        return dict;
    }

    /// <summary>
    /// Keys are compared with the default ordinal string comparer, so "A" and "a" are distinct, but
    /// passing "A" twice throws on the second Add.
    /// </summary>
    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(2); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        return dict;
    }

    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1, string key2, object value2)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(3); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        dict.Add(key2, value2);
        return dict;
    }

    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(4); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        dict.Add(key2, value2);
        dict.Add(key3, value3);
        return dict;
    }

    /// <summary>
    /// Same pattern at five pairs. If an Add throws, the partly filled dictionary is discarded,
    /// because it is only returned after every Add succeeds.
    /// </summary>
    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(5); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        dict.Add(key2, value2);
        dict.Add(key3, value3);
        dict.Add(key4, value4);
        return dict;
    }

    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(6); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        dict.Add(key2, value2);
        dict.Add(key3, value3);
        dict.Add(key4, value4);
        dict.Add(key5, value5);
        return dict;
    }

    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(7); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        dict.Add(key2, value2);
        dict.Add(key3, value3);
        dict.Add(key4, value4);
        dict.Add(key5, value5);
        dict.Add(key6, value6);
        return dict;
    }

    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(8); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        dict.Add(key2, value2);
        dict.Add(key3, value3);
        dict.Add(key4, value4);
        dict.Add(key5, value5);
        dict.Add(key6, value6);
        dict.Add(key7, value7);
        return dict;
    }

    /// <summary>
    /// Nine pairs is the largest overload here. A caller with ten pairs has no matching overload in
    /// this class and must nest dictionaries or add entries itself.
    /// </summary>
    static internal System.Collections.Generic.Dictionary<string, object> CreateDictionary(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>(9); 
        dict.Add(key0, value0);
        dict.Add(key1, value1);
        dict.Add(key2, value2);
        dict.Add(key3, value3);
        dict.Add(key4, value4);
        dict.Add(key5, value5);
        dict.Add(key6, value6);
        dict.Add(key7, value7);
        dict.Add(key8, value8);
        return dict;
    }

    /// <summary>
    /// The class is abstract, so this public constructor can run only as part of constructing a
    /// derived type.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}

/// <summary>
/// Entry points for a cache consumer. The host assigns the factory fields, and the static Get
/// methods supply catalog metadata, an index and an identifier.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Forwards both arguments unchanged. If ExportDefinitionFactory is still null, invoking it
    /// throws NullReferenceException.
    /// </summary>
    internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> registration)
    {
        return ExportDefinitionFactory(part, registration);
    }

    /// <summary>
    /// Same forwarding as CreateExportDefinition, but through ImportDefinitionFactory, with the
    /// same null-field behaviour.
    /// </summary>
    internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> registration)
    {
        return ImportDefinitionFactory(part, registration);
    }

    /// <summary>
    /// Each non-zero address is cast to a managed function pointer taking a
    /// ComposablePartDefinition and returning a sequence of import or export definitions, then
    /// wrapped in a lambda that captures the address. The call through the pointer happens only
    /// when the factory invokes that Func, not during CreatePartDefinition. IntPtr.Zero maps to a
    /// null Func, so PartDefinitionFactory must handle null callbacks. An address whose target has
    /// a different signature makes the later call undefined behaviour, and nothing here checks the
    /// signature.
    /// </summary>
    internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> registration, IntPtr getImportsDefinitions, IntPtr getExportsDefinitions)
    {
        return PartDefinitionFactory(registration, getImportsDefinitions != IntPtr.Zero ? new Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)getImportsDefinitions)(part)) : null, getExportsDefinitions != IntPtr.Zero ? new Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)getExportsDefinitions)(part)) : null);
    }

    /// <summary>
    /// Public, static and writable, so it holds null until assigned. Any assignment replaces the
    /// factory for every later caller in the process.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Receives the same part and registration dictionary that CreateImportDefinition was given.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Arguments in order: the registration dictionary, then the optional imports callback, then
    /// the optional exports callback. Either callback may be null, as CreatePartDefinition shows.
    /// </summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Returns a two-key dictionary. "Assembly" maps to an inner three-key dictionary (Location,
    /// TimeStamp, FullName). The second key maps to a Type object, not a string, so readers must
    /// cast the value as a Type.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {
        // The explicit long cast boxes TimeStamp as Int64. A reader that unboxes it with (long)
        // succeeds, while unboxing it as int or ulong throws InvalidCastException. The inner
        // dictionary is built before the outer call, as its argument.
        return StandardDictionaryGeneratorStub.CreateDictionary("Assembly", StandardDictionaryGeneratorStub.CreateDictionary("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\8.1\objects\meas_satellite\win32U\allproc\mscs-14.0\release\NationalInstruments.NativeTarget.VI.DLL", "TimeStamp", (long)637232026729520044, "FullName", @"NationalInstruments.NativeTarget.VI, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    /// <summary>
    /// Keys are contract name strings, and each value is an IntPtr array of addresses taken with
    /// &amp; and typed as parameterless functions returning ComposablePartDefinition. That
    /// signature differs from the callbacks CreatePartDefinition accepts, so these entries are not
    /// valid arguments for it. Taking a method's address with &amp; requires the unsafe modifier.
    /// </summary>
    public static unsafe System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<IntPtr>> GetCatalogIndex()
    {
        // The dictionary is created without a capacity and grows as the keys below are added. Each
        // key is added once, and adding any key a second time would throw ArgumentException when
        // this method runs.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<IntPtr>> dict = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<IntPtr>>();
        // Array order is kept as written, so a lookup on this key yields these five addresses in
        // this order.
        dict.Add(@"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.k, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.o, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.q, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.r, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.s });
        dict.Add(@"NationalInstruments.SourceModel.IProcessServiceBuilder", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.l });
        dict.Add(@"NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.m });
        dict.Add(@"NationalInstruments.NativeTarget.SourceModel.UdrNativeDataTypeToValriTorExecutionHelper", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.n });
        // A part may appear under several contracts: GetPart13 is listed here and under
        // UdrNativeDataTypeToValriTorExecutionHelper, so a host merging these lists can see the same
        // getter twice.
        dict.Add(@"NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.n, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ap, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ar });
        // aj also appears as the only entry under the PythonSessionReferenceTypeServiceProvider
        // key below. A reverse map from address to contract therefore gives two keys for that
        // address.
        dict.Add(@"NationalInstruments.SourceModel.ITypeServiceProvider", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.p, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.y, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.aa, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.aj });
        // The longest list: a lookup on this key returns eleven addresses, in the order given.
        dict.Add(@"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.t, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.u, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.w, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ab, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ac, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ad, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ag, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ai, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ak, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.al, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.am });
        dict.Add(@"NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.v });
        dict.Add(@"NationalInstruments.SourceModel.ITypeKeywordProvider", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.x });
        dict.Add(@"NationalInstruments.CommonModel.ICustomTypeSerializer", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.z });
        dict.Add(@"NationalInstruments.PanelCommon.SourceModel.IControlFactory", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ae });
        dict.Add(@"NationalInstruments.MocCommon.SourceModel.ILiteralFactory", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.af });
        dict.Add(@"NationalInstruments.SourceModel.IElementTypeServiceProvider", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ah });
        // A one-element array; the address is shared with the ITypeServiceProvider entry above.
        dict.Add(@"NationalInstruments.NativeTarget.VI.SourceModel.PythonSessionReferenceTypeServiceProvider", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.aj });
        dict.Add(@"NationalInstruments.Core.IAssemblyResources", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.an });
        // Two addresses, in the order given.
        dict.Add(@"NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ao, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.aq });
        // Two addresses; they are not the same addresses as in the preceding list.
        dict.Add(@"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.at, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.av });
        dict.Add(@"NationalInstruments.CommonModel.IStringResourceProvider", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.au });
        dict.Add(@"NationalInstruments.ContextualHelp.IHelpBroker", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.aw });
        dict.Add(@"NationalInstruments.Shell.IApplicationWarmUp", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ax });
        dict.Add(@"NationalInstruments.SourceModel.IPaletteLoader", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ay });
        dict.Add(@"NationalInstruments.Shell.IPushCommandContent", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.az });
        // Last of the twenty-three keys; the filled dictionary is returned directly, with no
        // read-only wrapper.
        dict.Add(@"NationalInstruments.Shell.IProvideViewModels", new IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.ba, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&__Cache__.PartDefinitions.bb });
        return dict;
    }

    /// <summary>
    /// Returns the same constant string on every call, so it cannot tell apart two catalogs built
    /// from separate calls.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return @"0";
    }
}
