/*
 * Builds cached composition-catalog data: the catalog's own metadata, an index from contract names
 * to part factories, and factories that turn metadata dictionaries into import, export and part
 * definitions. GetCatalogIndex maps each contract name to an array of function pointers into
 * PartDefinitions0. Each of those methods passes a small metadata dictionary and pointers to
 * import and export enumerators to CachingStub0.CreatePartDefinition. Export and import
 * definitions come from the three public static factory delegates, which are null until something
 * assigns them, so they must be set before CreateExportDefinition or CreateImportDefinition runs.
 * GetCatalogMetadata and GetCatalogIdentifier return fixed values that describe the catalog
 * itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.Hosting;


/// <summary>Support Type: Generated Static Catalog Type</summary>
public static partial class CachingStub0 
{
    /// <summary>Supports the catalog in browsing and injecting exports.</summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
    /// <summary>Supports the catalog in browsing and injecting imports.</summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
    /// <summary>Supports the catalog in queries against the catalog and propagating the catalog across process boundaries.</summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;
    
    /// <summary>Supports the catalog in browsing and injecting exports.</summary>
    internal static ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        // Forwards to ExportDefinitionFactory with no check, so the call throws
        // NullReferenceException while that field is still null; part and metadata reach the
        // delegate unchanged.
        return ExportDefinitionFactory(part, metadata);            
    }
    
    /// <summary>Supports the catalog in browsing and injecting imports.</summary>
    internal static ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        // Same pattern as CreateExportDefinition, but through ImportDefinitionFactory, which must
        // likewise be assigned before this runs or the invocation throws NullReferenceException.
        return ImportDefinitionFactory(part, metadata);
    }
    
    /// <summary>Supports the catalog in browsing, injecting exports, and querying the catalog.</summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {
        // Builds a fresh two-level dictionary on every call. The "Assembly" key holds a nested
        // three-entry dictionary with the assembly's location, a timestamp boxed as a long, and
        // its full name. The catalog-type key holds the CachedAssemblyCatalog Type object. Create2
        // and Create3 use Dictionary.Add, so the keys at each level must stay distinct or the call
        // throws ArgumentException.
        return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.Diagnostics.dll", "TimeStamp", (System.Object)(636887097739936240L), "FullName", "NationalInstruments.PlatformFramework.Diagnostics, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }
    
    /// <summary>Supports the catalog in browsing, injecting exports, or querying the catalog.</summary>
    unsafe public static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>> GetCatalogIndex()
    {
        // A new dictionary is built on each call, so a caller may change the result without
        // affecting later calls. Keys are contract names; values are arrays of method addresses.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>> index = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>>();
        // Each IntPtr is the address of a parameterless static method returning
        // ComposablePartDefinition, taken with & in the unsafe context. The delegate* cast fixes
        // that signature, and a caller must convert the address back to the same signature before
        // invoking it. Five parts are registered under this contract.
        index.Add("NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.k),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.l),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.m),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.n),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.o)
        });
        // Dictionary.Add throws on a repeated key, so each contract name can appear only once in
        // this index. Across all eight keys, each PartDefinitions0 method is listed under exactly
        // one contract.
        index.Add("NationalInstruments.PlatformFramework.Diagnostics.DeclareDiagnostics", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.p)
        });
        index.Add("NationalInstruments.SourceModel.Envoys.IProjectInitialization", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.q)
        });
        // Array order is simply the listed order: y and z come after s here, not in declaration
        // order. Code reading these arrays should not assume they follow the method order in
        // PartDefinitions0.
        index.Add("NationalInstruments.Shell.IPushCommandContent", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.r),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.s),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.y),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.z)
        });
        index.Add("NationalInstruments.Shell.IToolWindowType", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.t),
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.x)
        });
        index.Add("NationalInstruments.PlatformFramework.Diagnostics.IHtmlDiagnosticTool", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.u)
        });
        index.Add("NationalInstruments.Shell.IUserPreferencesProvider", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.v)
        });
        index.Add("NationalInstruments.PlatformFramework.Diagnostics.ShellScripter", new System.IntPtr[]
        {
            (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.w)
        });
        // Eight contract names map to sixteen part methods in total, k through z, and each method
        // is listed once.
        return index;
    }
    
    /// <summary>Supports the catalog in queries against the catalog.</summary>
    public static string GetCatalogIdentifier()
    {
        // Constant string; every call returns the same identifier, and nothing here depends on
        // state.
        return "0";
    }
}

/// <summary>
/// Sixteen parameterless factories. Each builds one part definition by passing a metadata
/// dictionary and two function pointers to CachingStub0.CreatePartDefinition. Nothing is cached
/// here, so CreatePartDefinition runs again on every call.
/// </summary>
public static class PartDefinitions0 
{
    /// <summary>
    /// Metadata holds only a PartType integer. The second argument points to ImportsDefinitions0.aq
    /// under the import-enumerating signature, and the third points to ExportsDefinitions0.aa under
    /// the export-enumerating signature. Both take the part definition as their argument.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition k()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554438)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.aq, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.aa);
    }
    
    /// <summary>
    /// Same shape as k; only the PartType value and the ar/ab enumerator pair differ.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition l()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554439)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.ar, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ab);
    }
    
    /// <summary>
    /// Pairs ImportsDefinitions0.at with ExportsDefinitions0.ac. The import names do not advance in
    /// step with the export names, so each pairing must be read from the code, not inferred from
    /// the letters.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition m()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554440)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.at, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ac);
    }
    
    /// <summary>
    /// Same shape as k, using PartType 33554441 with the au/ad enumerators.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition n()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554441)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.au, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ad);
    }
    
    /// <summary>
    /// PartType values are not contiguous: o passes 33554443 right after n's 33554441. A value
    /// cannot be derived from a method's position.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition o()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554443)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.av, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ae);
    }
    
    /// <summary>
    /// Passes IntPtr.Zero as the import pointer, so unlike k through o no import enumerator is
    /// supplied. The outer metadata has two entries: a nested "Metadata" dictionary holding one
    /// AssemblyLicense entry, and the PartType integer.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition p()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("AssemblyLicense", "Diagnostics"), "PartType", (object)(33554444)), System.IntPtr.Zero, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.af);
    }
    
    /// <summary>
    /// Like p, supplies IntPtr.Zero for imports and only an export enumerator (ag). Its metadata is
    /// PartType alone.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition q()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554445)), System.IntPtr.Zero, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ag);
    }
    
    /// <summary>
    /// Same shape as k, pairing ImportsDefinitions0.aw with ExportsDefinitions0.ah.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition r()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554447)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.aw, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ah);
    }
    
    /// <summary>
    /// The nested metadata carries an ExportIdentifier string, the same value t uses, next to
    /// PartType. No import pointer is passed.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition s()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("ExportIdentifier", "{F5AF74FC-9D73-47B3-960B-9BF8AA829522}"), "PartType", (object)(33554448)), System.IntPtr.Zero, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ai);
    }
    
    /// <summary>
    /// Shares s's ExportIdentifier value but, unlike s, supplies an import enumerator (ax) as well
    /// as its export enumerator (aj).
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition t()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("ExportIdentifier", "{F5AF74FC-9D73-47B3-960B-9BF8AA829522}"), "PartType", (object)(33554449)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.ax, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.aj);
    }
    
    /// <summary>
    /// Same shape as k, with the ay/ak enumerator pair.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition u()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554453)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.ay, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ak);
    }
    
    /// <summary>
    /// Same shape as k, with the az/al enumerator pair.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition v()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554454)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.az, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.al);
    }
    
    /// <summary>
    /// The nested metadata records CreationPolicy.NonShared, boxed as object, keyed by the full
    /// name of the CreationPolicy type. PartType sits beside it in the outer dictionary.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition w()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.NonShared)), "PartType", (object)(33554465)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.ba, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.am);
    }
    
    /// <summary>
    /// Same shape as k, with the bb/an enumerator pair.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition x()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554477)), (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0.bb, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.an);
    }
    
    /// <summary>
    /// One of five factories, with p, q, s and z, that pass IntPtr.Zero instead of an
    /// import-enumerator pointer.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition y()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554504)), System.IntPtr.Zero, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ao);
    }
    
    /// <summary>
    /// Last factory; like y it supplies only an export enumerator (ap) and PartType metadata.
    /// </summary>
    unsafe public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition z()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)(33554514)), System.IntPtr.Zero, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ap);
    }
}
