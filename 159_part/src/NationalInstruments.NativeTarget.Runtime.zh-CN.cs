/// <summary>
/// Describes a composition catalog of two parts entirely as literal data. Every metadata dictionary
/// comes from the fixed-arity Create overloads. GetCatalogIndex maps each contract name to function
/// pointers to PartDefinitions0 methods, and those methods call CreatePartDefinition with pointers
/// to the matching ImportsDefinitions0 and ExportsDefinitions0 methods. Each final part, import and
/// export object comes from one of the three delegate fields of CachingStub0, so the host must
/// assign them before any part is created. Import and export lists are built only when the host's
/// part factory or the part invokes the wrapped pointers.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub {
  /// <summary>
  /// Returns an empty dictionary with capacity zero; it grows on the first Add like any Dictionary.
  /// </summary>
  internal static System.Collections.Generic.Dictionary<string, object> Create() {
    return new System.Collections.Generic.Dictionary<string, object>(0);
  }

  /// <summary>
  /// Each overload sizes the dictionary to exactly its pair count and adds pairs in argument order.
  /// A null key throws ArgumentNullException, and a repeated key throws ArgumentException at its
  /// second occurrence, so no partly filled dictionary is ever returned. Values may be null or
  /// nested dictionaries.
  /// </summary>
  internal static System.Collections.Generic.Dictionary<string, object> Create(
      string key1, object value1) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(1);
    result.Add(key1, value1);
    return result;
  }

  /// <summary>
  /// For example, Create("a", 1, "a", 2) adds the first pair and then throws on the second Add.
  /// </summary>
  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(2);
    result.Add(key1, value1);
    result.Add(key2, value2);
    return result;
  }

  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2, 
          string key3, 
          object value3) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(3);
    result.Add(key1, value1);
    result.Add(key2, value2);
    result.Add(key3, value3);
    return result;
  }

  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2, 
          string key3, 
          object value3, 
          string key4, 
          object value4) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(4);
    result.Add(key1, value1);
    result.Add(key2, value2);
    result.Add(key3, value3);
    result.Add(key4, value4);
    return result;
  }

  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2, 
          string key3, 
          object value3, 
          string key4, 
          object value4, 
          string key5, 
          object value5) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(5);
    result.Add(key1, value1);
    result.Add(key2, value2);
    result.Add(key3, value3);
    result.Add(key4, value4);
    result.Add(key5, value5);
    return result;
  }

  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2, 
          string key3, 
          object value3, 
          string key4, 
          object value4, 
          string key5, 
          object value5, 
          string key6, 
          object value6) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(6);
    result.Add(key1, value1);
    result.Add(key2, value2);
    result.Add(key3, value3);
    result.Add(key4, value4);
    result.Add(key5, value5);
    result.Add(key6, value6);
    return result;
  }

  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2, 
          string key3, 
          object value3, 
          string key4, 
          object value4, 
          string key5, 
          object value5, 
          string key6, 
          object value6, 
          string key7, 
          object value7) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(7);
    result.Add(key1, value1);
    result.Add(key2, value2);
    result.Add(key3, value3);
    result.Add(key4, value4);
    result.Add(key5, value5);
    result.Add(key6, value6);
    result.Add(key7, value7);
    return result;
  }

  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2, 
          string key3, 
          object value3, 
          string key4, 
          object value4, 
          string key5, 
          object value5, 
          string key6, 
          object value6, 
          string key7, 
          object value7, 
          string key8, 
          object value8) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(8);
    result.Add(key1, value1);
    result.Add(key2, value2);
    result.Add(key3, value3);
    result.Add(key4, value4);
    result.Add(key5, value5);
    result.Add(key6, value6);
    result.Add(key7, value7);
    result.Add(key8, value8);
    return result;
  }

  internal static
      System.Collections.Generic.Dictionary<string, object> Create(
          string key1, 
          object value1, 
          string key2, 
          object value2, 
          string key3, 
          object value3, 
          string key4, 
          object value4, 
          string key5, 
          object value5, 
          string key6, 
          object value6, 
          string key7, 
          object value7, 
          string key8, 
          object value8, 
          string key9, 
          object value9) {
    System.Collections.Generic.Dictionary<string, object> result =
      new System.Collections.Generic.Dictionary<string, object>(9);
    result.Add(key1, value1);
    result.Add(key2, value2);
    result.Add(key3, value3);
    result.Add(key4, value4);
    result.Add(key5, value5);
    result.Add(key6, value6);
    result.Add(key7, value7);
    result.Add(key8, value8);
    result.Add(key9, value9);
    return result;
  }
}

/// <summary>
/// Connects the literal catalog data to real composition objects: it holds the host-supplied
/// factories, turns raw function pointers into delegates, and publishes catalog metadata and the
/// contract index.
/// </summary>
public static class CachingStub0 {
  /// <summary>
  /// Builds an ExportDefinition from its owning part and a metadata dictionary; it stays null until
  /// the host assigns it.
  /// </summary>
  public static
      System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
          System.Collections.Generic.IDictionary<string, object>, 
          System.ComponentModel.Composition.Primitives.ExportDefinition>
          ExportDefinitionFactory;

  /// <summary>
  /// Counterpart of ExportDefinitionFactory for imports, used by CreateImportDefinition.
  /// </summary>
  public static
      System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
          System.Collections.Generic.IDictionary<string, object>, 
          System.ComponentModel.Composition.Primitives.ImportDefinition>
          ImportDefinitionFactory;

  /// <summary>
  /// Builds a part from its metadata plus two callbacks that yield the part's imports and exports;
  /// either callback may arrive null when CreatePartDefinition was given a zero pointer.
  /// </summary>
  public static
      System.Func<System.Collections.Generic.IDictionary<string, object>, 
          System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
              System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, 
          System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
              System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, 
          System.ComponentModel.Composition.Primitives.ComposablePartDefinition>
          PartDefinitionFactory;

  internal static
      System.ComponentModel.Composition.Primitives.ExportDefinition
          CreateExportDefinition(
              System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
                  partDefinition, 
              System.Collections.Generic.IDictionary<string, object> metadata) {
    // Invoke on an unassigned field throws NullReferenceException, so exports can be created only
    // after ExportDefinitionFactory is set.
    return ExportDefinitionFactory.Invoke(partDefinition, metadata);
  }

  internal static
      System.ComponentModel.Composition.Primitives.ImportDefinition
          CreateImportDefinition(
              System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
                  partDefinition, 
              System.Collections.Generic.IDictionary<string, object> metadata) {
    // Same precondition as exports, for ImportDefinitionFactory.
    return ImportDefinitionFactory.Invoke(partDefinition, metadata);
  }

  /// <summary>
  /// Each nonzero pointer is wrapped in a Func whose lambda captures the IntPtr. When called, the
  /// lambda casts it back to a function pointer of the exact import or export signature and calls
  /// it with the part. A zero pointer becomes a null callback. The targets are not called here, so
  /// a fresh list is built each time a callback runs. For instance, CreateEventSourceProviderPart
  /// passes IntPtr.Zero for imports, so its part gets a null imports callback.
  /// </summary>
  internal static unsafe
      System.ComponentModel.Composition.Primitives.ComposablePartDefinition
          CreatePartDefinition(
              System.Collections.Generic.IDictionary<string, object> metadata, 
              System.IntPtr importsFunction, 
              System.IntPtr exportsFunction) {
    return 
        PartDefinitionFactory
            .Invoke(metadata, 
                importsFunction != System.IntPtr.Zero
                    ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
                        System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(
                      (part) => {
                        // The cast is valid only if the pointer came from a static method with
                        // exactly this parameter and return type, as the methods in
                        // ImportsDefinitions0 have.
                        return 
                            ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
                                System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)
                                (void*)importsFunction)(part);
                      })
                    : null, 
                exportsFunction != System.IntPtr.Zero
                    ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
                        System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(
                      (part) => {
                        // The same signature rule applies here, matching the methods in
                        // ExportsDefinitions0.
                        return 
                            ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
                                System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)
                                (void*)exportsFunction)(part);
                      })
                    : null);
  }

  /// <summary>
  /// Returns a two-entry dictionary. "Assembly" holds a nested dictionary with a location, a
  /// timestamp and a full assembly name, and the catalog-type key holds
  /// typeof(CachedAssemblyCatalog). All of these are fixed literals, not read from the loaded
  /// assembly at run time.
  /// </summary>
  public static System.Collections.Generic.IDictionary<string, object>
      GetCatalogMetadata() {
    return 
        StandardDictionaryGeneratorStub
            .Create("Assembly", 
                StandardDictionaryGeneratorStub
                    .Create("Location", 
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\" + 
                            "l10n\\measure_satellites\\trunk\\6.2.1\\objects\\" + 
                            "meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\" + 
                            "release\\" + 
                            "NationalInstruments.NativeTarget.Runtime.DLL", 
                        "TimeStamp", 636754272458083738L, "FullName", 
                        "NationalInstruments.NativeTarget.Runtime, " + 
                            "Version=6.0.0.0, Culture=neutral, " + 
                            "PublicKeyToken=2eaa5af0834e221d"), 
                    "System.ComponentModel.Composition.Caching.CatalogType", 
                    typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog)
                );
  }

  /// <summary>
  /// Maps each exported contract name to the part factories that export it. Each value is an IntPtr
  /// array, and a caller must cast each entry back to delegate*&lt;ComposablePartDefinition&gt;
  /// before calling it. Here each of the two contracts has exactly one part.
  /// </summary>
  public static unsafe
      System.Collections.Generic.IDictionary<string, 
          System.Collections.Generic.IEnumerable<System.IntPtr>>
          GetCatalogIndex() {
    System.Collections.Generic.Dictionary<string, 
        System.Collections.Generic.IEnumerable<System.IntPtr>> index =
      new System.Collections.Generic.Dictionary<string, 
          System.Collections.Generic.IEnumerable<System.IntPtr>>
          ();
    // A second part exporting the same contract would have to go into this same array, since Add
    // throws on a repeated key.
    index.Add("NationalInstruments.NativeTarget.Runtime.IJsonTypeSerialization", 
        new[] {
            (System.IntPtr)(void*)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)
                &PartDefinitions0.CreateJsonTypeSerializationPart
        });
    index.Add("NationalInstruments.Core.IEventSourceProvider", 
        new[] {
            (System.IntPtr)(void*)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)
                &PartDefinitions0.CreateEventSourceProviderPart
        });
    return index;
  }

  /// <summary>
  /// Returns the fixed identifier "0", the same string that EntryPoint.GetRootStub returns.
  /// </summary>
  public static string GetCatalogIdentifier() {
    return "0";
  }
}

/// <summary>
/// Builds the two part definitions the index points to. Each method assembles part metadata and
/// passes pointers to its import and export lists to CreatePartDefinition.
/// </summary>
public static class PartDefinitions0 {
  public static unsafe
      System.ComponentModel.Composition.Primitives.ComposablePartDefinition
          CreateJsonTypeSerializationPart() {
    // The part metadata nests a "Metadata" dictionary carrying the Shared creation policy, beside
    // "PartType" and "IsDisposalRequired" set to true. PartType has the same value as the
    // Accessors entry in JsonTypeSerializationExports. Both pointers are nonzero, so this part
    // gets both callbacks.
    return 
        CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub
                .Create("Metadata", 
                    StandardDictionaryGeneratorStub
                        .Create("System.ComponentModel.Composition.CreationPolicy", 
                            System.ComponentModel.Composition.CreationPolicy
                                .Shared), "PartType", 33554559, 
                    "IsDisposalRequired", true), 
            (System.IntPtr)(void*)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
                System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)
                &ImportsDefinitions0.JsonTypeSerializationImports, 
            (System.IntPtr)(void*)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
                System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)
                &ExportsDefinitions0.JsonTypeSerializationExports);
  }

  public static unsafe
      System.ComponentModel.Composition.Primitives.ComposablePartDefinition
          CreateEventSourceProviderPart() {
    // Unlike the JSON part, the inner metadata also carries a "RootContainer" entry and there is
    // no "IsDisposalRequired" key. Passing IntPtr.Zero for imports gives the part a null imports
    // callback.
    return 
        CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub
                .Create("Metadata", 
                    StandardDictionaryGeneratorStub
                        .Create("System.ComponentModel.Composition.CreationPolicy", 
                            System.ComponentModel.Composition.CreationPolicy
                                .Shared, "RootContainer", ""), "PartType", 
                    33554579), System.IntPtr.Zero, 
            (System.IntPtr)(void*)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, 
                System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)
                &ExportsDefinitions0.EventSourceProviderExports);
  }
}

/// <summary>
/// Lists each part's exports. Each method returns a one-element array whose ContractName and
/// ExportTypeIdentity are the same interface name, and whose inner metadata repeats the part's
/// Shared policy.
/// </summary>
internal static class ExportsDefinitions0 {
  internal static
      System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>
          JsonTypeSerializationExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
              partDefinition) {
    // A fresh array and fresh metadata dictionaries are built on every call, so the callback holds
    // no state between calls.
    return new[] {
        CachingStub0.CreateExportDefinition(partDefinition, 
            StandardDictionaryGeneratorStub
                .Create("ContractName", 
                    "NationalInstruments.NativeTarget.Runtime.IJsonTypeSerialization", 
                    "Metadata", 
                    StandardDictionaryGeneratorStub
                        .Create("ExportTypeIdentity", 
                            "NationalInstruments.NativeTarget.Runtime.IJsonTypeSerialization", 
                            "System.ComponentModel.Composition.CreationPolicy", 
                            System.ComponentModel.Composition.CreationPolicy
                                .Shared), "Accessors", 33554559))
    };
  }

  internal static
      System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>
          EventSourceProviderExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
              partDefinition) {
    // The Accessors value equals the PartType in CreateEventSourceProviderPart, the same pairing
    // the JSON export uses.
    return new[] {
        CachingStub0.CreateExportDefinition(partDefinition, 
            StandardDictionaryGeneratorStub
                .Create("ContractName", 
                    "NationalInstruments.Core.IEventSourceProvider", 
                    "Metadata", 
                    StandardDictionaryGeneratorStub
                        .Create("ExportTypeIdentity", 
                            "NationalInstruments.Core.IEventSourceProvider", 
                            "System.ComponentModel.Composition.CreationPolicy", 
                            System.ComponentModel.Composition.CreationPolicy
                                .Shared), "Accessors", 33554579))
    };
  }
}

/// <summary>
/// Lists the imports of the JSON serialization part, the only part given a nonzero imports pointer.
/// </summary>
internal static class ImportsDefinitions0 {
  internal static
      System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>
          JsonTypeSerializationImports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
              partDefinition) {
    // Both imports use ZeroOrMore cardinality, so satisfying this part does not require any export
    // of either contract. ContractName and RequiredTypeIdentity hold the same interface name, and
    // each Accessors value is a two-element int array passed through unchanged.
    return new[] {
        CachingStub0.CreateImportDefinition(partDefinition, 
            StandardDictionaryGeneratorStub
                .Create("ContractName", 
                    "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", 
                    "Cardinality", 
                    System.ComponentModel.Composition.Primitives.ImportCardinality
                        .ZeroOrMore, "Accessors", 
                    new[] {100664510, 100664511})), 
        CachingStub0.CreateImportDefinition(partDefinition, 
            StandardDictionaryGeneratorStub
                .Create("ContractName", 
                    "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", 
                    "Cardinality", 
                    System.ComponentModel.Composition.Primitives.ImportCardinality
                        .ZeroOrMore, "Accessors", 
                    new[] {100664512, 100664513}))
    };
  }
}

/// <summary>
/// Exposes only GetRootStub, which returns the literal "0", the same value as GetCatalogIdentifier.
/// </summary>
public static class EntryPoint {
  public static string GetRootStub() {
    return "0";
  }
}
