/*
 * Builds a composition catalog from the VI model's cached export lists, the way the caching loader
 * reads them. It finds the parser-factory export listed for WaveformArraySize and checks that its
 * type identity, XML local name and XML namespace match the XmlParserFactoryMethodAttribute on
 * that type's Create method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Xunit;

// 130, the cache of the VI model (351): its export lists read as a catalog, as the caching loader reads them.
public class ExportsCacheTests
{
    [Fact]
    public void TheCatalogListsTheParserFactoryThatTheVIModelDeclares()
    {
        // The cached entries become export definitions only through this factory, which takes the
        // contract name and metadata out of each cached dictionary; it must be set before the
        // catalog reads its parts.
        CachingStub0.ExportDefinitionFactory = (part, cached) =>
            new ExportDefinition((string)cached["ContractName"], (IDictionary<string, object>)cached["Metadata"]);
        // The generic catalog is closed over the ExportsDefinitions0 type, looked up by name in
        // the stub's assembly.
        var catalog = (ComposablePartCatalog)Activator.CreateInstance(
            typeof(DefinitionOnlyConcreteCatalog<>).MakeGenericType(typeof(CachingStub0).Assembly.GetType("ExportsDefinitions0")));

        ExportDefinition listed = catalog.Parts.SelectMany(part => part.ExportDefinitions)
            .Single(export => export.ContractName == XmlParserFactoryMethodAttribute.XmlParserFactoryMethodContract
                              && ((string[])export.Metadata["XmlLocalName"]).Contains("WaveformArraySize"));

        MethodInfo create = typeof(WaveformArraySize).GetMethod("Create", new[] { typeof(IElementCreateInfo) });
        var declared = create.GetCustomAttribute<XmlParserFactoryMethodAttribute>();
        // The cached identity is the type's full name followed by the full name of its parameter
        // type in parentheses.
        Assert.Equal(typeof(WaveformArraySize).FullName + "(" + typeof(IElementCreateInfo).FullName + ")", listed.Metadata["ExportTypeIdentity"]);
        Assert.Equal(new[] { declared.XmlLocalName }, listed.Metadata["XmlLocalName"]);
        Assert.Equal(new[] { declared.XmlNamespace }, listed.Metadata["XmlNamespace"]);
    }
}
