/*
 * Reads every import list of the cached imports class by reflection and checks what each list
 * holds. The constructor installs a factory that turns each cached dictionary into a CachedImport,
 * which keeps its owner and its raw accessors. ReadAll then invokes each static non-public method
 * of the imports class with one part definition. The tests check each import's contract and owner,
 * the shape of its accessor tokens, and the assembly recorded for accessors outside the cached
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using Xunit;

// An imports-only cache: its import lists, read through the catalog stub the part compiles in its place, as the
// loader reads them. Its factories are static fields: the tests run in this one class.
public class ImportsCacheTests
{
    /// <summary>
    /// An empty definition used only as the owner handed to the import lists; creating a part from
    /// it throws, so nothing here composes.
    /// </summary>
    private sealed class Part : ComposablePartDefinition
    {
        public override IEnumerable<ImportDefinition> ImportDefinitions => Enumerable.Empty<ImportDefinition>();
        public override IEnumerable<ExportDefinition> ExportDefinitions => Enumerable.Empty<ExportDefinition>();
        public override ComposablePart CreatePart() => throw new NotSupportedException();
    }

    private sealed class CachedImport : ContractBasedImportDefinition
    {
        public CachedImport(ComposablePartDefinition owner, IDictionary<string, object> cached)
            : base((string)cached["ContractName"], (string)cached["RequiredTypeIdentity"], null, ImportCardinality.ExactlyOne, true, false, CreationPolicy.Any)
        {
            Owner = owner;
            // Left unread here: it is either the tokens themselves or a dictionary per accessor,
            // which the tests below tell apart.
            Accessors = cached["Accessors"];
        }

        public ComposablePartDefinition Owner { get; }
        public object Accessors { get; }
    }

    public ImportsCacheTests()
    {
        // xUnit builds a new instance for each test, so the factory is set again before every test
        // runs.
        CachingStub0.ImportDefinitionFactory = (part, cached) => new CachedImport(part, cached);
    }

    // The import lists, one method a part, as the part definitions that the cache names would call them.
    private static List<CachedImport> ReadAll(ComposablePartDefinition part) =>
        typeof(CachingStub0).Assembly.GetType("ImportsDefinitions0")
            .GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Select(method => ((IEnumerable<ImportDefinition>)method.Invoke(null, new object[] { part })).Cast<CachedImport>().Single())
            .ToList();

    [Fact]
    public void EachPartImportsTheHostThroughOneGetSetPair()
    {
        var part = new Part();
        // Single in ReadAll fails the test if a list yields no import or more than one, and Cast
        // fails if an import did not come from the factory.
        List<CachedImport> imports = ReadAll(part);

        Assert.Equal(30, imports.Count);
        foreach (CachedImport import in imports)
        {
            Assert.Same(part, import.Owner);
            Assert.Equal("NationalInstruments.Composition.ICompositionHost", import.ContractName);
            Assert.Equal(import.ContractName, import.RequiredTypeIdentity);
            // Accessors in the cached assembly are an int array of tokens; others are dictionaries
            // keyed "0" and "1", each with its own MetadataToken.
            int[] tokens = import.Accessors is int[] own
                ? own
                : new[] { "0", "1" }.Select(key => (int)((IDictionary<string, object>)((IDictionary<string, object>)import.Accessors)[key])["MetadataToken"]).ToArray();
            Assert.Equal(2, tokens.Length);
            // The top byte of a metadata token names its table, and 0x06 is the method-definition
            // table, so both accessors are methods.
            Assert.Equal(0x06, tokens[0] >> 24);
            // The setter's token is the getter's plus one, so the two are adjacent method rows.
            Assert.Equal(tokens[0] + 1, tokens[1]);
        }
    }

    [Fact]
    public void AccessorsOutsideTheCachedAssemblyNameTheirAssembly()
    {
        // OfType keeps only the dictionary form and drops the int-array accessors of the cached
        // assembly.
        var outside = ReadAll(new Part()).Select(import => import.Accessors).OfType<IDictionary<string, object>>().ToList();

        // 28 parts reach the host through the platform framework, two through members of the cached assembly itself.
        Assert.Equal(28, outside.Count);
        foreach (var accessors in outside)
        {
            var getter = (IDictionary<string, object>)((IDictionary<string, object>)accessors["0"])["Assembly"];
            var setter = (IDictionary<string, object>)((IDictionary<string, object>)accessors["1"])["Assembly"];
            Assert.Equal("NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", getter["FullName"]);
            // Both accessors come from one assembly and so share one timestamp, which is stored as
            // a long.
            Assert.Equal(getter["TimeStamp"], setter["TimeStamp"]);
            Assert.IsType<long>(getter["TimeStamp"]);
        }
    }
}
