/*
 * Installs the test's own factories in the generated stub's static fields, so each definition the
 * cache builds is a CachedPart, a CachedImport or a plain ExportDefinition holding the cached
 * dictionaries. Build calls an index entry's function pointer to get a part, and the tests then
 * check that the index and the parts' cached metadata agree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Xunit;

// A full cache (catalog index, part, import and export definitions), read as the catalog that loads it does: the loader
// hands in the three factories, then walks the index. Its factories are static fields: the tests run in this one class.
public class CatalogCacheTests
{
    /// <summary>
    /// Holds a part's cached dictionary and the two callbacks the stub hands it. The export
    /// callback runs again on every read of ExportDefinitions, and a null import callback reads as
    /// no imports. CreatePart throws, so these definitions can only be read.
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
        /// <summary>
        /// Tells a part cached with a null import callback apart from one whose callback yields an
        /// empty list.
        /// </summary>
        public bool HasImports => _imports != null;
        public override IEnumerable<ImportDefinition> ImportDefinitions => _imports?.Invoke(this) ?? Enumerable.Empty<ImportDefinition>();
        public override IEnumerable<ExportDefinition> ExportDefinitions => _exports(this);
        public override ComposablePart CreatePart() => throw new NotSupportedException();
    }

    private sealed class CachedImport : ContractBasedImportDefinition
    {
        /// <summary>
        /// Reads the contract and the type identity from the cached dictionary and fixes the rest:
        /// no required metadata, exactly one, recomposable, not a prerequisite, any creation
        /// policy. A missing key or a value of another type throws here.
        /// </summary>
        public CachedImport(IDictionary<string, object> cached)
            : base((string)cached["ContractName"], (string)cached["RequiredTypeIdentity"], null, ImportCardinality.ExactlyOne, true, false, CreationPolicy.Any)
        {
            Accessors = (IDictionary<string, object>)cached["Accessors"];
        }

        public IDictionary<string, object> Accessors { get; }
    }

    /// <summary>
    /// The factories must be in place before any stub method runs, since the stub builds its
    /// definitions through them; xUnit runs this constructor before each test.
    /// </summary>
    public CatalogCacheTests()
    {
        CachingStub0.PartDefinitionFactory = (metadata, imports, exports) => new CachedPart(metadata, imports, exports);
        CachingStub0.ExportDefinitionFactory = (part, cached) => new ExportDefinition((string)cached["ContractName"], (IDictionary<string, object>)cached["Metadata"]);
        CachingStub0.ImportDefinitionFactory = (part, cached) => new CachedImport(cached);
    }

    /// <summary>
    /// Each index entry points to a static parameterless method returning a part definition; the
    /// cast to CachedPart holds only because the constructor's factory built the part.
    /// </summary>
    private static unsafe CachedPart Build(IntPtr partPointer) => (CachedPart)((delegate*<ComposablePartDefinition>)partPointer)();

    [Fact]
    public void IndexLeadsEachContractToThePartsThatExportIt()
    {
        var assembly = (IDictionary<string, object>)CachingStub0.GetCatalogMetadata()["Assembly"];
        Assert.StartsWith("NationalInstruments.NativeTarget.VI,", (string)assembly["FullName"]);
        Assert.Equal(typeof(CachedAssemblyCatalog), CachingStub0.GetCatalogMetadata()["System.ComponentModel.Composition.Caching.CatalogType"]);

        var partTypes = new HashSet<int>();
        foreach (var entry in CachingStub0.GetCatalogIndex())
        {
            foreach (IntPtr pointer in entry.Value)
            {
                CachedPart part = Build(pointer);
                Assert.Contains(entry.Key, part.ExportDefinitions.Select(export => export.ContractName));
                // A part listed under several contracts counts once, because its PartType goes
                // into a set.
                partTypes.Add((int)part.Cached["PartType"]);
            }
        }
        // Every part the cache defines is reachable from the index.
        Assert.Equal(43, partTypes.Count);
    }

    [Fact]
    public void PartsCarryTheirHostImportsAndSharing()
    {
        var index = CachingStub0.GetCatalogIndex();
        CachedPart factory = Build(index["NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"].First());
        Assert.Equal(33554435, factory.Cached["PartType"]);
        ExportDefinition export = factory.ExportDefinitions.Single();
        Assert.Equal(new[] { "InProcessNativeDesktopTarget", "RemoteExecutionTarget" }, export.Metadata["BindsToKeywords"]);

        // The host import names the two accessors (get and set) of one member of the platform framework.
        CachedImport host = (CachedImport)factory.ImportDefinitions.Single();
        Assert.Equal("NationalInstruments.Composition.ICompositionHost", host.RequiredTypeIdentity);
        var getter = (IDictionary<string, object>)host.Accessors["0"];
        var setter = (IDictionary<string, object>)host.Accessors["1"];
        // The setter's token is the getter's plus one, so the two accessors sit in adjacent rows;
        // shifting right by 24 leaves the token's table byte.
        Assert.Equal((int)getter["MetadataToken"] + 1, (int)setter["MetadataToken"]);
        Assert.Equal(0x06, (int)getter["MetadataToken"] >> 24);
        Assert.StartsWith("NationalInstruments.PlatformFramework,", (string)((IDictionary<string, object>)getter["Assembly"])["FullName"]);

        // A part cached with no imports hands the loader no import callback; its sharing sits in the nested metadata.
        CachedPart shared = index.Values.SelectMany(parts => parts).Select(Build).First(part => (int)part.Cached["PartType"] == 33554436);
        Assert.False(shared.HasImports);
        Assert.Equal(CreationPolicy.Shared, ((IDictionary<string, object>)shared.Cached["Metadata"])["System.ComponentModel.Composition.CreationPolicy"]);
    }
}
