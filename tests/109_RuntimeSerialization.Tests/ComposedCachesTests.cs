using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.RuntimeSerialization;
using Xunit;

// Three generated caches (RuntimeSerialization's, the compiler's German one, MyCode's) composed through the composition
// host as the caching loader hands them in: each cache's export factory set, each read as a catalog of its export lists.
public class ComposedCachesTests
{
    private static readonly Assembly Compiler = Assembly.Load("032_part");
    private static readonly Assembly MyCode = Assembly.Load("MyCode");

    public ComposedCachesTests()
    {
        Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> factory =
            (part, cached) => new ExportDefinition((string)cached["ContractName"], (IDictionary<string, object>)cached["Metadata"]);
        foreach (Assembly cache in new[] { typeof(PartCreator).Assembly, Compiler, MyCode })
        {
            cache.GetType("CachingStub0").GetField("ExportDefinitionFactory").SetValue(null, factory);
        }
    }

    private static ComposablePartCatalog ListsOf(Assembly cache) =>
        (ComposablePartCatalog)Activator.CreateInstance(typeof(DefinitionOnlyConcreteCatalog<>).MakeGenericType(cache.GetType("ExportsDefinitions0")));

    private static IEnumerable<ExportDefinition> Find(ICompositionHost host, string contract) =>
        host.GetExports(new ContractBasedImportDefinition(contract, null, null, ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any))
            .Select(export => export.Definition);

    [Fact]
    public void HostFindsTheExportsEachCacheLists()
    {
        var catalog = new AggregateCatalog(new TypeCatalog(typeof(CompositionHost)), PartCreator.CreateCatalog(), ListsOf(Compiler), ListsOf(MyCode));
        ICompositionHost host = CompositionHost.InitializeNew(catalog);

        // The type converters of the two caches under one contract, each under its tag.
        var tags = Find(host, "System.ComponentModel.TypeConverter").Select(export => (string)export.Metadata["ConvertedTypeTag"]).ToList();
        Assert.Equal(69, tags.Count);
        Assert.Contains("SMLinearGradientBrush", tags);
        Assert.Contains("ThrallMapAttributeValue", tags);
        Assert.Equal(tags.Count, tags.Distinct().Count());

        // RuntimeSerialization's own tagged-value converter, and MyCode's tool windows with their (enum) placement.
        Assert.Single(Find(host, "NationalInstruments.RuntimeSerialization.TagValueConverter"));
        var toolWindows = Find(host, "NationalInstruments.Shell.IToolWindowType").ToList();
        Assert.Equal(4, toolWindows.Count);
        Assert.All(toolWindows, window => Assert.IsType<NationalInstruments.Shell.ToolWindowCreationTime>(window.Metadata["DefaultCreationTime"]));
    }
}
