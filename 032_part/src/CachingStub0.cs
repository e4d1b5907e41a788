/// <summary>
/// Supplies the pieces of a precomputed MEF catalog: metadata describing the source assembly and
/// catalog type, an index from contract names to methods that each build a
/// ComposablePartDefinition, and a fixed identifier. Building export, import and part definitions
/// is handed to three public static factory delegates, which must be assigned before any internal
/// Create method runs, or the call throws NullReferenceException. CreatePartDefinition turns raw
/// method addresses into Func delegates before passing them to PartDefinitionFactory. Index values
/// are held as nint because function pointer types cannot be generic type arguments.
/// </summary>
public static class CachingStub0 
{
    /// <summary>
    /// Receives the owning part and that export's metadata dictionary; CreateExportDefinition
    /// passes both through unchanged.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Same shape as ExportDefinitionFactory but for imports; CreateImportDefinition is its only
    /// caller here.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Takes the part's metadata plus two optional callbacks that, given the finished part, yield
    /// its imports and its exports; either callback is null when CreatePartDefinition received a
    /// zero address for it.
    /// </summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        // The result and any exception come straight from the delegate; nothing is checked or
        // cached here.
        return ExportDefinitionFactory.Invoke(part, metadata);
    }

    internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        return ImportDefinitionFactory.Invoke(part, metadata);
    }

    /// <summary>
    /// Both addresses must point to static methods of exactly the matching shape, taking a
    /// ComposablePartDefinition and returning its imports or exports, because the function pointer
    /// cast below is not checked at run time.
    /// </summary>
    internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> metadata, nint importsFactory, nint exportsFactory)
    {
        // Each nonzero address is captured in a lambda that calls it only when the Func itself is
        // invoked, so no imports or exports are built here; an address of 0 becomes null instead
        // of a wrapper, e.g. (m, 0, p) passes a null import callback and a live export callback.
        return PartDefinitionFactory.Invoke(
            metadata,
            importsFactory != 0 ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>) importsFactory)(part)) : null,
            exportsFactory != 0 ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>) exportsFactory)(part)) : null);
    }

    /// <summary>
    /// Returns a fresh two-entry dictionary built with StandardDictionaryGeneratorStub.c:
    /// "Assembly" maps to a nested three-entry dictionary from d holding Location, TimeStamp and
    /// FullName, and the catalog-type key maps to the Type object for CachedAssemblyCatalog.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {
        // Every value is a literal or typeof, so the metadata is identical on every call and does
        // not depend on where the code runs.
        return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.Compiler.DLL", "TimeStamp", 636728962353896875L, "FullName", "NationalInstruments.Compiler, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    /// <summary>
    /// Keys are contract names; each value lists addresses of parameterless PartDefinitions0
    /// methods returning ComposablePartDefinition, and casting an address back to
    /// delegate*&lt;ComposablePartDefinition&gt; and calling it yields that part.
    /// </summary>
    public static unsafe System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<nint>> GetCatalogIndex()
    {
        // A new dictionary is built on every call, so a caller that changes the result does not
        // affect later calls.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>> d = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>>();
        // Taking the address of a static method needs the unsafe context on this method; array
        // lengths match the entries exactly, so this key lists four part methods.
        d.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new nint[4] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.k)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ae)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.an)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ar)) });
        d.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.l)) });
        // The same address, m, is also listed under the next key, so a lookup by either contract
        // name reaches the same method.
        d.Add("NationalInstruments.Restricted.Compiler.ProjectInitialization", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.m)) });
        d.Add("NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.m)) });
        // One contract may list many methods; this one lists seven separate addresses.
        d.Add("NationalInstruments.Dfir.DfirDependencyFactoryMethod", new nint[7] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.n)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.o)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.p)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.r)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.s)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.t)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.u)) });
        d.Add("System.ComponentModel.TypeConverter", new nint[2] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.q)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ai)) });
        d.Add("NationalInstruments.Dfir.Transforms.PropertyNodeDecompositionManager", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.v)) });
        d.Add("NationalInstruments.Dfir.Transforms.NativeMethodCallPreambleDfirTransformManager", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.w)) });
        d.Add("NationalInstruments.CommonModel.IStringResourceProvider", new nint[7] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.x)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ag)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ah)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.al)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.am)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ap)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.aq)) });
        d.Add("NationalInstruments.Compiler.AnyMocCompiler", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.y)) });
        // Reuses address y from the previous key, as m is shared above.
        d.Add("NationalInstruments.Compiler.IAnyMocCompiler", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.y)) });
        d.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.z)) });
        d.Add("NationalInstruments.Core.IEventSourceProvider", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.aa)) });
        d.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ab)) });
        d.Add("NationalInstruments.DataTypes.IDiagramTypeIdResolver", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ac)) });
        d.Add("NationalInstruments.Compiler.ILinkingMessageHandler", new nint[2] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ad)), (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.aj)) });
        d.Add("NationalInstruments.Core.IProvideSettings", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.af)) });
        d.Add("NationalInstruments.Compiler.ISourceModelLoader", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ak)) });
        d.Add("NationalInstruments.SourceModel.Envoys.IProvideProjectInformation", new nint[1] { (nint) ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>) (&PartDefinitions0.ao)) });
        // Dictionary.Add throws ArgumentException on a repeated key, so every contract name must
        // be added exactly once, with all its parts in one array.
        return d;
    }

    /// <summary>
    /// Always the constant "0"; nothing in this class derives it from the metadata or the index.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}
