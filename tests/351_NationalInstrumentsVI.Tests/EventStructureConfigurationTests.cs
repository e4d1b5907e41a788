using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The VI diagram's view model provider, over a VI made through 351's model.
    /// </summary>
    public class EventStructureConfigurationTests
    {
        [Fact]
        public void TheProviderMapsAnEventStructureAndALoopToTheirViewModels()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(EventStructure), typeof(EventDiagram));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            // A new event structure makes its first case's event data node (it failed here before: the property node read
            // its owner's name through element services that an element outside a file doesn't have).
            var eventStructure = EventStructure.Create();
            var forLoop = ForLoop.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(eventStructure);
                vi.BlockDiagram.AddNode(forLoop);
            });
            var provider = new VIViewModelProvider();

            Assert.IsType<EventStructureViewModel>(provider.CreateViewModel(eventStructure));
            Assert.IsType<ForLoopEditor>(provider.CreateViewModel(forLoop));
        }
    }
}
