using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using Xunit;

// An exports-only cache (the search plug-ins' Japanese cache): its export lists, read through the catalog stub the
// part compiles in its place, as the loader reads them. Its factories are static fields: the tests run in this one class.
public class ExportsCacheTests
{
    private sealed class Part : ComposablePartDefinition
    {
        public override IEnumerable<ImportDefinition> ImportDefinitions => Enumerable.Empty<ImportDefinition>();
        public override IEnumerable<ExportDefinition> ExportDefinitions => Enumerable.Empty<ExportDefinition>();
        public override ComposablePart CreatePart() => throw new NotSupportedException();
    }

    private sealed class CachedExport : ExportDefinition
    {
        public CachedExport(IDictionary<string, object> cached)
            : base((string)cached["ContractName"], (IDictionary<string, object>)cached["Metadata"])
        {
            Accessor = (int)cached["Accessors"];
        }

        public int Accessor { get; }
    }

    public ExportsCacheTests()
    {
        CachingStub0.ExportDefinitionFactory = (part, cached) => new CachedExport(cached);
    }

    private static Dictionary<string, List<CachedExport>> ReadAll() =>
        typeof(CachingStub0).Assembly.GetType("ExportsDefinitions0")
            .GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .ToDictionary(method => method.Name,
                          method => ((IEnumerable<ExportDefinition>)method.Invoke(null, new object[] { new Part() })).Cast<CachedExport>().ToList());

    [Fact]
    public void EachListExportsOnePartTypeUnderTheContractsItNames()
    {
        var lists = ReadAll();

        Assert.Equal(36, lists.Count);
        foreach (var exports in lists.Values)
        {
            // One part a list: all its exports come from the same type definition, and each names its own contract
            // as its type identity.
            int accessor = exports.Select(export => export.Accessor).Distinct().Single();
            Assert.Equal(0x02, accessor >> 24);
            Assert.All(exports, export => Assert.Equal(export.ContractName, export.Metadata[CompositionConstants.ExportTypeIdentityMetadataName]));
        }
        Assert.Equal(36, lists.Values.Select(exports => exports[0].Accessor).Distinct().Count());
    }

    [Fact]
    public void AttachedSearchCarriesItsWholeMetadataOnBothViews()
    {
        List<CachedExport> search = ReadAll()["GetTextSearchAttachedExports"];

        Assert.Equal(new[] { "NationalInstruments.Search.AttachedSearchBase", "NationalInstruments.Search.ISearchMetadata" },
                     search.Select(export => export.ContractName));
        foreach (CachedExport export in search)
        {
            Assert.Equal(7, export.Metadata.Count);
            Assert.Equal(new[] { "TextSearchAttachedPlugin" }, export.Metadata["Categories"]);
            Assert.Empty((string[])export.Metadata["DisplayNames"]);
            Assert.Equal(3, ((string[])export.Metadata["ClientIds"]).Length);
            Assert.Equal(CreationPolicy.NonShared, export.Metadata[CompositionConstants.PartCreationPolicyMetadataName]);
        }
    }
}
