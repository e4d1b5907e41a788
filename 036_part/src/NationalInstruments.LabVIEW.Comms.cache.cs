/// <summary>
/// Builds a precomputed description of composition parts for System.ComponentModel.Composition out
/// of literal dictionaries, so parts can be described without inspecting their types.
/// GetCatalogIndex maps each contract name to function pointers of PartDefinitions0 methods. Each
/// of those methods calls CachingStub0.CreatePartDefinition with part metadata and with pointers to
/// the matching ImportsDefinitions0 and ExportsDefinitions0 methods, and those methods build their
/// definitions through CachingStub0's factory delegates. Every metadata dictionary comes from the
/// fixed-arity helpers of StandardDictionaryGeneratorStub. The three factory fields must be
/// assigned before any definition is built, and no shown method caches its result, so each call
/// builds new dictionaries and arrays.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Returns a new empty dictionary with capacity 0 on every call, so callers can fill their own
    /// copy without affecting anyone else's.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create0()
    {
        return new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(0);
    }

    /// <summary>
    /// Builds a one-entry dictionary with its capacity set to exactly one. Dictionary.Add throws
    /// ArgumentNullException for a null key, while a null value is stored as given.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create1(System.String key1, System.Object value1)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(1);
        dictionary.Add(key1, value1);
        return dictionary;
    }

    /// <summary>
    /// Adds the pairs in argument order into a dictionary sized for two, using the default ordinal
    /// string comparer. If key2 equals key1, the second Add throws ArgumentException and the partly
    /// filled dictionary is discarded, so the keys of one call must be distinct.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create2(System.String key1, System.Object value1, System.String key2, System.Object value2)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(2);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }

    /// <summary>
    /// A value may itself be a dictionary from another helper call. GetCatalogMetadata and the
    /// import and export builders nest these calls to form trees, for example an "Assembly" entry
    /// that holds a three-entry dictionary.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create3(System.String key1, System.Object value1, System.String key2, System.Object value2, System.String key3, System.Object value3)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }

    /// <summary>
    /// Used by NamespaceSchemaExports and the two process-builder export methods for their
    /// four-entry inner metadata. As in every helper, the capacity matches the pair count, so the
    /// dictionary does not grow while it is filled.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create4(System.String key1, System.Object value1, System.String key2, System.Object value2, System.String key3, System.Object value3, System.String key4, System.Object value4)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }

    /// <summary>
    /// Same pattern with five pairs. A duplicate key anywhere in the list throws at the Add that
    /// repeats it, after the earlier pairs were already added.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create5(System.String key1, System.Object value1, System.String key2, System.Object value2, System.String key3, System.Object value3, System.String key4, System.Object value4, System.String key5, System.Object value5)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }

    /// <summary>
    /// Six pairs, added in order. Keys are compared case-sensitively, so "Metadata" and "metadata"
    /// would count as two distinct entries.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create6(System.String key1, System.Object value1, System.String key2, System.Object value2, System.String key3, System.Object value3, System.String key4, System.Object value4, System.String key5, System.Object value5, System.String key6, System.Object value6)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(6);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }

    /// <summary>
    /// Seven pairs into a dictionary of capacity seven, with the same duplicate and null-key rules
    /// as the smaller helpers.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create7(System.String key1, System.Object value1, System.String key2, System.Object value2, System.String key3, System.Object value3, System.String key4, System.Object value4, System.String key5, System.Object value5, System.String key6, System.Object value6, System.String key7, System.Object value7)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(7);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        return dictionary;
    }

    /// <summary>
    /// Eight pairs. Values are typed object, so value types such as Int32 or Int64 are boxed when
    /// they are stored.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create8(System.String key1, System.Object value1, System.String key2, System.Object value2, System.String key3, System.Object value3, System.String key4, System.Object value4, System.String key5, System.Object value5, System.String key6, System.Object value6, System.String key7, System.Object value7, System.String key8, System.Object value8)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(8);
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
    /// Nine pairs, the largest arity offered. A tree needing more keys at one level would need
    /// another helper of this shape, or a nested dictionary.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<global::System.String, global::System.Object> Create9(System.String key1, System.Object value1, System.String key2, System.Object value2, System.String key3, System.Object value3, System.String key4, System.Object value4, System.String key5, System.Object value5, System.String key6, System.Object value6, System.String key7, System.Object value7, System.String key8, System.Object value8, System.String key9, System.Object value9)
    {
        System.Collections.Generic.Dictionary<global::System.String, global::System.Object> dictionary = new System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(9);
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

    /// <summary>
    /// Public parameterless constructor. Every other member is static, so an instance carries no
    /// state.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}

/// <summary>
/// Routes every definition request to three replaceable factory delegates. This class also exposes
/// the catalog's metadata, its contract index and its identifier.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Takes the owning part and one export's metadata dictionary and returns the export
    /// definition. It holds null until assigned, so CreateExportDefinition throws
    /// NullReferenceException if it runs before assignment.
    /// </summary>
    public static global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IDictionary<global::System.String, global::System.Object>, global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;

    /// <summary>
    /// Takes the owning part and one import's metadata dictionary and returns the import
    /// definition. It must be assigned before any imports callback runs, for the same reason as the
    /// export factory.
    /// </summary>
    public static global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IDictionary<global::System.String, global::System.Object>, global::System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Takes a part's metadata plus two callbacks that produce that part's imports and exports.
    /// Either callback may arrive as null, which CreatePartDefinition passes when it receives a
    /// zero pointer.
    /// </summary>
    public static global::System.Func<global::System.Collections.Generic.IDictionary<global::System.String, global::System.Object>, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>, global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Pure forwarder to ExportDefinitionFactory, called from every method of ExportsDefinitions0
    /// with a three-key dictionary: ContractName, Metadata and Accessors.
    /// </summary>
    internal static global::System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, global::System.Collections.Generic.IDictionary<global::System.String, global::System.Object> metadata)
    {
        return ExportDefinitionFactory.Invoke(part, metadata);
    }

    /// <summary>
    /// Pure forwarder to ImportDefinitionFactory, called from every method of ImportsDefinitions0
    /// with ContractName, RequiredTypeIdentity and Accessors keys.
    /// </summary>
    internal static global::System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, global::System.Collections.Generic.IDictionary<global::System.String, global::System.Object> metadata)
    {
        return ImportDefinitionFactory.Invoke(part, metadata);
    }

    /// <summary>
    /// Receives the import and export builders as raw function pointers stored in IntPtr. A zero
    /// pointer becomes a null callback; any other pointer is cast back to a function pointer taking
    /// a part and returning definitions, then wrapped in a Func. The cast checks nothing, so each
    /// pointer must address a static method with exactly that signature. For example, n passes
    /// IntPtr.Zero for imports, so the factory gets a null imports callback and an exports callback
    /// that calls AssemblyLicenseExports.
    /// </summary>
    internal static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(global::System.Collections.Generic.IDictionary<global::System.String, global::System.Object> metadata, global::System.IntPtr importsFactory, global::System.IntPtr exportsFactory)
    {
        // The lambdas capture the pointers and call through them each time the Func runs, so
        // definitions are rebuilt on every invocation and nothing here keeps them.
        return PartDefinitionFactory.Invoke(metadata, importsFactory != (global::System.IntPtr)0 ? new global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(void*)importsFactory)(part)) : null, exportsFactory != (global::System.IntPtr)0 ? new global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(void*)exportsFactory)(part)) : null);
    }

    /// <summary>
    /// Returns two entries. "Assembly" holds a nested dictionary with the assembly's location, a
    /// timestamp stored as Int64 and its full name. The catalog-type key holds the Type object of
    /// CachedAssemblyCatalog rather than a name string.
    /// </summary>
    public static global::System.Collections.Generic.IDictionary<global::System.String, global::System.Object> GetCatalogMetadata()
    {
        return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.LabVIEW.Comms.dll", "TimeStamp", (global::System.Int64)636931073390959470, "FullName", "NationalInstruments.LabVIEW.Comms, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(global::System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    /// <summary>
    /// Maps each contract name to an array of function pointers to parameterless PartDefinitions0
    /// methods. Six contracts hold eight pointers: four contracts have one part each, and the
    /// IEnvoyServiceFactory and IProcessServiceBuilder contracts have two each. Callers must cast
    /// each IntPtr back to a function pointer returning ComposablePartDefinition before calling it.
    /// </summary>
    public static unsafe global::System.Collections.Generic.IDictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> GetCatalogIndex()
    {
        global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> index = new global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>>();
        // This local and the later ones named for each contract all refer to the same dictionary
        // as index. Add throws on a repeated contract, so each contract is added once and all of
        // its parts go into a single array.
        global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> featureSetIndex = index;
        global::System.String featureSetContract = "NationalInstruments.LabVIEW.Comms.IRFCommsFeatureSet";
        global::System.IntPtr[] featureSetParts = new global::System.IntPtr[1];
        // Only the address of k is stored; k itself does not run, so building the index creates no
        // part definitions.
        featureSetParts[0] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.k);
        featureSetIndex.Add(featureSetContract, featureSetParts);
        global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> schemaIndex = index;
        global::System.String schemaContract = "NationalInstruments.DynamicProperties.INamespaceSchema";
        global::System.IntPtr[] schemaParts = new global::System.IntPtr[1];
        // The INamespaceSchema contract has the single part built by l, whose part metadata also
        // marks it Shared.
        schemaParts[0] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.l);
        schemaIndex.Add(schemaContract, schemaParts);
        global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> triggerIndex = index;
        global::System.String triggerContract = "NationalInstruments.HelpServer.Triggers.ITriggerController";
        global::System.IntPtr[] triggerParts = new global::System.IntPtr[1];
        // The ITriggerController contract has the single part built by m.
        triggerParts[0] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.m);
        triggerIndex.Add(triggerContract, triggerParts);
        global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> licenseIndex = index;
        global::System.String licenseContract = "NationalInstruments.Restricted.RFComms.AssemblyLicense";
        global::System.IntPtr[] licenseParts = new global::System.IntPtr[1];
        // The license contract has the single part built by n, which declares no imports.
        licenseParts[0] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.n);
        licenseIndex.Add(licenseContract, licenseParts);
        global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> envoyIndex = index;
        global::System.String envoyContract = "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory";
        // Two parts export the same IEnvoyServiceFactory contract. Their export metadata tells
        // them apart through different ProvidedInterface values, while both name the same
        // BindsToKeywords type.
        global::System.IntPtr[] envoyParts = new global::System.IntPtr[2];
        envoyParts[0] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.o);
        envoyParts[1] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.p);
        envoyIndex.Add(envoyContract, envoyParts);
        global::System.Collections.Generic.Dictionary<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.IntPtr>> processIndex = index;
        global::System.String processContract = "NationalInstruments.SourceModel.IProcessServiceBuilder";
        // Two parts export IProcessServiceBuilder. q and r differ in the AssociatedNamespaces
        // listed in their export metadata, and neither declares imports.
        global::System.IntPtr[] processParts = new global::System.IntPtr[2];
        processParts[0] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.q);
        processParts[1] = (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.r);
        processIndex.Add(processContract, processParts);
        // The returned dictionary is new on each call, so a caller may change it without affecting
        // later calls.
        return index;
    }

    /// <summary>
    /// Returns the constant "0", the same value that EntryPoint.GetRootStub returns.
    /// </summary>
    public static global::System.String GetCatalogIdentifier()
    {
        return "0";
    }
}

/// <summary>
/// Each method builds one part definition whose metadata always has a "PartType" Int32 and
/// sometimes a nested "Metadata" dictionary. Each passes pointers to its import and export
/// builders, or IntPtr.Zero for imports when the part has none. Each part's "PartType" number
/// equals the "Accessors" number of that part's export, as in 33554436 for k and FeatureSetExports.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// Part for the feature-set contract. Its metadata is only "PartType", and it has one import of
    /// ICompositionHost (FeatureSetImports) and one export (FeatureSetExports).
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition k()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (System.Int32)33554436), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.FeatureSetImports), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.FeatureSetExports));
    }

    /// <summary>
    /// Adds a nested "Metadata" dictionary whose creation-policy entry is CreationPolicy.Shared,
    /// boxed as object so that readers get the enum value back. NamespaceSchemaExports repeats the
    /// same policy entry in its export metadata.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition l()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", (global::System.Object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (System.Int32)33554440), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.NamespaceSchemaImports), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.NamespaceSchemaExports));
    }

    /// <summary>
    /// Part for ITriggerController with only "PartType" metadata. Its import comes from
    /// TriggerControllerImports and its export from TriggerControllerExports.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition m()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (System.Int32)33554442), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.TriggerControllerImports), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.TriggerControllerExports));
    }

    /// <summary>
    /// Passes IntPtr.Zero for imports, so the factory receives a null imports callback. The nested
    /// metadata holds a single "AssemblyLicense" string entry.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition n()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("AssemblyLicense", "{BA5396C7-B0C5-44D1-BD65-36C2B68C6CC3}"), "PartType", (System.Int32)33554444), global::System.IntPtr.Zero, (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.AssemblyLicenseExports));
    }

    /// <summary>
    /// Its "PartType" is one less than p's, and each value equals the Accessors number of that
    /// part's own export. ScopeRulesFactoryExports gives the IEnvoyServiceFactory contract with the
    /// ICreateItemsInScopeRules interface.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition o()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (System.Int32)33554446), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ScopeRulesFactoryImports), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ScopeRulesFactoryExports));
    }

    /// <summary>
    /// Second part for IEnvoyServiceFactory. Its import metadata is identical to o's, and its
    /// export advertises ITargetInfoService.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (System.Int32)33554447), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.TargetInfoFactoryImports), (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.TargetInfoFactoryExports));
    }

    /// <summary>
    /// Shared part with no imports. Its export lists two associated namespaces.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition q()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", (global::System.Object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (System.Int32)33554450), global::System.IntPtr.Zero, (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.FpgaProcessServiceBuilderExports));
    }

    /// <summary>
    /// Same shape as q with "PartType" one higher. Its export lists a single associated namespace.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition r()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", (global::System.Object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (System.Int32)33554451), global::System.IntPtr.Zero, (global::System.IntPtr)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.RealTimeProcessServiceBuilderExports));
    }
}

/// <summary>
/// Each method returns a new one-element array holding one export for the given part. The export
/// metadata always carries ContractName, a nested Metadata dictionary with ExportTypeIdentity equal
/// to the contract name, and an Int32 Accessors.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// The simplest export: its nested metadata holds only ExportTypeIdentity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> FeatureSetExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.LabVIEW.Comms.IRFCommsFeatureSet", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.LabVIEW.Comms.IRFCommsFeatureSet"), "Accessors", (global::System.Int32)33554436))};
    }

    /// <summary>
    /// The nested metadata adds a namespace name, a schema version string and the Shared creation
    /// policy to ExportTypeIdentity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> NamespaceSchemaExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.Create4("NamespaceName", @"http://www.ni.com/SystemDiagram/RfComms", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (global::System.Object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (global::System.Int32)33554440))};
    }

    /// <summary>
    /// "Triggers" is a string array, so a consumer reading it must expect string[] even though it
    /// holds one element.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TriggerControllerExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.HelpServer.Triggers.ITriggerController", "Metadata", StandardDictionaryGeneratorStub.Create2("Triggers", new System.String[]{"HIGHLIGHTFILESWINDOWTOOLBARELEMENT"}, "ExportTypeIdentity", "NationalInstruments.HelpServer.Triggers.ITriggerController"), "Accessors", (global::System.Int32)33554442))};
    }

    /// <summary>
    /// License export whose metadata is only ExportTypeIdentity. It is the export callback for n,
    /// the part without imports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> AssemblyLicenseExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Restricted.RFComms.AssemblyLicense", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.Restricted.RFComms.AssemblyLicense"), "Accessors", (global::System.Int32)33554444))};
    }

    /// <summary>
    /// ProvidedInterface and BindsToKeywords are both string arrays with one element each.
    /// TargetInfoFactoryExports differs only in its ProvidedInterface value and its Accessors
    /// number.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ScopeRulesFactoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.Create3("ProvidedInterface", new System.String[]{"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new System.String[]{"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (global::System.Int32)33554446))};
    }

    /// <summary>
    /// Second IEnvoyServiceFactory export. Consumers picking between the two parts must compare
    /// ProvidedInterface, since ContractName and BindsToKeywords are equal.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TargetInfoFactoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.Create3("ProvidedInterface", new System.String[]{"NationalInstruments.SourceModel.Envoys.ITargetInfoService"}, "BindsToKeywords", new System.String[]{"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (global::System.Int32)33554447))};
    }

    /// <summary>
    /// IsRestrictedToInternalNamespaces is stored as a boxed false. AssociatedNamespaces here has
    /// two entries, against one in the real-time variant.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> FpgaProcessServiceBuilderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.Create4("AssociatedNamespaces", new System.String[]{"http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Vi"}, "IsRestrictedToInternalNamespaces", (global::System.Object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (global::System.Object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (global::System.Int32)33554450))};
    }

    /// <summary>
    /// Same keys as FpgaProcessServiceBuilderExports, with a one-element AssociatedNamespaces array
    /// and Accessors one higher.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> RealTimeProcessServiceBuilderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.Create4("AssociatedNamespaces", new System.String[]{"http://www.ni.com/LabVIEW.RealTime"}, "IsRestrictedToInternalNamespaces", (global::System.Object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (global::System.Object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (global::System.Int32)33554451))};
    }
}

/// <summary>
/// Each method returns a one-element array with an ICompositionHost import. Accessors takes one of
/// two shapes: an Int32 array of two numbers, or a dictionary keyed "0" and "1" whose entries give
/// a MetadataToken and a nested assembly description. Consumers must handle both shapes.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Accessors is an Int32 array of two consecutive values, not a dictionary.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> FeatureSetImports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new System.Int32[]{100663310, 100663311}))};
    }

    /// <summary>
    /// Accessors is a dictionary keyed "0" and "1". Each entry pairs a MetadataToken with an
    /// Assembly dictionary of location, Int64 timestamp and full name, naming a different assembly
    /// from the catalog's own.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> NamespaceSchemaImports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", (global::System.Object)100695529, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", (global::System.Int64)636931066044200000, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", (global::System.Object)100695530, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", (global::System.Int64)636931066044200000, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }

    /// <summary>
    /// Same array form as FeatureSetImports, with a different pair of consecutive values.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> TriggerControllerImports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new System.Int32[]{100663338, 100663339}))};
    }

    /// <summary>
    /// Dictionary form like NamespaceSchemaImports, with different MetadataToken values in the same
    /// assembly.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ScopeRulesFactoryImports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", (global::System.Object)100699047, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", (global::System.Int64)636931066044200000, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", (global::System.Object)100699048, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", (global::System.Int64)636931066044200000, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }

    /// <summary>
    /// Metadata equal entry for entry to ScopeRulesFactoryImports, but built as new dictionaries on
    /// each call.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> TargetInfoFactoryImports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", (global::System.Object)100699047, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", (global::System.Int64)636931066044200000, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", (global::System.Object)100699048, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", (global::System.Int64)636931066044200000, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
}

/// <summary>
/// Exposes the root identifier "0", the same value as CachingStub0.GetCatalogIdentifier.
/// </summary>
public static class EntryPoint
{
    public static global::System.String GetRootStub()
    {
        return "0";
    }
}
