/*
 * Supplies a composition catalog with fixed data: catalog metadata, an index from contract-name
 * strings to function pointers, and a constant identifier. It also exposes three factory hooks
 * through which part, import and export definitions are built. The three public delegate fields
 * must be assigned before any Create method runs, because each Create method only forwards its
 * arguments to one of them. GetCatalogIndex builds a fresh dictionary on each call; each value is
 * an array of parameterless function pointers typed delegate*<ComposablePartDefinition>, which
 * callers look up by exact contract string and call themselves. CreatePartDefinition instead takes
 * one-argument pointers and wraps them as the delegates PartDefinitionFactory expects. The only
 * state the methods share is the three delegate fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// All members are static, so the three factory fields are process-wide. Assigning one replaces it
/// for every later caller of the matching Create method, and each Create method reads its field at
/// call time. A host therefore has to set all three before the first part, import or export
/// definition is requested through this class.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Hook behind CreateExportDefinition. It receives the owning part definition first and the
    /// export's metadata dictionary second, and returns the built ExportDefinition. It stays null
    /// until assigned, and invoking a null delegate throws NullReferenceException, so it has to be
    /// set before any export is created.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, Object>, ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Import counterpart of ExportDefinitionFactory, reached only through CreateImportDefinition.
    /// It takes the same argument order, part definition first and metadata second, and has the
    /// same requirement to be assigned before use.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, Object>, ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Hook behind CreatePartDefinition. It takes the part's metadata plus two delegates that,
    /// given the part being built, yield that part's imports and exports. Either delegate arrives
    /// as null when the matching raw pointer was IntPtr.Zero, so any implementation assigned here
    /// has to accept null in those two positions.
    /// </summary>
    public static Func<IDictionary<string, Object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Passes both arguments through unchanged and returns the hook's result as is. No argument
    /// checks happen here, so a null part definition or null metadata reaches
    /// ExportDefinitionFactory as null.
    /// </summary>
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, Object> metadata)
    {
        // The field is read at call time, so reassigning the hook between two calls changes which
        // function builds the second export.
        return ExportDefinitionFactory(partDefinition, metadata);
    }

    /// <summary>
    /// Same forwarding shape as CreateExportDefinition, routed to ImportDefinitionFactory instead,
    /// with the same argument order and no checks of its own.
    /// </summary>
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, Object> metadata)
    {
        // There is no fallback when the hook is unassigned; the call fails with
        // NullReferenceException rather than returning null.
        return ImportDefinitionFactory(partDefinition, metadata);
    }

    /// <summary>
    /// Builds a part definition from its metadata and two optional raw function pointers. A nonzero
    /// importsFactory has to address a function taking a ComposablePartDefinition and returning
    /// IEnumerable&lt;ImportDefinition&gt;, and exportsFactory the same shape returning
    /// IEnumerable&lt;ExportDefinition&gt;. The cast is not checked against the real target, so a
    /// pointer of any other shape gives undefined behaviour once called. These one-argument
    /// pointers differ from the parameterless ones stored by GetCatalogIndex, so index entries
    /// cannot be passed here directly.
    /// </summary>
    internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, Object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
    {
        // Example: with importsFactory = IntPtr.Zero and a nonzero exportsFactory, this calls
        // PartDefinitionFactory(metadata, null, f), where f(part) casts exportsFactory to
        // delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> and calls it with
        // part. Each lambda captures its IntPtr and calls through it on every invocation, so no
        // result is cached here. Neither pointer is called until PartDefinitionFactory invokes one
        // of the delegates.
        return PartDefinitionFactory(metadata, (importsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importsFactory)(part)) : null, (exportsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportsFactory)(part)) : null);
    }

    /// <summary>
    /// Returns catalog-level metadata built from two top-level keys. One is the assembly key,
    /// paired with a nested StandardDictionaryGeneratorStub.d call. The other is the caching
    /// catalog-type key, paired with a Type. Whatever StandardDictionaryGeneratorStub.c returns is
    /// handed back without copying or wrapping.
    /// </summary>
    public static IDictionary<string, Object> GetCatalogMetadata()
    {
        // Every value here is a literal. The location, time stamp and full name are not read from
        // the loaded assembly at run time, so they stay as written even if the assembly file is
        // moved or rebuilt. The catalog-type entry passes typeof(CachedAssemblyCatalog), a Type
        // object rather than a type-name string, so code reading that entry receives a Type.
        return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\SystemDesign\\Distribution\\NationalInstruments.SystemDesigner.dll", "TimeStamp", 637334587901299730L, "FullName", "NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }

    /// <summary>
    /// Maps each contract-name string to the function pointers registered for it. Each pointer is
    /// typed delegate*&lt;ComposablePartDefinition&gt;, takes no argument, and has to be cast back
    /// to that exact type before being called. A caller wanting part definitions looks up a
    /// contract, casts each IntPtr and calls it. Nothing is invoked while the index is built, so
    /// building it runs none of the PartDefinitions0 members.
    /// </summary>
    public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        // A new dictionary is created on each call, so a caller that changes the result does not
        // affect later calls. It uses the default string comparer, so keys match only by exact,
        // case-sensitive ordinal comparison.
        Dictionary<string, IEnumerable<IntPtr>> index = new Dictionary<string, IEnumerable<IntPtr>>();
        // Each block below starts by aliasing index under a new local name. All these locals refer
        // to the same dictionary object, so every Add lands in the returned index. Pointing one
        // alias at a separate new Dictionary would drop that block's entry from the result without
        // any error.
        Dictionary<string, IEnumerable<IntPtr>> displayInfoBuilderIndex = index;
        // Contract strings are full type names and are compared exactly. A lookup with a shorter,
        // differently cased or differently qualified name finds no entry.
        string displayInfoBuilderContract = "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramCatalogDisplayInfoBuilder";
        // Applying & to a PartDefinitions0 member inside the unsafe method yields an unmanaged
        // function pointer, which is then stored as an IntPtr. Every entry in this method follows
        // that pattern, and the cast back to delegate*<ComposablePartDefinition> is the only type
        // information a caller has.
        IntPtr[] displayInfoBuilderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k) };
        // Dictionary.Add throws ArgumentException when the key is already present, so each
        // contract string can be added only once in this method. Registering another part for an
        // existing contract means extending that contract's array, not writing a second Add for
        // the same key.
        displayInfoBuilderIndex.Add(displayInfoBuilderContract, (IEnumerable<IntPtr>)displayInfoBuilderParts);
        Dictionary<string, IEnumerable<IntPtr>> pushCommandContentIndex = index;
        string pushCommandContentContract = "NationalInstruments.Shell.IPushCommandContent";
        // The value for this contract is a six-element array, enumerated in the listed order.
        // Consumers that walk it see the pointer taken from PartDefinitions0.l first and the one
        // from PartDefinitions0.rs last.
        IntPtr[] pushCommandContentParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ls), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rs)
        };
        // The array is stored behind an IEnumerable<IntPtr> reference without copying, so its
        // length is fixed once built. Adding an element means editing the initializer above.
        pushCommandContentIndex.Add(pushCommandContentContract, (IEnumerable<IntPtr>)pushCommandContentParts);
        Dictionary<string, IEnumerable<IntPtr>> symbolsExportIndex = index;
        string symbolsExportContract = "NationalInstruments.SourceModel.SymbolsExport";
        // The symbols-export contract lists sixteen pointers across the three initializer rows.
        // None of them is invoked here; each is only recorded for later lookup.
        IntPtr[] symbolsExportParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hr),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.js), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sk)
        };
        symbolsExportIndex.Add(symbolsExportContract, (IEnumerable<IntPtr>)symbolsExportParts);
        Dictionary<string, IEnumerable<IntPtr>> kindIndex = index;
        string kindContract = "NationalInstruments.SourceModel.Kind";
        // Example lookup: index[kindContract] returns this array. Casting its first element to
        // delegate*<ComposablePartDefinition> and calling it runs the function whose address was
        // taken from PartDefinitions0.n.
        IntPtr[] kindParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.br), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ce),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ch), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ct), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cw), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cy), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cz), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.da), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.db), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.de), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.di), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dl), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ds), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.du), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dw), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dy),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ea), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ee), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eo), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ep), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eq), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.er), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.es), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.et), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ev), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ew),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ex), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ey), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ez), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fa), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fc),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fe), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ff), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hw)
        };
        // After this Add the kind contract is bound for the rest of the method, so any later block
        // reusing the same string would throw at this dictionary.
        kindIndex.Add(kindContract, (IEnumerable<IntPtr>)kindParts);
        Dictionary<string, IEnumerable<IntPtr>> catalogBuilderIndex = index;
        string catalogBuilderContract = "NationalInstruments.SourceModel.ICatalogBuilder";
        // Two pointers for the catalog-builder contract, in order: the one from
        // PartDefinitions0.o, then the one from PartDefinitions0.ln.
        IntPtr[] catalogBuilderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ln) };
        catalogBuilderIndex.Add(catalogBuilderContract, (IEnumerable<IntPtr>)catalogBuilderParts);
        Dictionary<string, IEnumerable<IntPtr>> namespaceSchemaIndex = index;
        string namespaceSchemaContract = "NationalInstruments.DynamicProperties.INamespaceSchema";
        // Fifteen pointers for the namespace-schema contract, from PartDefinitions0.p through
        // PartDefinitions0.sj, in listed order.
        IntPtr[] namespaceSchemaParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fi), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fy), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fz),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ga), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ge), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hp),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hs), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ht), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sj)
        };
        namespaceSchemaIndex.Add(namespaceSchemaContract, (IEnumerable<IntPtr>)namespaceSchemaParts);
        Dictionary<string, IEnumerable<IntPtr>> softFrontPanelProviderIndex = index;
        string softFrontPanelProviderContract = "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider";
        // The soft-front-panel-provider contract has a single pointer, so callers enumerating this
        // value get exactly one part definition per call through it.
        IntPtr[] softFrontPanelProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q) };
        softFrontPanelProviderIndex.Add(softFrontPanelProviderContract, (IEnumerable<IntPtr>)softFrontPanelProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> softFrontPanelPageIndex = index;
        string softFrontPanelPageContract = "NationalInstruments.SoftFrontPanel.Launcher.SoftFrontPanelPage";
        // Another one-element array, here for the soft-front-panel-page contract. A single entry
        // is still wrapped in an array so every value in the index has the same
        // IEnumerable<IntPtr> shape.
        IntPtr[] softFrontPanelPageParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r) };
        softFrontPanelPageIndex.Add(softFrontPanelPageContract, (IEnumerable<IntPtr>)softFrontPanelPageParts);
        Dictionary<string, IEnumerable<IntPtr>> subpageFactoryIndex = index;
        string subpageFactoryContract = "NationalInstruments.Shell.Launcher.View.SubpageFactory";
        // One pointer for the subpage-factory contract, taken from PartDefinitions0.s.
        IntPtr[] subpageFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s) };
        subpageFactoryIndex.Add(subpageFactoryContract, (IEnumerable<IntPtr>)subpageFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> catalogIndex = index;
        string catalogContract = "NationalInstruments.SourceModel.ICatalog";
        // The pointer from PartDefinitions0.t also appears under the registration-strategy-factory
        // contract. The same IntPtr value is stored in both arrays, so both lookups reach the same
        // function.
        IntPtr[] catalogParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t) };
        catalogIndex.Add(catalogContract, (IEnumerable<IntPtr>)catalogParts);
        Dictionary<string, IEnumerable<IntPtr>> registrationStrategyFactoryIndex = index;
        string registrationStrategyFactoryContract = "NationalInstruments.SourceModel.IMetadataRegistrationStrategyFactory";
        // Three pointers: t, shared with the catalog contract above, then gc, which also serves
        // the display-info-registry contract, and jk.
        IntPtr[] registrationStrategyFactoryParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jk)
        };
        registrationStrategyFactoryIndex.Add(registrationStrategyFactoryContract, (IEnumerable<IntPtr>)registrationStrategyFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> metadataRegistryIndex = index;
        string metadataRegistryContract = "NationalInstruments.SourceModel.IMetadataRegistry";
        // One pointer for the metadata-registry contract, from PartDefinitions0.v.
        IntPtr[] metadataRegistryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v) };
        metadataRegistryIndex.Add(metadataRegistryContract, (IEnumerable<IntPtr>)metadataRegistryParts);
        Dictionary<string, IEnumerable<IntPtr>> processServiceBuilderIndex = index;
        string processServiceBuilderContract = "NationalInstruments.SourceModel.IProcessServiceBuilder";
        // The process-service-builder contract lists fifty-four pointers, six per initializer row
        // across nine rows. This is one of the larger arrays in the method.
        IntPtr[] processServiceBuilderParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.be), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ed), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ef), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ek),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.en), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fw), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gz),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hy), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.id), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ig),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.io), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ix), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iy), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jj),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.km), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kn), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.le), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.li), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.md), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ri),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ro), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rq)
        };
        // A caller resolving this contract makes one call per element. With this array that is
        // fifty-four calls, each through a different function pointer.
        processServiceBuilderIndex.Add(processServiceBuilderContract, (IEnumerable<IntPtr>)processServiceBuilderParts);
        Dictionary<string, IEnumerable<IntPtr>> xmlParserFactoryIndex = index;
        string xmlParserFactoryContract = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod";
        // Forty-four pointers for the XML-parser-factory contract. Six of them, gd, gg, ij, kv, lm
        // and rw, are also registered under other contracts further down, so editing one of those
        // entries here affects only this contract's array, not theirs.
        IntPtr[] xmlParserFactoryParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gh),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.go), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ij), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ja),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.je), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jy), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ks), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lc),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ll), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lo), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.me), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rw), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sl)
        };
        // Each array literal is separate, so removing a shared pointer from this list leaves its
        // other registrations in place.
        xmlParserFactoryIndex.Add(xmlParserFactoryContract, (IEnumerable<IntPtr>)xmlParserFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> bucketFilteredRulesIndex = index;
        string bucketFilteredRulesContract = "NationalInstruments.SourceModel.IBucketFilteredRules";
        // Four pointers for the bucket-filtered-rules contract, from ae to ah in listed order.
        IntPtr[] bucketFilteredRulesParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah)
        };
        bucketFilteredRulesIndex.Add(bucketFilteredRulesContract, (IEnumerable<IntPtr>)bucketFilteredRulesParts);
        Dictionary<string, IEnumerable<IntPtr>> transactionCachesIndex = index;
        string transactionCachesContract = "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches";
        // Three pointers for the filtered-transaction-caches contract: ai, aj and ak.
        IntPtr[] transactionCachesParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak)
        };
        transactionCachesIndex.Add(transactionCachesContract, (IEnumerable<IntPtr>)transactionCachesParts);
        Dictionary<string, IEnumerable<IntPtr>> curatorIndex = index;
        string curatorContract = "NationalInstruments.SourceModel.ICurator";
        // Single pointer for the curator contract, from PartDefinitions0.al.
        IntPtr[] curatorParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al) };
        curatorIndex.Add(curatorContract, (IEnumerable<IntPtr>)curatorParts);
        Dictionary<string, IEnumerable<IntPtr>> symbolRegistryIndex = index;
        string symbolRegistryContract = "NationalInstruments.SourceModel.IDynamicPropertySymbolRegistry";
        // PartDefinitions0.am backs both the dynamic-property symbol registry here and the symbol
        // factory contract that follows, each through its own one-element array.
        IntPtr[] symbolRegistryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am) };
        symbolRegistryIndex.Add(symbolRegistryContract, (IEnumerable<IntPtr>)symbolRegistryParts);
        Dictionary<string, IEnumerable<IntPtr>> symbolFactoryIndex = index;
        string symbolFactoryContract = "NationalInstruments.SourceModel.Persistence.ISymbolFactory";
        // Second registration of the am pointer, this time for the symbol-factory contract. Both
        // arrays hold the same IntPtr value.
        IntPtr[] symbolFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am) };
        symbolFactoryIndex.Add(symbolFactoryContract, (IEnumerable<IntPtr>)symbolFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> kindRegistryIndex = index;
        string kindRegistryContract = "NationalInstruments.SourceModel.IKindRegistry";
        // One pointer for the kind-registry contract, from PartDefinitions0.au. It is a separate
        // key from the kind contract, whose array is far larger.
        IntPtr[] kindRegistryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au) };
        kindRegistryIndex.Add(kindRegistryContract, (IEnumerable<IntPtr>)kindRegistryParts);
        Dictionary<string, IEnumerable<IntPtr>> catalogItemExportIndex = index;
        string catalogItemExportContract = "NationalInstruments.SourceModel.ICatalogItemExport";
        // Seventeen pointers for the catalog-item-export contract, bn through cp, then hu.
        IntPtr[] catalogItemExportParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bo), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bs), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bw), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ci), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ck), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cl),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.co), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hu)
        };
        catalogItemExportIndex.Add(catalogItemExportContract, (IEnumerable<IntPtr>)catalogItemExportParts);
        Dictionary<string, IEnumerable<IntPtr>> gpibHelperIndex = index;
        string gpibHelperContract = "NationalInstruments.SystemModel.IGpibInterfaceHighLevelHelper";
        // This starts a run of eight high-level-helper contracts: gpib, serial, network,
        // accessory, chassis, connector, module and device. Each gets exactly one pointer, and
        // each pointer is different: ca, ec, eg, eh, ei, ej, el, em.
        IntPtr[] gpibHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ca) };
        gpibHelperIndex.Add(gpibHelperContract, (IEnumerable<IntPtr>)gpibHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> serialHelperIndex = index;
        string serialHelperContract = "NationalInstruments.SystemModel.ISerialInterfaceHighLevelHelper";
        // Serial helper pointer, from PartDefinitions0.ec; it is not listed under any of the other
        // helper contracts.
        IntPtr[] serialHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ec) };
        serialHelperIndex.Add(serialHelperContract, (IEnumerable<IntPtr>)serialHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> networkHelperIndex = index;
        string networkHelperContract = "NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper";
        // Network helper pointer, from PartDefinitions0.eg.
        IntPtr[] networkHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eg) };
        networkHelperIndex.Add(networkHelperContract, (IEnumerable<IntPtr>)networkHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> accessoryHelperIndex = index;
        string accessoryHelperContract = "NationalInstruments.SystemModel.IAccessoryHighLevelHelper";
        // Accessory helper pointer, from PartDefinitions0.eh.
        IntPtr[] accessoryHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eh) };
        accessoryHelperIndex.Add(accessoryHelperContract, (IEnumerable<IntPtr>)accessoryHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> chassisHelperIndex = index;
        string chassisHelperContract = "NationalInstruments.SystemModel.IChassisHighLevelHelper";
        // Chassis helper pointer, from PartDefinitions0.ei.
        IntPtr[] chassisHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ei) };
        chassisHelperIndex.Add(chassisHelperContract, (IEnumerable<IntPtr>)chassisHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> connectorHelperIndex = index;
        string connectorHelperContract = "NationalInstruments.SystemModel.IConnectorHighLevelHelper";
        // Connector helper pointer, from PartDefinitions0.ej.
        IntPtr[] connectorHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ej) };
        connectorHelperIndex.Add(connectorHelperContract, (IEnumerable<IntPtr>)connectorHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> moduleHelperIndex = index;
        string moduleHelperContract = "NationalInstruments.SystemModel.IModuleHighLevelHelper";
        // Module helper pointer, from PartDefinitions0.el.
        IntPtr[] moduleHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.el) };
        moduleHelperIndex.Add(moduleHelperContract, (IEnumerable<IntPtr>)moduleHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> deviceHelperIndex = index;
        string deviceHelperContract = "NationalInstruments.SystemModel.IDeviceHighLevelHelper";
        // Device helper pointer, from PartDefinitions0.em, the last of the eight helper entries.
        IntPtr[] deviceHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.em) };
        deviceHelperIndex.Add(deviceHelperContract, (IEnumerable<IntPtr>)deviceHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> dfirBuilderRegistryIndex = index;
        string dfirBuilderRegistryContract = "NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry";
        // One pointer for the DFIR-builder-registry contract, from PartDefinitions0.fj.
        IntPtr[] dfirBuilderRegistryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fj) };
        dfirBuilderRegistryIndex.Add(dfirBuilderRegistryContract, (IEnumerable<IntPtr>)dfirBuilderRegistryParts);
        Dictionary<string, IEnumerable<IntPtr>> filteredRuleIndex = index;
        string filteredRuleContract = "NationalInstruments.SourceModel.FilteredRule";
        // Thirteen pointers for the filtered-rule contract, fl through lb. This key is distinct
        // from the bucket-filtered-rules contract added earlier.
        IntPtr[] filteredRuleParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jo),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.la),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lb)
        };
        filteredRuleIndex.Add(filteredRuleContract, (IEnumerable<IntPtr>)filteredRuleParts);
        Dictionary<string, IEnumerable<IntPtr>> envoyServiceFactoryIndex = index;
        string envoyServiceFactoryContract = "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory";
        // Twenty-six pointers for the envoy-service-factory contract. The one from
        // PartDefinitions0.gn is also registered under the wiring-metadata contract.
        IntPtr[] envoyServiceFactoryParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fo), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fs), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fv), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ic), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ii), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ik), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.il), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.im),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ip), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ir), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ji), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jw), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ka), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ko), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ku), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lk),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rn)
        };
        envoyServiceFactoryIndex.Add(envoyServiceFactoryContract, (IEnumerable<IntPtr>)envoyServiceFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> dynamicEnvoyServiceFactoryIndex = index;
        string dynamicEnvoyServiceFactoryContract = "NationalInstruments.SourceModel.Envoys.IDynamicEnvoyServiceFactory";
        // The dynamic envoy-service-factory contract is a separate key with its own single
        // pointer, ft. That pointer is not in the envoy-service-factory array above, so a lookup
        // of one contract never returns the other's parts.
        IntPtr[] dynamicEnvoyServiceFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ft) };
        dynamicEnvoyServiceFactoryIndex.Add(dynamicEnvoyServiceFactoryContract, (IEnumerable<IntPtr>)dynamicEnvoyServiceFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> catalogItemDisplayInfoIndex = index;
        string catalogItemDisplayInfoContract = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        // Nine pointers for the catalog-item-display-info contract, fx through gy, then kw.
        IntPtr[] catalogItemDisplayInfoParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gw), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gy), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kw)
        };
        catalogItemDisplayInfoIndex.Add(catalogItemDisplayInfoContract, (IEnumerable<IntPtr>)catalogItemDisplayInfoParts);
        Dictionary<string, IEnumerable<IntPtr>> featureTogglesProviderIndex = index;
        string featureTogglesProviderContract = "NationalInstruments.FeatureToggles.IFeatureTogglesProvider";
        // One pointer for the feature-toggles-provider contract, from PartDefinitions0.gb.
        IntPtr[] featureTogglesProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gb) };
        featureTogglesProviderIndex.Add(featureTogglesProviderContract, (IEnumerable<IntPtr>)featureTogglesProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> displayInfoRegistryIndex = index;
        string displayInfoRegistryContract = "NationalInstruments.SystemDiagram.SourceModel.ICatalogDisplayInfoRegistry";
        // The gc pointer here is the same value already listed under the
        // registration-strategy-factory contract.
        IntPtr[] displayInfoRegistryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gc) };
        displayInfoRegistryIndex.Add(displayInfoRegistryContract, (IEnumerable<IntPtr>)displayInfoRegistryParts);
        Dictionary<string, IEnumerable<IntPtr>> systemDesignDefinitionIndex = index;
        string systemDesignDefinitionContract = "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDesignDefinition";
        // The gd pointer serves three contracts in this method: the XML-parser factory, this
        // system-design-definition contract and the "ExportDefinitionFactory" key that follows.
        IntPtr[] systemDesignDefinitionParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gd) };
        systemDesignDefinitionIndex.Add(systemDesignDefinitionContract, (IEnumerable<IntPtr>)systemDesignDefinitionParts);
        Dictionary<string, IEnumerable<IntPtr>> exportDefinitionFactoryIndex = index;
        // This key is a bare string, not a namespace-qualified type name, so a lookup has to use
        // exactly "ExportDefinitionFactory". Nothing in the code ties the key to the field of the
        // same name; the two are related only by spelling.
        string exportDefinitionFactoryContract = "ExportDefinitionFactory";
        // Four pointers, gd, ij, kv and lm. Each is also listed under the XML-parser-factory
        // contract, and kv and lm are registered again further down under the
        // live-system-definition and target-model contracts.
        IntPtr[] exportDefinitionFactoryParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ij), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lm)
        };
        exportDefinitionFactoryIndex.Add(exportDefinitionFactoryContract, (IEnumerable<IntPtr>)exportDefinitionFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> exposedPropertySymbolsIndex = index;
        // The gg pointer is also in the XML-parser-factory array. This attribute-named contract is
        // the only other place it appears.
        string exposedPropertySymbolsContract = "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute";
        IntPtr[] exposedPropertySymbolsParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gg) };
        exposedPropertySymbolsIndex.Add(exposedPropertySymbolsContract, (IEnumerable<IntPtr>)exposedPropertySymbolsParts);
        Dictionary<string, IEnumerable<IntPtr>> paletteCategoryExportIndex = index;
        string paletteCategoryExportContract = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // The palette-category-export contract begins with gi, ky, ld, lf and mj and then runs
        // through a long ordered sequence ending at qy. The array length alone sets how many parts
        // a caller gets from this lookup.
        IntPtr[] paletteCategoryExportParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gi), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ky), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ld), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mk),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ml), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mo), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ms), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.my), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.na), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nc), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ne), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ng), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ni), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.no),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.np), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ns), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nu), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nw), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ny), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.nz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oa),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ob), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.od), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oe), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.of), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.og),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oi), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ok), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ol), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.om),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oo), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.op), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.os), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ot), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ou), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ov), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ow), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ox), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oy), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.oz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pa), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pe), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pg), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ph), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pi), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pk), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pl), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pm),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.po), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pq), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ps), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pw), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.px), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.py),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.pz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qa), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qb), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qd), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qe),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qh), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qi), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qj), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qk), 
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ql), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qm), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qo), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qp), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qs), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qt), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qu), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qx), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.qy)
        };
        // Adding this large array costs no calls at build time; only the pointers are stored until
        // a caller resolves the contract.
        paletteCategoryExportIndex.Add(paletteCategoryExportContract, (IEnumerable<IntPtr>)paletteCategoryExportParts);
        Dictionary<string, IEnumerable<IntPtr>> wiringMetadataIndex = index;
        string wiringMetadataContract = "NationalInstruments.SourceModel.IWiringMetadata";
        // Two pointers: gn, shared with the envoy-service-factory contract, and lj, shared with
        // the wire-routing-algorithm contract.
        IntPtr[] wiringMetadataParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lj) };
        wiringMetadataIndex.Add(wiringMetadataContract, (IEnumerable<IntPtr>)wiringMetadataParts);
        Dictionary<string, IEnumerable<IntPtr>> documentAndFileTypeKeyIndex = index;
        string documentAndFileTypeKeyContract = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
        // Three pointers for the document-and-file-type-key contract: gs, ia and mf.
        IntPtr[] documentAndFileTypeKeyParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gs), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ia), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mf) };
        documentAndFileTypeKeyIndex.Add(documentAndFileTypeKeyContract, (IEnumerable<IntPtr>)documentAndFileTypeKeyParts);
        Dictionary<string, IEnumerable<IntPtr>> systemDesignDocumentIndex = index;
        string systemDesignDocumentContract = "NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument";
        // One pointer for the system-design-document contract, from PartDefinitions0.gt.
        IntPtr[] systemDesignDocumentParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gt) };
        systemDesignDocumentIndex.Add(systemDesignDocumentContract, (IEnumerable<IntPtr>)systemDesignDocumentParts);
        Dictionary<string, IEnumerable<IntPtr>> paletteLoaderIndex = index;
        string paletteLoaderContract = "NationalInstruments.SourceModel.IPaletteLoader";
        // Three pointers for the palette-loader contract, ha, mc and rx, enumerated in that order.
        IntPtr[] paletteLoaderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ha), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mc), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rx) };
        paletteLoaderIndex.Add(paletteLoaderContract, (IEnumerable<IntPtr>)paletteLoaderParts);
        Dictionary<string, IEnumerable<IntPtr>> paletteTypeIndex = index;
        string paletteTypeContract = "NationalInstruments.SourceModel.IPaletteType";
        // One pointer for the palette-type contract, from PartDefinitions0.hb.
        IntPtr[] paletteTypeParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hb) };
        paletteTypeIndex.Add(paletteTypeContract, (IEnumerable<IntPtr>)paletteTypeParts);
        Dictionary<string, IEnumerable<IntPtr>> eventSourceProviderIndex = index;
        string eventSourceProviderContract = "NationalInstruments.Core.IEventSourceProvider";
        // One pointer for the event-source-provider contract, from PartDefinitions0.hc.
        IntPtr[] eventSourceProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hc) };
        eventSourceProviderIndex.Add(eventSourceProviderContract, (IEnumerable<IntPtr>)eventSourceProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> remoteSystemsSupportCheckerIndex = index;
        string remoteSystemsSupportCheckerContract = "NationalInstruments.SystemManagement.RemoteSystemsSupportChecker";
        // One pointer for the remote-systems-support-checker contract, from PartDefinitions0.hd.
        IntPtr[] remoteSystemsSupportCheckerParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hd) };
        remoteSystemsSupportCheckerIndex.Add(remoteSystemsSupportCheckerContract, (IEnumerable<IntPtr>)remoteSystemsSupportCheckerParts);
        Dictionary<string, IEnumerable<IntPtr>> deviceStatusUpdaterIndex = index;
        string deviceStatusUpdaterContract = "NationalInstruments.SystemManagement.IDeviceStatusUpdater";
        // One pointer for the device-status-updater contract, from PartDefinitions0.he.
        IntPtr[] deviceStatusUpdaterParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.he) };
        deviceStatusUpdaterIndex.Add(deviceStatusUpdaterContract, (IEnumerable<IntPtr>)deviceStatusUpdaterParts);
        Dictionary<string, IEnumerable<IntPtr>> hardwareIdentifierMapIndex = index;
        string hardwareIdentifierMapContract = "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap";
        // One pointer for the hardware-identifier map contract, from PartDefinitions0.hi.
        IntPtr[] hardwareIdentifierMapParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hi) };
        hardwareIdentifierMapIndex.Add(hardwareIdentifierMapContract, (IEnumerable<IntPtr>)hardwareIdentifierMapParts);
        Dictionary<string, IEnumerable<IntPtr>> discoveryCreationServiceIndex = index;
        // This key carries a parenthesized type name after the contract name. Under ordinal
        // comparison, the plain name without the parenthesized part is a different key and finds
        // nothing.
        string discoveryCreationServiceContract = "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemManagement.INetworkConfigurationBackEnd)";
        IntPtr[] discoveryCreationServiceParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj) };
        discoveryCreationServiceIndex.Add(discoveryCreationServiceContract, (IEnumerable<IntPtr>)discoveryCreationServiceParts);
        Dictionary<string, IEnumerable<IntPtr>> discoveryManagerIndex = index;
        string discoveryManagerContract = "NationalInstruments.SystemManagement.IDiscoveryManager";
        // PartDefinitions0.hm is registered under three consecutive contracts: discovery manager,
        // deployment manager and disconnected-resource refresh. Each has its own one-element array
        // holding the same pointer value.
        IntPtr[] discoveryManagerParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hm) };
        discoveryManagerIndex.Add(discoveryManagerContract, (IEnumerable<IntPtr>)discoveryManagerParts);
        Dictionary<string, IEnumerable<IntPtr>> deploymentManagerIndex = index;
        string deploymentManagerContract = "NationalInstruments.SystemManagement.IDeploymentManager";
        // Second of the three hm registrations. Removing it affects only lookups of the
        // deployment-manager contract.
        IntPtr[] deploymentManagerParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hm) };
        deploymentManagerIndex.Add(deploymentManagerContract, (IEnumerable<IntPtr>)deploymentManagerParts);
        Dictionary<string, IEnumerable<IntPtr>> disconnectedResourceRefreshIndex = index;
        string disconnectedResourceRefreshContract = "NationalInstruments.SystemManagement.IDisconnectedResourceRefresh";
        // Third hm registration. A caller resolving all three contracts calls the same function
        // three times, once per lookup, because no result is shared at this level.
        IntPtr[] disconnectedResourceRefreshParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hm) };
        disconnectedResourceRefreshIndex.Add(disconnectedResourceRefreshContract, (IEnumerable<IntPtr>)disconnectedResourceRefreshParts);
        Dictionary<string, IEnumerable<IntPtr>> discoveryBackEndFactoryIndex = index;
        string discoveryBackEndFactoryContract = "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory";
        // Two pointers for the discovery-back-end-factory contract: hn, then ho.
        IntPtr[] discoveryBackEndFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hn), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ho) };
        discoveryBackEndFactoryIndex.Add(discoveryBackEndFactoryContract, (IEnumerable<IntPtr>)discoveryBackEndFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> discoveryCatalogIndex = index;
        string discoveryCatalogContract = "NationalInstruments.SystemManagement.IDiscoveryCatalog";
        // One pointer for the discovery-catalog contract, from PartDefinitions0.hq.
        IntPtr[] discoveryCatalogParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hq) };
        discoveryCatalogIndex.Add(discoveryCatalogContract, (IEnumerable<IntPtr>)discoveryCatalogParts);
        Dictionary<string, IEnumerable<IntPtr>> provideViewModelsIndex = index;
        string provideViewModelsContract = "NationalInstruments.Shell.IProvideViewModels";
        // Six pointers for the provide-view-models contract: hz, lz, ry, rz, sa and sb.
        IntPtr[] provideViewModelsParts = new IntPtr[]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ry), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sa), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sb)
        };
        provideViewModelsIndex.Add(provideViewModelsContract, (IEnumerable<IntPtr>)provideViewModelsParts);
        Dictionary<string, IEnumerable<IntPtr>> sourceFileDocumentIndex = index;
        string sourceFileDocumentContract = "NationalInstruments.Shell.SourceFileDocument";
        // One pointer for the source-file-document contract, from PartDefinitions0.ib.
        IntPtr[] sourceFileDocumentParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ib) };
        sourceFileDocumentIndex.Add(sourceFileDocumentContract, (IEnumerable<IntPtr>)sourceFileDocumentParts);
        Dictionary<string, IEnumerable<IntPtr>> facadeFactoryIndex = index;
        string facadeFactoryContract = "NationalInstruments.MetaDiagram.SourceModel.IFacadeFactory";
        // Three pointers for the facade-factory contract: ie, ju and jv.
        IntPtr[] facadeFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ie), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ju), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jv) };
        facadeFactoryIndex.Add(facadeFactoryContract, (IEnumerable<IntPtr>)facadeFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> stringResourceProviderIndex = index;
        string stringResourceProviderContract = "NationalInstruments.CommonModel.IStringResourceProvider";
        // Two pointers for the string-resource-provider contract: ih and it.
        IntPtr[] stringResourceProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ih), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.it) };
        stringResourceProviderIndex.Add(stringResourceProviderContract, (IEnumerable<IntPtr>)stringResourceProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> launcherTemplateContentIndex = index;
        // Another bare, unqualified key. The lookup string must be exactly
        // "ProvidesLauncherTemplateContent", including case.
        string launcherTemplateContentContract = "ProvidesLauncherTemplateContent";
        IntPtr[] launcherTemplateContentParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iu) };
        launcherTemplateContentIndex.Add(launcherTemplateContentContract, (IEnumerable<IntPtr>)launcherTemplateContentParts);
        Dictionary<string, IEnumerable<IntPtr>> leafFactoryIndex = index;
        string leafFactoryContract = "NationalInstruments.Shell.Launcher.View.ILeafFactory";
        // Two pointers for the leaf-factory contract: iv and iw.
        IntPtr[] leafFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iv), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iw) };
        leafFactoryIndex.Add(leafFactoryContract, (IEnumerable<IntPtr>)leafFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> distributionMemberContentTypeIndex = index;
        string distributionMemberContentTypeContract = "NationalInstruments.MocCommon.Distributions.SourceModel.IDistributionMemberContentType";
        // One pointer for the distribution-member-content-type contract, from PartDefinitions0.jd.
        IntPtr[] distributionMemberContentTypeParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jd) };
        distributionMemberContentTypeIndex.Add(distributionMemberContentTypeContract, (IEnumerable<IntPtr>)distributionMemberContentTypeParts);
        Dictionary<string, IEnumerable<IntPtr>> matchmakerControllerFactoryIndex = index;
        string matchmakerControllerFactoryContract = "NationalInstruments.SystemManagement.IHardwareMatchmakerControllerFactory";
        // Two pointers for the hardware-matchmaker-controller-factory contract: jz and kd.
        IntPtr[] matchmakerControllerFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jz), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kd) };
        matchmakerControllerFactoryIndex.Add(matchmakerControllerFactoryContract, (IEnumerable<IntPtr>)matchmakerControllerFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> featureVisibilityEnabledIndex = index;
        string featureVisibilityEnabledContract = "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled";
        // One pointer for the feature-visibility-enabled contract, from PartDefinitions0.ke.
        IntPtr[] featureVisibilityEnabledParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ke) };
        featureVisibilityEnabledIndex.Add(featureVisibilityEnabledContract, (IEnumerable<IntPtr>)featureVisibilityEnabledParts);
        Dictionary<string, IEnumerable<IntPtr>> layoutProviderIndex = index;
        string layoutProviderContract = "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramLayoutProvider";
        // One pointer for the layout-provider contract, from PartDefinitions0.kg.
        IntPtr[] layoutProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kg) };
        layoutProviderIndex.Add(layoutProviderContract, (IEnumerable<IntPtr>)layoutProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> anchoringMapIndex = index;
        string anchoringMapContract = "NationalInstruments.SystemDiagram.SourceModel.IAnchoringMap";
        // One pointer for the anchoring-map contract, from PartDefinitions0.ki.
        IntPtr[] anchoringMapParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ki) };
        anchoringMapIndex.Add(anchoringMapContract, (IEnumerable<IntPtr>)anchoringMapParts);
        Dictionary<string, IEnumerable<IntPtr>> imageUsageRegisterIndex = index;
        string imageUsageRegisterContract = "NationalInstruments.SystemDiagram.SourceModel.IImageUsageRegister";
        // One pointer for the image-usage-register contract, from PartDefinitions0.kp.
        IntPtr[] imageUsageRegisterParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kp) };
        imageUsageRegisterIndex.Add(imageUsageRegisterContract, (IEnumerable<IntPtr>)imageUsageRegisterParts);
        Dictionary<string, IEnumerable<IntPtr>> liveSystemDefinitionIndex = index;
        string liveSystemDefinitionContract = "NationalInstruments.SystemDiagram.SourceModel.LiveSystemDefinition";
        // Third registration of kv, after the XML-parser-factory and "ExportDefinitionFactory"
        // entries.
        IntPtr[] liveSystemDefinitionParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kv) };
        liveSystemDefinitionIndex.Add(liveSystemDefinitionContract, (IEnumerable<IntPtr>)liveSystemDefinitionParts);
        Dictionary<string, IEnumerable<IntPtr>> wireRoutingAlgorithmIndex = index;
        string wireRoutingAlgorithmContract = "NationalInstruments.SourceModel.IWireRoutingAlgorithm";
        // Second registration of lj, which also appears under the wiring-metadata contract.
        IntPtr[] wireRoutingAlgorithmParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lj) };
        wireRoutingAlgorithmIndex.Add(wireRoutingAlgorithmContract, (IEnumerable<IntPtr>)wireRoutingAlgorithmParts);
        Dictionary<string, IEnumerable<IntPtr>> targetModelIndex = index;
        string targetModelContract = "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramTargetModel";
        // Third registration of lm, after the XML-parser-factory and "ExportDefinitionFactory"
        // entries.
        IntPtr[] targetModelParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lm) };
        targetModelIndex.Add(targetModelContract, (IEnumerable<IntPtr>)targetModelParts);
        Dictionary<string, IEnumerable<IntPtr>> distributionContentProviderIndex = index;
        string distributionContentProviderContract = "NationalInstruments.MocCommon.Distributions.Design.IDistributionMemberContentTypeContentProvider";
        // One pointer for the distribution content-provider contract, from PartDefinitions0.lt.
        IntPtr[] distributionContentProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lt) };
        distributionContentProviderIndex.Add(distributionContentProviderContract, (IEnumerable<IntPtr>)distributionContentProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> filesAndFoldersBlacklistIndex = index;
        string filesAndFoldersBlacklistContract = "NationalInstruments.SourceModel.IFilesAndFoldersBlacklist";
        // One pointer for the files-and-folders contract, from PartDefinitions0.lu.
        IntPtr[] filesAndFoldersBlacklistParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lu) };
        filesAndFoldersBlacklistIndex.Add(filesAndFoldersBlacklistContract, (IEnumerable<IntPtr>)filesAndFoldersBlacklistParts);
        Dictionary<string, IEnumerable<IntPtr>> viewModelFactoryIndex = index;
        string viewModelFactoryContract = "NationalInstruments.Shell.IViewModelFactory";
        // One pointer for the view-model-factory contract, from PartDefinitions0.lw.
        IntPtr[] viewModelFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.lw) };
        viewModelFactoryIndex.Add(viewModelFactoryContract, (IEnumerable<IntPtr>)viewModelFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> targetSelectorSectionIndex = index;
        string targetSelectorSectionContract = "NationalInstruments.Shell.ITargetSelectorSection";
        // One pointer for the target-selector-section contract, from PartDefinitions0.ly.
        IntPtr[] targetSelectorSectionParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ly) };
        targetSelectorSectionIndex.Add(targetSelectorSectionContract, (IEnumerable<IntPtr>)targetSelectorSectionParts);
        Dictionary<string, IEnumerable<IntPtr>> nonProjectHardwareItemProviderIndex = index;
        string nonProjectHardwareItemProviderContract = "NationalInstruments.SystemManagement.IDistributableNonProjectHardwareItemProvider";
        // One pointer for the non-project hardware-item-provider contract, from
        // PartDefinitions0.ma.
        IntPtr[] nonProjectHardwareItemProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ma) };
        nonProjectHardwareItemProviderIndex.Add(nonProjectHardwareItemProviderContract, (IEnumerable<IntPtr>)nonProjectHardwareItemProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> distributionGroupFactoryIndex = index;
        string distributionGroupFactoryContract = "NationalInstruments.MocCommon.Distributions.Design.DistributionGroupFactory";
        // One pointer for the distribution-group-factory contract, from PartDefinitions0.mb.
        IntPtr[] distributionGroupFactoryParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mb) };
        distributionGroupFactoryIndex.Add(distributionGroupFactoryContract, (IEnumerable<IntPtr>)distributionGroupFactoryParts);
        Dictionary<string, IEnumerable<IntPtr>> typeServiceProviderIndex = index;
        string typeServiceProviderContract = "NationalInstruments.SourceModel.ITypeServiceProvider";
        // One pointer for the type-service-provider contract, from PartDefinitions0.mi.
        IntPtr[] typeServiceProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.mi) };
        typeServiceProviderIndex.Add(typeServiceProviderContract, (IEnumerable<IntPtr>)typeServiceProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> documentSwitcherIndex = index;
        string documentSwitcherContract = "NationalInstruments.SystemDiagram.Design.DocumentSwitcher";
        // Two pointers for the document-switcher contract: ra and rb.
        IntPtr[] documentSwitcherParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ra), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rb) };
        documentSwitcherIndex.Add(documentSwitcherContract, (IEnumerable<IntPtr>)documentSwitcherParts);
        Dictionary<string, IEnumerable<IntPtr>> anchoringHelperIndex = index;
        string anchoringHelperContract = "NationalInstruments.SystemDiagram.Design.AnchoringHelper";
        // One pointer for the anchoring-helper contract, from PartDefinitions0.re. This key
        // differs from the anchoring-map key added earlier.
        IntPtr[] anchoringHelperParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.re) };
        anchoringHelperIndex.Add(anchoringHelperContract, (IEnumerable<IntPtr>)anchoringHelperParts);
        Dictionary<string, IEnumerable<IntPtr>> shapeBuilderIndex = index;
        string shapeBuilderContract = "NationalInstruments.Design.IShapeBuilder";
        // One pointer for the shape-builder contract, from PartDefinitions0.rf.
        IntPtr[] shapeBuilderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rf) };
        shapeBuilderIndex.Add(shapeBuilderContract, (IEnumerable<IntPtr>)shapeBuilderParts);
        Dictionary<string, IEnumerable<IntPtr>> liveSystemDocumentIndex = index;
        string liveSystemDocumentContract = "NationalInstruments.SystemDiagram.Design.LiveSystemDocument";
        // One pointer for the live-system-document contract, from PartDefinitions0.rm.
        IntPtr[] liveSystemDocumentParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rm) };
        liveSystemDocumentIndex.Add(liveSystemDocumentContract, (IEnumerable<IntPtr>)liveSystemDocumentParts);
        Dictionary<string, IEnumerable<IntPtr>> contextHelpContentProviderIndex = index;
        string contextHelpContentProviderContract = "NationalInstruments.ContextualHelp.IContextHelpContentProvider";
        // Two pointers for the context-help-content-provider contract: rr and sc.
        IntPtr[] contextHelpContentProviderParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rr), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sc) };
        contextHelpContentProviderIndex.Add(contextHelpContentProviderContract, (IEnumerable<IntPtr>)contextHelpContentProviderParts);
        Dictionary<string, IEnumerable<IntPtr>> projectExplorerInitializationIndex = index;
        string projectExplorerInitializationContract = "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization";
        // PartDefinitions0.rt backs both the project-explorer-initialization contract here and the
        // project-initialization contract next.
        IntPtr[] projectExplorerInitializationParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rt) };
        projectExplorerInitializationIndex.Add(projectExplorerInitializationContract, (IEnumerable<IntPtr>)projectExplorerInitializationParts);
        Dictionary<string, IEnumerable<IntPtr>> projectInitializationIndex = index;
        string projectInitializationContract = "NationalInstruments.SourceModel.Envoys.IProjectInitialization";
        // Second rt registration. It has the same pointer value in a separate array under a
        // different key.
        IntPtr[] projectInitializationParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rt) };
        projectInitializationIndex.Add(projectInitializationContract, (IEnumerable<IntPtr>)projectInitializationParts);
        Dictionary<string, IEnumerable<IntPtr>> hitActionsIndex = index;
        string hitActionsContract = "NationalInstruments.Search.HitActions";
        // ru serves both the hit-actions contract and the hit-actions-metadata contract that
        // follows.
        IntPtr[] hitActionsParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ru) };
        hitActionsIndex.Add(hitActionsContract, (IEnumerable<IntPtr>)hitActionsParts);
        Dictionary<string, IEnumerable<IntPtr>> hitActionsMetadataIndex = index;
        string hitActionsMetadataContract = "NationalInstruments.Search.IHitActionsMetadata";
        IntPtr[] hitActionsMetadataParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ru) };
        hitActionsMetadataIndex.Add(hitActionsMetadataContract, (IEnumerable<IntPtr>)hitActionsMetadataParts);
        Dictionary<string, IEnumerable<IntPtr>> indexGeneratorIndex = index;
        string indexGeneratorContract = "NationalInstruments.Search.IndexGeneratorNonPersistent";
        // rv is likewise registered twice, for the non-persistent index generator and for the
        // index-metadata contract.
        IntPtr[] indexGeneratorParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rv) };
        indexGeneratorIndex.Add(indexGeneratorContract, (IEnumerable<IntPtr>)indexGeneratorParts);
        Dictionary<string, IEnumerable<IntPtr>> indexMetadataIndex = index;
        string indexMetadataContract = "NationalInstruments.Search.IIndexMetadata";
        IntPtr[] indexMetadataParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rv) };
        indexMetadataIndex.Add(indexMetadataContract, (IEnumerable<IntPtr>)indexMetadataParts);
        Dictionary<string, IEnumerable<IntPtr>> discoveryPaletteIndex = index;
        string discoveryPaletteContract = "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette";
        // The rw pointer was already listed in the XML-parser-factory array. This is its second
        // contract.
        IntPtr[] discoveryPaletteParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.rw) };
        discoveryPaletteIndex.Add(discoveryPaletteContract, (IEnumerable<IntPtr>)discoveryPaletteParts);
        Dictionary<string, IEnumerable<IntPtr>> presentationResourcesIndex = index;
        string presentationResourcesContract = "NationalInstruments.Shell.IProvidePresentationResources";
        // One pointer for the presentation-resources contract, from PartDefinitions0.se.
        IntPtr[] presentationResourcesParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.se) };
        presentationResourcesIndex.Add(presentationResourcesContract, (IEnumerable<IntPtr>)presentationResourcesParts);
        Dictionary<string, IEnumerable<IntPtr>> diagramContentPolicyIndex = index;
        string diagramContentPolicyContract = "NationalInstruments.MetaDiagram.Design.IDiagramContentPolicy";
        // The diagram-content-policy and diagram-policy contracts split four adjacent members
        // between them: sf and sh here, sg and si in the next block.
        IntPtr[] diagramContentPolicyParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sf), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sh) };
        diagramContentPolicyIndex.Add(diagramContentPolicyContract, (IEnumerable<IntPtr>)diagramContentPolicyParts);
        Dictionary<string, IEnumerable<IntPtr>> diagramPolicyIndex = index;
        string diagramPolicyContract = "NationalInstruments.MetaDiagram.Design.IDiagramPolicy";
        // The other half of that split, sg and si. Neither contract shares a pointer with the
        // other.
        IntPtr[] diagramPolicyParts = new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.sg), (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.si) };
        diagramPolicyIndex.Add(diagramPolicyContract, (IEnumerable<IntPtr>)diagramPolicyParts);
        // Returns the dictionary itself rather than a read-only wrapper, so a caller may add or
        // replace entries; since each call builds a new dictionary, such changes stay local to
        // that result. Dictionary enumeration order is not guaranteed, so callers should look
        // contracts up by key and not rely on the order of the Adds above.
        return index;
    }

    /// <summary>
    /// Returns a constant that does not depend on the metadata or on the index contents, so every
    /// call yields the same string.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        // Being a literal, the value stays the same across calls and across runs, whatever the
        // index holds.
        return "0";
    }
}
