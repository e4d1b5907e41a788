/*
 * Checks that a data depot definition survives a save and read back as the same definition type
 * and keyword, and that an envoy holding one in a project gets the data depot's creation rules and
 * target info. The host's catalog holds the definition type and two service factories fetched from
 * its assembly by name; the envoy's services come from those factories once the envoy is added to
 * the project.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The data depot of a project: its definition is saved and read as the DataDepot element, and the envoy that holds it
    /// gets the services bound to the DataDepot keyword: only TDMS data items and groups may be created or edited in it,
    /// and it is no target.
    /// </summary>
    public class DataDepotScopeTests
    {
        /// <summary>
        /// Both factories are fetched by full name from the assembly of ScopeDefinition; passing
        /// true makes GetType throw, rather than return null, when a name is not found.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost),
            typeof(ScopeDefinition),
            typeof(ScopeDefinition).Assembly.GetType("NationalInstruments.DataManagement.SourceModel.ScopeCreateRulesServiceFactory", true),
            typeof(ScopeDefinition).Assembly.GetType("NationalInstruments.DataManagement.SourceModel.ScopeIsTargetServiceFactory", true)));

        [Fact]
        public void ADataDepotIsSavedAsItsElementAndReadBackAsADataDepot()
        {
            var stream = new MemoryStream();
            // A new file holding a fresh data depot definition is written straight to the stream.
            new UniversalGenerator().WriteSourceFile(SourceFile.Create(Host, new ScopeDefinition()), stream);
            stream.Position = 0;

            var file = new SourceFile(Host, null);
            // Parsing fills a file that has no referencing envoy, with transaction recording off.
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(Host, stream, "Data.depot", true).ParseSourceFile(file, out _);
            }
            // Reading back as ScopeDefinition shows the saved element maps to that type again.
            var definition = Assert.IsType<ScopeDefinition>(file.MainDefinition);
            Assert.Equal(new BindingKeyword(DataDepotConstants.DataDepotScopeIdentifier), definition.ModelDefinitionType);
        }

        [Fact]
        public void TheEnvoyOfADataDepotOnlyAllowsTdmsItemsAndIsNoTarget()
        {
            var project = new Project(Host, null, null);
            // The definition is embedded in the reference and the reference added to the project
            // in one transaction before any of its services are queried.
            var envoy = new EmbeddedDefinitionReference();
            project.TransactionManager.TransactTopLevel("Add the data depot", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Data");
                envoy.SetEmbeddedDefinition(new ScopeDefinition());
                project.AddEnvoy(envoy);
            });

            // Exactly one creation-rules service is expected on the envoy; every rule is asked
            // with an empty binding keyword.
            var rules = envoy.QueryService<ICreateItemsInScopeRules>().Single();
            // The TDMS data item and the TDMS group may be both created and edited; a
            // VirtualInstrument may not be edited and multiple data items may not be created.
            foreach (var allowed in new[] { DataDepotConstants.TDMSDataDepotItemIdentifier, "TDMSGroupDefinition" })
            {
                Assert.False(rules.DisallowEditDocumentType(allowed, BindingKeyword.Empty));
                Assert.False(rules.DisallowCreateDocumentType(allowed, BindingKeyword.Empty));
            }
            Assert.True(rules.DisallowEditDocumentType("VirtualInstrument", BindingKeyword.Empty));
            Assert.True(rules.DisallowCreateDocumentType(DataDepotConstants.MultipleDataItemsIdentifier, BindingKeyword.Empty));

            // Exactly one target-info service is expected, and it reports that the data depot is
            // no target.
            var targetInfo = envoy.QueryService<ITargetInfoService>().Single();
            Assert.False(targetInfo.IsTarget);
        }
    }
}
