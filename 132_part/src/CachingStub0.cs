/// <summary>
/// Holds three public static factory delegates and routes the internal Create methods straight
/// through them, and separately supplies catalog metadata, an index from type-name strings to
/// arrays of function addresses, and a fixed identifier. The delegate fields have no initializer,
/// so they must be assigned before any Create method runs; an unassigned one makes its Create call
/// throw NullReferenceException. GetCatalogMetadata and GetCatalogIndex build new dictionaries on
/// each call, with StandardDictionaryGeneratorStub building the metadata dictionaries. No method
/// keeps state of its own besides the three delegate fields.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Defines a delegate used to create an <see cref="T:System.ComponentModel.Composition.Primitives.ExportDefinition" />.
    /// </summary>
    public static global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IDictionary<string, object>, global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;

    /// <summary>
    /// Defines a delegate used to create an <see cref="T:System.ComponentModel.Composition.Primitives.ImportDefinition" />.
    /// </summary>
    public static global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IDictionary<string, object>, global::System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Defines a delegate used to create a <see cref="T:System.ComponentModel.Composition.Primitives.ComposablePartDefinition" />.
    /// </summary>
    public static global::System.Func<global::System.Collections.Generic.IDictionary<string, object>, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>, global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Passes both arguments unchanged to ExportDefinitionFactory and returns whatever it produces,
    /// so null metadata or a null result is dealt with only by the assigned delegate, not here.
    /// </summary>
    internal static global::System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, global::System.Collections.Generic.IDictionary<string, object> metadata)
    {
        // The field is read at call time, so reassigning the delegate changes the result of later
        // calls without any change to this method.
        return
            ExportDefinitionFactory(
                partDefinition,
                metadata);
    }

    /// <summary>
    /// Mirrors CreateExportDefinition but goes through ImportDefinitionFactory; it adds no checks,
    /// so an exception thrown by the delegate reaches the caller unchanged.
    /// </summary>
    internal static global::System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, global::System.Collections.Generic.IDictionary<string, object> metadata)
    {
        // If ImportDefinitionFactory was never assigned, the field is null and this invocation
        // throws NullReferenceException.
        return
            ImportDefinitionFactory(
                partDefinition,
                metadata);
    }

    /// <summary>
    /// Takes the import and export lists as functions of a ComposablePartDefinition rather than as
    /// ready sequences, and hands them, with the metadata, to PartDefinitionFactory.
    /// </summary>
    internal static global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(global::System.Collections.Generic.IDictionary<string, object> metadata, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>> importDefinitions, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>> exportDefinitions)
    {
        // Argument order must match the delegate's type parameters: metadata first, then the
        // import function, then the export function; the two functions return different sequence
        // types, so swapping them would not compile.
        return
            PartDefinitionFactory(
                metadata,
                importDefinitions,
                exportDefinitions);
    }

    /// <summary>Constructs the catalog metadata.</summary>
    /// <returns>A <see cref="T:System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog" /> metadata dictionary.</returns>
    public static global::System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {
        // Produces a two-entry outer dictionary through c: "Assembly" maps to a three-entry
        // dictionary built by d with Location, TimeStamp and FullName, and the catalog-type key
        // maps to the CachedAssemblyCatalog Type object. The TimeStamp literal is a long, so it is
        // boxed as Int64 in the object-valued dictionary and readers must unbox it as long, not
        // int.
        return
            StandardDictionaryGeneratorStub.c(
                "Assembly",
                StandardDictionaryGeneratorStub.d(
                    "Location",
                    @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.DataManagement.DLL",
                    "TimeStamp",
                    636754266450318896L,
                    "FullName",
                    "NationalInstruments.DataManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"),
                "System.ComponentModel.Composition.Caching.CatalogType",
                typeof(global::System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    /// <summary>Constructs the catalog index.</summary>
    /// <returns>The index for the catalog.</returns>
    public static unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IEnumerable<nint>> GetCatalogIndex() 
    { 
        // A fresh Dictionary is built per call with the default string comparer, so lookups need
        // an exact, case-sensitive match of the key text, and a caller that edits the returned
        // index does not affect later calls.
        global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IEnumerable<nint>> index = new System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IEnumerable<nint>>();

        // Each value is an array of raw addresses: the address of a parameterless static method is
        // cast to delegate*<ComposablePartDefinition> and then to nint, so a reader must cast an
        // entry back to that same function-pointer type before calling it.
        index.Add(
            "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.k)
                });

        // Dictionary.Add throws ArgumentException on a repeated key, so every key string in this
        // method must stay unique; giving a key another address means extending its existing array
        // instead of adding it again.
        index.Add(
            "NationalInstruments.Search.HitActions", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.l)
                });

        // The same address may appear under several keys, as here where the one from the previous
        // entry is listed again; each key still gets its own array.
        index.Add(
            "NationalInstruments.Search.IHitActionsMetadata", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.l)
                });

        index.Add(
            "NationalInstruments.Search.IndexGeneratorNonPersistent", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.m)
                });

        index.Add(
            "NationalInstruments.Search.IIndexMetadata", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.m)
                });

        // A key can map to several addresses; this array holds seven, kept in the order written.
        index.Add(
            "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.n),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.o),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.v),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ac),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ad),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ae),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ag)
                });

        // The second address here is also listed alone under the ExportDefinitionFactory key
        // further down, so one address can be reachable from keys of quite different form.
        index.Add(
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.p),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.s)
                });

        index.Add(
            "NationalInstruments.Shell.IToolWindowType", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.q)
                });

        index.Add(
            "NationalInstruments.DataManagement.IO.DataIOHelper", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.r)
                });

        index.Add(
            "ExportDefinitionFactory", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.s)
                });

        index.Add(
            "NationalInstruments.SourceModel.IProjectMutationFactory", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.t),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.z)
                });

        index.Add(
            "NationalInstruments.SourceModel.Envoys.IFileType", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.u),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.af)
                });

        index.Add(
            "NationalInstruments.DataManagement.SourceModel.DataPaneObserver", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.w)
                });

        index.Add(
            "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.x),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ab)
                });

        index.Add(
            "NationalInstruments.SourceModel.Envoys.IProjectInitialization", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.y)
                });

        index.Add(
            "NationalInstruments.DataManagement.SourceModel.DataItemUsageDataLogging", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.aa)
                });

        index.Add(
            "NationalInstruments.DataManagement.SourceModel.IExportData", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ah)
                });

        index.Add(
            "NationalInstruments.Shell.IPushCommandContent", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ai)
                });

        index.Add(
            "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.aj)
                });

        index.Add(
            "NationalInstruments.DataManagement.Design.IDataPaneProvider", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ak)
                });

        index.Add(
            "NationalInstruments.DataManagement.Design.DataViewerDocument", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.al)
                });

        // Each array is sized by its initializer, so adding or removing an address under a key
        // needs no other change.
        index.Add(
            "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.am),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.an)
                });

        index.Add(
            "NationalInstruments.DataManagement.Design.IDataViewFactory", 
            new nint[]
                {
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ao),
                    (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ap)
                });

        // The result is typed as IDictionary<string, IEnumerable<nint>>, so callers see the arrays
        // only as sequences, though each value is still an nint[] and can be cast back to one.
        return index; 
    } 

    /// <summary>Gets the catalog identifier.</summary>
    /// <returns>A <see cref="T:System.String" /> identifying the catalog.</returns>
    public static string GetCatalogIdentifier() 
    { 
        // Returns the same constant string on every call; it takes no input and reads no state.
        return "0"; 
    } 
}
