/*
 * The constructor writes the same three factory delegates into each cache's stub by reflection, so
 * every cache builds its definitions through this class. ListsOf turns a cache's generated
 * export-list type into a catalog. The four catalogs join a type catalog of CompositionHost in one
 * aggregate, and Find asks the resulting host for a contract's export definitions. The other two
 * tests bypass the host and call generated methods through function pointers, which yields
 * CachedPart instances only because the factories are already set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using Xunit;

// Four generated caches (177: the VireoTarget plug-in's, 101: the Builders', 162: the Fpga plug-in's, 255: the SystemDesigner's)
// composed through the composition host as the caching loader hands them in: each cache's factories set, each read as a
// catalog of its export lists; and 101's part definitions read as the loader reads them.
public class ComposedCachesTests
{
    /// <summary>
    /// Loaded by name when the class is first used; if any of them fails to load, every test in the
    /// class fails with a type initialization error.
    /// </summary>
    private static readonly Assembly[] Caches =
        { Assembly.Load("177_Caching"), Assembly.Load("101_Caching"), Assembly.Load("162_Hosting"), Assembly.Load("255_ExportsDefinitions") };

    /// <summary>
    /// Holds the cached dictionary and the import and export callbacks, and a null import callback
    /// means no imports.
    /// </summary>
    private sealed class CachedPart : ComposablePartDefinition
    {
        private readonly Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> _imports;
        private readonly Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> _exports;

        public CachedPart(IDictionary<string, object> metadata, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> imports,
                          Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> exports)
        {
            Cached = metadata;
            _imports = imports;
            _exports = exports;
        }

        public IDictionary<string, object> Cached { get; }
        public override IEnumerable<ImportDefinition> ImportDefinitions => _imports?.Invoke(this) ?? Enumerable.Empty<ImportDefinition>();
        public override IEnumerable<ExportDefinition> ExportDefinitions => _exports(this);
        public override ComposablePart CreatePart() => throw new NotSupportedException();
    }

    public ComposedCachesTests()
    {
        // Copies the cached metadata into a new dictionary and adds the cached Accessors value, so
        // tests can read accessors from export metadata without changing the cached dictionary.
        Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> exportFactory = (part, cached) =>
            new ExportDefinition((string)cached["ContractName"], new Dictionary<string, object>((IDictionary<string, object>)cached["Metadata"]) { ["Accessors"] = cached["Accessors"] });
        // Contract and type identity come from the cache; the import is exactly one, recomposable,
        // not a prerequisite, any creation policy.
        Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> importFactory = (part, cached) =>
            new ContractBasedImportDefinition((string)cached["ContractName"], (string)cached["RequiredTypeIdentity"], null, ImportCardinality.ExactlyOne, true, false, CreationPolicy.Any);
        Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> partFactory =
            (metadata, imports, exports) => new CachedPart(metadata, imports, exports);
        // The fields are static, so SetValue takes null as its target; a field whose type does not
        // accept the delegate makes SetValue throw.
        foreach (Assembly cache in Caches)
        {
            Type stub = cache.GetType("CachingStub0");
            stub.GetField("ExportDefinitionFactory").SetValue(null, exportFactory);
            stub.GetField("ImportDefinitionFactory").SetValue(null, importFactory);
            stub.GetField("PartDefinitionFactory").SetValue(null, partFactory);
        }
    }

    /// <summary>
    /// Closes the generic catalog over the cache's ExportsDefinitions0 type and creates it through
    /// its parameterless constructor.
    /// </summary>
    private static ComposablePartCatalog ListsOf(Assembly cache) =>
        (ComposablePartCatalog)Activator.CreateInstance(typeof(DefinitionOnlyConcreteCatalog<>).MakeGenericType(cache.GetType("ExportsDefinitions0")));

    /// <summary>
    /// ZeroOrMore makes an unmatched contract return an empty list rather than throw. Only each
    /// export's Definition is read, so no export value is ever asked for.
    /// </summary>
    private static List<ExportDefinition> Find(ICompositionHost host, string contract) =>
        host.GetExports(new ContractBasedImportDefinition(contract, null, null, ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any))
            .Select(export => export.Definition).ToList();

    [Fact]
    public void HostFindsTheExportsTheCachesList()
    {
        // The type catalog supplies CompositionHost's own part next to the four caches' catalogs.
        var catalog = new AggregateCatalog(new[] { new TypeCatalog(typeof(CompositionHost)) }.Concat(Caches.Select(ListsOf)));
        ICompositionHost host = CompositionHost.InitializeNew(catalog);

        // Each catalog item of the four caches names a kind that one of them exports, and an access level of the system model's enum.
        var kinds = new HashSet<string>(Find(host, "NationalInstruments.SourceModel.Kind").Select(kind => (string)kind.Metadata["FullyQualifiedKindName"]));
        var items = Find(host, "NationalInstruments.SourceModel.ICatalogItemExport");
        Assert.Equal(40, items.Count);
        Assert.All(items, item => Assert.Contains((string)item.Metadata["ExpandedKindName"], kinds));
        Assert.All(items, item => Assert.IsType<CatalogAccessModifier>(item.Metadata["AccessModifier"]));

        // The two plug-ins' feature toggles, their arrays indexed in step (one entry a toggle).
        var toggles = Find(host, "NationalInstruments.FeatureToggles.IFeatureTogglesProvider");
        Assert.Equal(2, toggles.Count);
        // In each provider both arrays have the same length, so one index picks the same toggle in
        // both.
        Assert.All(toggles, provider => Assert.Equal(((string[])provider.Metadata["FeatureTogglePreferenceName"]).Length, ((int[])provider.Metadata["EnabledAtReadiness"]).Length));
        Assert.Contains(toggles, provider => ((string[])provider.Metadata["FeatureTogglePreferenceName"]).Contains("VireoTarget.FeatureToggle.Debugging"));
    }

    [Fact]
    public unsafe void BuildersPartsLeadToTheirOwnListsAndHostImports()
    {
        // Each public static method of this generated type builds one part definition.
        Type definitions = Caches[1].GetType("Caching.PartDefinitions0");
        var parts = definitions.GetMethods(BindingFlags.Static | BindingFlags.Public)
            .Select(method => (CachedPart)((delegate*<ComposablePartDefinition>)method.MethodHandle.GetFunctionPointer())()).ToList();
        Assert.Equal(31, parts.Count);
        foreach (CachedPart part in parts)
        {
            // An export of the part's own type records that type's token; a member's export records the member's.
            Assert.All(part.ExportDefinitions, export =>
                Assert.True((int)export.Metadata["Accessors"] == (int)part.Cached["PartType"] || (int)export.Metadata["Accessors"] >> 24 != 0x02));
            Assert.All(part.ImportDefinitions, import => Assert.Equal("NationalInstruments.Composition.ICompositionHost", import.ContractName));
        }
        // Of the 31 parts exactly 10 have an import, and by the check above every one of those
        // imports names the composition host.
        Assert.Equal(10, parts.Count(part => part.ImportDefinitions.Any()));
    }

    [Fact]
    public unsafe void SkinProvidersCacheListsEachProviderOnce()
    {
        // 171, the cache of 148's skin providers (each exports ISkinProvider once), read through its catalog index.
        Type stub = Assembly.Load("SystemComponentModelComposition").GetType("System.ComponentModel.Composition.Caching.CachingStub0");
        // Only the export and part factories are copied, taken from the first cache's stub, which
        // the constructor has already filled.
        foreach (string factory in new[] { "ExportDefinitionFactory", "PartDefinitionFactory" })
        {
            stub.GetField(factory).SetValue(null, Caches[0].GetType("CachingStub0").GetField(factory).GetValue(null));
        }
        // The index maps each contract name to the function pointers of the parts that export it.
        var index = (IDictionary<string, IEnumerable<IntPtr>>)stub.GetMethod("GetCatalogIndex").Invoke(null, null);
        var skins = index["NationalInstruments.Controls.SkinProviders.ISkinProvider"]
            .SelectMany(part => ((delegate*<ComposablePartDefinition>)part)().ExportDefinitions)
            .Select(export => (string)export.Metadata["SkinName"]);
        // Assert.Equal compares the sequences in order, so the index must yield the System
        // provider before the IDE one, each exactly once.
        Assert.Equal(new[] { "System", "IDE" }, skins);
    }
}
