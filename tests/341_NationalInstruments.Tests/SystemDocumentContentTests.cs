using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The system diagram's document content rule, run by its definition's master rule: a device placed on a target
    /// through the system model gets its document content, mapped to it in the definition.
    /// </summary>
    public class SystemDocumentContentTests
    {
        [Fact]
        public void ADevicePlacedOnATargetGetsItsDocumentContent()
        {
            var host = SystemDiagramPersistenceTests.NewHost();
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDiagramPersistenceTests.CreateSystemDesignFile(host, definition);
            var facade = definition.SystemModelFacade;
            IProcess device;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                device = facade.Instantiate(TestDeviceCatalogItem.Name, facade.Instantiate(TestTargetCatalogItem.Name));
                transaction.Commit();
            }

            Assert.True(definition.TryGetSystemDocumentContent(device, out var mapped));
            Assert.Same(device, mapped.Single().SystemModelContent);
        }
    }
}
