/*
 * Gives CachingStub0 three factories in the test constructor so that stored part, export and
 * import descriptions become MEF definitions, and then reads what it provides. The catalog index
 * maps each contract name to function pointers that create part definitions; every created part
 * must export that contract and carry the Shared creation policy. The generated part definitions
 * on PartDefinitions0 are checked by their imports, each named by contract and constructor
 * parameter position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.SystemApi.SystemManagement;
using Xunit;

namespace SystemManagement.Tests
{
    /// <summary>
    /// Reads the cache as the catalog that loads it does: the loader hands in the three factories, then walks the
    /// catalog index and builds each part's imports and exports from the stored descriptions.
    /// </summary>
    public class CompositionCacheTests
    {
        /// <summary>
        /// Builds its imports and exports through the delegates on every read, passing itself in,
        /// so each enumeration creates fresh definitions; a null delegate means none.
        /// </summary>
        private sealed class CachedPartDefinition : ComposablePartDefinition
        {
            private readonly IDictionary<string, object> _metadata;
            private readonly Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> _imports;
            private readonly Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> _exports;

            public CachedPartDefinition(IDictionary<string, object> metadata, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> imports, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> exports)
            {
                _metadata = metadata;
                _imports = imports;
                _exports = exports;
            }

            /// <summary>
            /// The outer dictionary must hold a "Metadata" entry, and that entry is the part
            /// metadata itself.
            /// </summary>
            public override IDictionary<string, object> Metadata => (IDictionary<string, object>)_metadata["Metadata"];

            public override IEnumerable<ImportDefinition> ImportDefinitions => _imports == null ? Enumerable.Empty<ImportDefinition>() : _imports(this);

            public override IEnumerable<ExportDefinition> ExportDefinitions => _exports == null ? Enumerable.Empty<ExportDefinition>() : _exports(this);

            /// <summary>
            /// Parts are never created, because these tests only inspect definitions.
            /// </summary>
            public override ComposablePart CreatePart() => throw new NotSupportedException();
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so the factories are assigned before each
        /// test runs.
        /// </summary>
        public CompositionCacheTests()
        {
            CachingStub0.PartDefinitionFactory = (metadata, imports, exports) => new CachedPartDefinition(metadata, imports, exports);
            // An export needs "ContractName" and "Metadata" entries.
            CachingStub0.ExportDefinitionFactory = (part, export) => new ExportDefinition((string)export["ContractName"], (IDictionary<string, object>)export["Metadata"]);
            // Exactly one, not recomposable, a prerequisite, and any creation policy; the
            // "Parameter" dictionary becomes the import metadata, which is where
            // "ParameterPosition" is read from below.
            CachingStub0.ImportDefinitionFactory = (part, import) => new ContractBasedImportDefinition(
                (string)import["ContractName"], (string)import["RequiredTypeIdentity"], null, ImportCardinality.ExactlyOne, false, true, CreationPolicy.Any,
                (IDictionary<string, object>)import["Parameter"]);
        }

        /// <summary>
        /// Calls the address as a managed function pointer that takes no arguments and returns a
        /// part definition, which needs an unsafe context.
        /// </summary>
        private static unsafe ComposablePartDefinition Create(IntPtr partFactory)
        {
            return ((delegate*<ComposablePartDefinition>)partFactory)();
        }

        /// <summary>
        /// Formats each import as contract@position, for example
        /// "NationalInstruments.Composition.ICompositionHost@0" for a first constructor parameter.
        /// </summary>
        private static string[] Imports(ComposablePartDefinition part)
        {
            return part.ImportDefinitions
                .Select(import => import.ContractName + "@" + import.Metadata["ParameterPosition"])
                .ToArray();
        }

        [Fact]
        public void CatalogIndex_EachContractLeadsToPartsThatExportIt()
        {
            var index = CachingStub0.GetCatalogIndex();

            // The index must hold 8 contracts.
            Assert.Equal(8, index.Count);
            foreach (var entry in index)
            {
                foreach (var partFactory in entry.Value)
                {
                    var part = Create(partFactory);
                    Assert.Contains(part.ExportDefinitions, export => export.ContractName == entry.Key);
                    Assert.Equal(CreationPolicy.Shared, part.Metadata[CompositionConstants.PartCreationPolicyMetadataName]);
                }
            }
            // The catalog metadata must name CachedAssemblyCatalog as the catalog type.
            Assert.Equal(typeof(CachedAssemblyCatalog), CachingStub0.GetCatalogMetadata()["System.ComponentModel.Composition.Caching.CatalogType"]);
        }

        [Fact]
        public void PartImports_AreTheConstructorParametersOfTheirOwnPart()
        {
            // Positions count from 0 in constructor parameter order, so a two-parameter part
            // yields @0 and @1.
            Assert.Equal(new[] { "NationalInstruments.Composition.ICompositionHost@0" }, Imports(PartDefinitions0.LocalHardwareManager()));
            Assert.Equal(
                new[] { "NationalInstruments.Core.TaskSchedulerManager@0", "NationalInstruments.Composition.ICompositionHostManager@1" },
                Imports(PartDefinitions0.LocalHardwareManager0()));
            Assert.Equal(
                new[] { "NationalInstruments.Composition.ICompositionHostManager@0", "NationalInstruments.SystemApi.SystemManagement.LocalHardwareManager@1" },
                Imports(PartDefinitions0.LocalHardwareManager1()));
            Assert.Equal(new[] { "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap@0" }, Imports(PartDefinitions0.DiscoveryBackEnd()));
            // A part with no imports yields an empty array.
            Assert.Empty(Imports(PartDefinitions0.NiSyscfgDiscoveryCreationService()));
        }
    }
}
