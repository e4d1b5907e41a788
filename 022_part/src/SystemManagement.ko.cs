/*
 * Describes a fixed set of composition parts, their exports and their import hooks as nested
 * string-keyed dictionaries, so a host can build part and export definitions from stored data.
 * GetCatalogIndex maps contract names to function pointers for the part factories in
 * PartDefinitions0. Each factory builds its part metadata and passes
 * CachingStub0.CreatePartDefinition a pointer to an exports method in ExportsDefinitions0 and, for
 * seven of the ten parts, an imports method. The definition objects themselves come from the three
 * public factory delegates on CachingStub0. Those delegates are shared static state and must be
 * assigned before any factory or export method runs.
 */
using System.Collections.Generic;
using Cache = System.ComponentModel.Composition.Primitives;
/// <summary>
/// Fixed-arity dictionary builders: a returns an empty dictionary and b through j take one through
/// nine key/value pairs. Each sizes the dictionary to exactly the number of pairs, so no resize
/// happens while filling it.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub {
    /// <summary>
    /// Capacity 0 allocates no buckets until the first Add; callers get a fresh, mutable instance
    /// on every call.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> a() => new Dictionary<string, object>(0);
    /// <summary>
    /// Dictionary.Add throws ArgumentNullException for a null key; a null value is accepted and
    /// stored as is.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> b(string key, object value) {
        Dictionary<string, object> ret = new Dictionary<string, object>(1);
        ret.Add(key, value);
        return ret;
    }
    /// <summary>
    /// Add throws ArgumentException if key and key1 are equal, so c("A", 1, "A", 2) fails instead
    /// of keeping the last value; callers here always pass distinct literal keys.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> c(string key, object value, string key1, object value1) {
        Dictionary<string, object> ret = new Dictionary<string, object>(2);
        ret.Add(key, value);
        ret.Add(key1, value1);
        return ret;
    }
    /// <summary>
    /// Used for part metadata with three entries (Metadata, PartType, IsDisposalRequired) and for
    /// every export's ContractName/Metadata/Accessors triple.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> d(string key, object value, string key1, object value1, string key2, object value2) {
        Dictionary<string, object> ret = new Dictionary<string, object>(3);
        ret.Add(key, value);
        ret.Add(key1, value1);
        ret.Add(key2, value2);
        return ret;
    }
    /// <summary>
    /// Used for four-entry export metadata, such as the namespace schema export with its name,
    /// version, type identity and creation policy.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> e(string key, object value, string key1, object value1, string key2, object value2, string key3, object value3) {
        Dictionary<string, object> ret = new Dictionary<string, object>(4);
        ret.Add(key, value);
        ret.Add(key1, value1);
        ret.Add(key2, value2);
        ret.Add(key3, value3);
        return ret;
    }
    /// <summary>
    /// Arities five through nine follow the same pattern; pairs are added in argument order, and a
    /// repeated key anywhere in the list throws ArgumentException.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> f(string key, object value, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4) {
        Dictionary<string, object> ret = new Dictionary<string, object>(5);
        ret.Add(key, value);
        ret.Add(key1, value1);
        ret.Add(key2, value2);
        ret.Add(key3, value3);
        ret.Add(key4, value4);
        return ret;
    }
    internal static System.Collections.Generic.Dictionary<string, object> g(string key, object value, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5) {
        Dictionary<string, object> ret = new Dictionary<string, object>(6);
        ret.Add(key, value);
        ret.Add(key1, value1);
        ret.Add(key2, value2);
        ret.Add(key3, value3);
        ret.Add(key4, value4);
        ret.Add(key5, value5);
        return ret;
    }
    internal static System.Collections.Generic.Dictionary<string, object> h(string key, object value, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6) {
        Dictionary<string, object> ret = new Dictionary<string, object>(7);
        ret.Add(key, value);
        ret.Add(key1, value1);
        ret.Add(key2, value2);
        ret.Add(key3, value3);
        ret.Add(key4, value4);
        ret.Add(key5, value5);
        ret.Add(key6, value6);
        return ret;
    }
    internal static System.Collections.Generic.Dictionary<string, object> i(string key, object value, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7) {
        Dictionary<string, object> ret = new Dictionary<string, object>(8);
        ret.Add(key, value);
        ret.Add(key1, value1);
        ret.Add(key2, value2);
        ret.Add(key3, value3);
        ret.Add(key4, value4);
        ret.Add(key5, value5);
        ret.Add(key6, value6);
        ret.Add(key7, value7);
        return ret;
    }
    internal static System.Collections.Generic.Dictionary<string, object> j(string key, object value, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8) {
        Dictionary<string, object> ret = new Dictionary<string, object>(9);
        ret.Add(key, value);
        ret.Add(key1, value1);
        ret.Add(key2, value2);
        ret.Add(key3, value3);
        ret.Add(key4, value4);
        ret.Add(key5, value5);
        ret.Add(key6, value6);
        ret.Add(key7, value7);
        ret.Add(key8, value8);
        return ret;
    }
}

/// <summary>
/// Holds the host-supplied factory delegates and the catalog's entry points: metadata describing
/// the source assembly, an index from contract names to part factories, and a fixed identifier.
/// </summary>
public static class CachingStub0 {
    /// <summary>
    /// Turns a part and an export metadata dictionary (ContractName, Metadata, Accessors) into an
    /// export definition; null until the host assigns it, and CreateExportDefinition throws
    /// NullReferenceException while it is null.
    /// </summary>
    public static System.Func<Cache::ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, Cache::ExportDefinition> ExportDefinitionFactory;

    /// <summary>
    /// Counterpart for imports; the same null rule applies to CreateImportDefinition.
    /// </summary>
    public static System.Func<Cache::ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, Cache::ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Builds a part definition from its metadata plus optional callbacks that produce the part's
    /// imports and exports; either callback may arrive as null.
    /// </summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>, System.Func<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>, Cache::ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Forwards without checks, so every export method in ExportsDefinitions0 depends on
    /// ExportDefinitionFactory being assigned first.
    /// </summary>
    internal static Cache::ExportDefinition CreateExportDefinition(Cache::ComposablePartDefinition context, System.Collections.Generic.IDictionary<string, object> metadata) => ExportDefinitionFactory(context, metadata);

    internal static Cache::ImportDefinition CreateImportDefinition(Cache::ComposablePartDefinition context, System.Collections.Generic.IDictionary<string, object> metadata) => ImportDefinitionFactory(context, metadata);

    /// <summary>
    /// A zero pointer becomes a null callback; a non-zero one is captured in a closure and cast
    /// back to a managed function pointer on each call. The cast is unchecked, so the address must
    /// come from a static method with exactly this signature. For example, part l passes default
    /// for imports and gets a null imports callback.
    /// </summary>
    internal static unsafe Cache::ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> metadata, nint importsDefinition, nint exportsDefinition) => PartDefinitionFactory(metadata, (importsDefinition == default) ? null : new System.Func<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>(part => ((delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)importsDefinition)(part)), (exportsDefinition == default) ? null : new System.Func<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>(part => ((delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)exportsDefinition)(part)));

    /// <summary>
    /// The outer dictionary has two entries: "Assembly", a nested dictionary with location,
    /// timestamp and full name, and a catalog-type key that maps to the CachedAssemblyCatalog type
    /// object.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata() => StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.Skyline.SystemManagement.DLL", "TimeStamp", 636931164301438513L, "FullName", "NationalInstruments.Skyline.SystemManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));

    /// <summary>
    /// Builds a new dictionary on each call, with ten contract keys. Each value is an array of
    /// addresses of parameterless part factories in PartDefinitions0, stored as nint.
    /// </summary>
    public static unsafe System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<nint>> GetCatalogIndex() {
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>> ret = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>>();
        // Taking &PartDefinitions0.k needs unsafe code; the address is cast first to a typed
        // function pointer and then to nint, and a consumer must cast it back to
        // delegate*<ComposablePartDefinition> before calling it.
        ret.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.k});
        ret.Add("NationalInstruments.Restricted.Skyline.SystemManagement.SystemsManagerProvider", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.l});
        ret.Add("NationalInstruments.CommonModel.IStringResourceProvider", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.m});
        ret.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.n});
        ret.Add("NationalInstruments.Skyline.SystemManagement.ISmsExecutionModule", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.o});
        ret.Add("NationalInstruments.Skyline.SystemManagement.INetworkConfigurationExecutionModule", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.p});
        // This contract lists two parts, q and r, so a lookup by this contract name finds both
        // factories.
        ret.Add("NationalInstruments.SystemManagement.IRemoteDiscoveryBackEnd", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.q, (nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.r});
        ret.Add("NationalInstruments.SystemManagement.IRemoteSystemsManager", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.s});
        // Part s appears under two keys because RemoteSystemsManagerExports yields one export for
        // each of these contracts.
        ret.Add("NationalInstruments.Skyline.SystemManagement.ISuppressRemoteSystemStateChange", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.s});
        ret.Add("NationalInstruments.Skyline.SystemManagement.IMinionManagerProvider", new nint[]{(nint)(delegate*<Cache::ComposablePartDefinition>)&PartDefinitions0.t});
        return ret;
    }

    /// <summary>
    /// Returns the constant "0" on every call.
    /// </summary>
    public static string GetCatalogIdentifier() => "0";
}

/// <summary>
/// One factory per part. Each builds metadata with a PartType number and, except m, a nested
/// Metadata dictionary holding the creation policy. Each passes an exports method and, where the
/// part has imports, an imports method. PartType always equals the Accessors value in that part's
/// exports.
/// </summary>
public static class PartDefinitions0 {
    /// <summary>
    /// Shared part with imports from ImportsDefinitions0.ae; its PartType matches the Accessors
    /// value in NamespaceSchemaExports.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition k() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554435), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)&ImportsDefinitions0.ae, (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.NamespaceSchemaExports);

    /// <summary>
    /// Passes default for the imports pointer, so the part gets a null imports callback. It also
    /// marks IsDisposalRequired as true in the part metadata.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition l() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554436, "IsDisposalRequired", true), default(nint), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.SystemsManagerProviderExports);

    /// <summary>
    /// The only part metadata here without a Metadata dictionary or creation policy; it has a
    /// single PartType entry and no imports.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition m() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554441), default(nint), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.StringResourceProviderExports);

    /// <summary>
    /// Shared and without imports, like l, but with no IsDisposalRequired entry.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition n() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554442), default(nint), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.ProcessServiceBuilderExports);

    /// <summary>
    /// Shared part with imports from ImportsDefinitions0.af and no disposal flag.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition o() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554449), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)&ImportsDefinitions0.af, (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.SmsExecutionModuleExports);

    public unsafe static Cache::ComposablePartDefinition p() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554452), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)&ImportsDefinitions0.ag, (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.NetworkConfigurationExecutionModuleExports);

    /// <summary>
    /// NonShared creation policy, unlike the other parts; q and r both export the same contract and
    /// carry distinct PartType values.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition q() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554455, "IsDisposalRequired", true), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)&ImportsDefinitions0.ah, (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.FirstRemoteDiscoveryBackEndExports);

    public unsafe static Cache::ComposablePartDefinition r() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554456, "IsDisposalRequired", true), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)&ImportsDefinitions0.ai, (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.SecondRemoteDiscoveryBackEndExports);

    /// <summary>
    /// Its exports method yields two exports, so this one part serves both contracts that
    /// GetCatalogIndex maps to s.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition s() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554457, "IsDisposalRequired", true), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)&ImportsDefinitions0.aj, (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.RemoteSystemsManagerExports);

    /// <summary>
    /// Shared, disposal flagged, with imports from ImportsDefinitions0.ak.
    /// </summary>
    public unsafe static Cache::ComposablePartDefinition t() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554458, "IsDisposalRequired", true), (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ImportDefinition>>)&ImportsDefinitions0.ak, (nint)(delegate*<Cache::ComposablePartDefinition, System.Collections.Generic.IEnumerable<Cache::ExportDefinition>>)&ExportsDefinitions0.MinionManagerProviderExports);
}

/// <summary>
/// Export callbacks passed by address from PartDefinitions0. Each returns a new array of
/// definitions built through CachingStub0.CreateExportDefinition for the given part. In each
/// export, ExportTypeIdentity equals ContractName and Accessors equals the owning part's PartType.
/// </summary>
internal static class ExportsDefinitions0 {
    /// <summary>
    /// Export metadata carries the schema's namespace name and version next to the type identity
    /// and the Shared policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> NamespaceSchemaExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/Skyline/SystemManagement", "SchemaVersion", "1.0.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554435))};

    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> SystemsManagerProviderExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Skyline.SystemManagement.SystemsManagerProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Skyline.SystemManagement.SystemsManagerProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554436))};

    /// <summary>
    /// The only export without a creation policy entry, matching part m, whose metadata has none
    /// either; ResourceDictionary names the resource set.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> StringResourceProviderExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "RemoteSystemCompilerErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33554441))};

    /// <summary>
    /// AssociatedNamespaces is a one-element string array, and IsRestrictedToInternalNamespaces is
    /// false.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> ProcessServiceBuilderExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554442))};

    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> SmsExecutionModuleExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Skyline.SystemManagement.ISmsExecutionModule", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Skyline.SystemManagement.ISmsExecutionModule", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554449))};

    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> NetworkConfigurationExecutionModuleExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Skyline.SystemManagement.INetworkConfigurationExecutionModule", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Skyline.SystemManagement.INetworkConfigurationExecutionModule", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554452))};

    /// <summary>
    /// First of two exports of the same contract; only the Accessors value (33554455 here, 33554456
    /// in the second) ties each to its own part.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> FirstRemoteDiscoveryBackEndExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IRemoteDiscoveryBackEnd", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IRemoteDiscoveryBackEnd", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554455))};

    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> SecondRemoteDiscoveryBackEndExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IRemoteDiscoveryBackEnd", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IRemoteDiscoveryBackEnd", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554456))};

    /// <summary>
    /// Returns two definitions for the same part, one per contract, both with Accessors 33554457,
    /// which matches part s.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> RemoteSystemsManagerExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IRemoteSystemsManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IRemoteSystemsManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554457)), CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Skyline.SystemManagement.ISuppressRemoteSystemStateChange", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Skyline.SystemManagement.ISuppressRemoteSystemStateChange", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554457))};

    /// <summary>
    /// Single Shared export whose Accessors value 33554458 matches part t's PartType.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<Cache::ExportDefinition> MinionManagerProviderExports(Cache::ComposablePartDefinition context) => new Cache::ExportDefinition[]{CachingStub0.CreateExportDefinition(context, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Skyline.SystemManagement.IMinionManagerProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Skyline.SystemManagement.IMinionManagerProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554458))};
}
