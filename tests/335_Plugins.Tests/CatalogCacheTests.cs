/*
 * Checks a generated catalog cache for the search plug-ins assembly by rebuilding each cached part
 * definition and inspecting it. The constructor installs the three factories the cache calls to
 * turn cached dictionaries into parts, exports and imports. Each index entry holds pointers to
 * functions that build one part, and Build invokes them. The tests check the catalog metadata,
 * that every part is indexed under a contract it exports, and the imports and nested metadata of a
 * few known parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Search.Plugins;
using Xunit;

// The cache's factories are static fields that the loader hands in: its tests run one at a time, in this one class.
public class CatalogCacheTests
{
    // What the loader builds from the cache: a definition that holds the cached metadata and asks the cache
    // for its imports and exports.
    private sealed class CachedPart : ComposablePartDefinition
    {
        private readonly IDictionary<string, object> _metadata;
        /// <summary>
        /// May be null: a part cached without imports passes no callback, and ImportDefinitions
        /// then falls back to an empty sequence.
        /// </summary>
        private readonly Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> _imports;
        private readonly Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> _exports;

        public CachedPart(IDictionary<string, object> metadata, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> imports,
                          Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> exports)
        {
            _metadata = metadata;
            _imports = imports;
            _exports = exports;
        }

        /// <summary>
        /// Lets a test tell a missing import callback apart from one that returns nothing.
        /// </summary>
        public bool HasImports => _imports != null;
        public override IDictionary<string, object> Metadata => _metadata;
        public override IEnumerable<ImportDefinition> ImportDefinitions => _imports?.Invoke(this) ?? Enumerable.Empty<ImportDefinition>();
        /// <summary>
        /// Exports are read through the callback each time, and the callback receives this part as
        /// their owner.
        /// </summary>
        public override IEnumerable<ExportDefinition> ExportDefinitions => _exports(this);
        /// <summary>
        /// Parts are only inspected in these tests; creating one is not supported.
        /// </summary>
        public override ComposablePart CreatePart() => throw new NotSupportedException();
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so the static factories are set before any test
    /// calls into the cache.
    /// </summary>
    public CatalogCacheTests()
    {
        CachingStub0.PartDefinitionFactory = (metadata, imports, exports) => new CachedPart(metadata, imports, exports);
        // Each cached export is a dictionary holding ContractName and Metadata.
        CachingStub0.ExportDefinitionFactory = (part, cached) =>
            new ExportDefinition((string)cached["ContractName"], (IDictionary<string, object>)cached["Metadata"]);
        // Every cached import becomes a zero-or-more contract import with any creation policy,
        // built from its contract name and required type identity alone.
        CachingStub0.ImportDefinitionFactory = (part, cached) =>
            new ContractBasedImportDefinition((string)cached["ContractName"], (string)cached["RequiredTypeIdentity"], null,
                                              ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any);
    }

    /// <summary>
    /// Each index pointer is the address of a parameterless function that returns a part
    /// definition. It is called as an unmanaged function pointer, and the result is cast to the
    /// part type that the installed factory produces.
    /// </summary>
    private static unsafe CachedPart Build(IntPtr partPointer) =>
        (CachedPart)((delegate*<ComposablePartDefinition>)(void*)partPointer)();

    [Fact]
    public void LoaderBuildsEachIndexedPartUnderTheContractsItExports()
    {
        Assert.Equal("0", EntryPoint.GetRootStub());
        var assembly = (IDictionary<string, object>)CachingStub0.GetCatalogMetadata()["Assembly"];
        Assert.StartsWith("NationalInstruments.Search.Plugins,", (string)assembly["FullName"]);
        Assert.Equal(typeof(CachedAssemblyCatalog), CachingStub0.GetCatalogMetadata()["System.ComponentModel.Composition.Caching.CatalogType"]);

        var partTypes = new HashSet<int>();
        foreach (var entry in CachingStub0.GetCatalogIndex())
        {
            // Every contract in the index maps to at least one part.
            Assert.NotEmpty(entry.Value);
            foreach (IntPtr pointer in entry.Value)
            {
                CachedPart part = Build(pointer);
                Assert.Contains(entry.Key, part.ExportDefinitions.Select(export => export.ContractName));
                partTypes.Add((int)part.Metadata["PartType"]);
            }
        }
        // 37 is the number of distinct PartType values across all indexed parts.
        Assert.Equal(37, partTypes.Count);
    }

    [Fact]
    public void PartsCarryTheirImportsAndNestedMetadata()
    {
        var index = CachingStub0.GetCatalogIndex();

        // The settings model is imported by the quick-drop search and exported by its own part.
        CachedPart search = Build(index["NationalInstruments.Search.IndexGeneratorNonPersistent"].First());
        // This is the first index generator under this contract, and its imports come back in this
        // order.
        Assert.Equal(new[] { "NationalInstruments.Composition.ICompositionHost", "NationalInstruments.Core.PaletteController",
                             "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel" },
                     search.ImportDefinitions.Select(import => import.ContractName));
        CachedPart settings = Build(index["NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel"].Single());
        // The creation policy sits in the nested dictionary under the Metadata key, not in the
        // part's top-level metadata.
        Assert.Equal(CreationPolicy.Shared, ((IDictionary<string, object>)settings.Metadata["Metadata"])["System.ComponentModel.Composition.CreationPolicy"]);

        // A part cached with no imports hands the loader no import callback.
        CachedPart eventSource = Build(index["NationalInstruments.Core.IEventSourceProvider"].Single());
        Assert.False(eventSource.HasImports);
        Assert.Empty(eventSource.ImportDefinitions);

        // Index generators that are production code say so in their part metadata.
        var readiness = index["NationalInstruments.Search.IndexGeneratorNonPersistent"].Select(Build)
            .Select(part => part.Metadata.TryGetValue("Metadata", out object nested) ? (IDictionary<string, object>)nested : null)
            .Where(nested => nested != null && nested.ContainsKey("CodeReadiness"))
            .Select(nested => nested["CodeReadiness"]);
        // Only parts whose nested metadata has a CodeReadiness entry are counted; exactly two do,
        // and both are Release.
        Assert.Equal(new object[] { CodeReadiness.Release, CodeReadiness.Release }, readiness);
    }
}
