using System.Linq;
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

        // A VI with a new event structure; its first case and the configuration view model of it, over the structure's
        // own event source (the control adds a source to the tree in this form).
        private static EventStructureConfigurationViewModel Configure(out EventStructure eventStructure, out EventSourceTreeViewItem treeItem)
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(EventStructure), typeof(EventDiagram));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var structure = eventStructure = EventStructure.Create();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(structure));
            var configuration = new EventStructureConfigurationViewModel(null, (EventDiagram)structure.SelectedDiagram);
            treeItem = new EventSourceTreeViewItem { DisplayContent = structure.EventSourceName, EventSource = structure };
            configuration.ItemsSource.Add(treeItem);
            return configuration;
        }

        [Fact]
        public void ACasesEventsAreListedUnderTheirSourceWithoutChangingTheCase()
        {
            var configuration = Configure(out var eventStructure, out _);
            var eventCase = configuration.EventDiagram;
            var timeout = eventStructure.DiagramEvents.Single();
            eventCase.TransactionManager.TransactTopLevel("Attach", TransactionPurpose.User, () => eventCase.ResetEvents(new[] { timeout }));

            configuration.InitializePreviousSelectedEventSources(eventCase.AttachedEvents.Select(a => a.DiagramEvent));

            var source = Assert.Single(configuration.SelectedEventSources);
            Assert.Equal(eventStructure.EventSourceName, source.EventSourceName);
            Assert.Same(timeout, Assert.Single(source.SelectedEventTypeDataItems).SelectedEventType);
            Assert.False(configuration.HasErrorInEventTypeSelection);
            Assert.Same(timeout, Assert.Single(eventCase.AttachedEvents).DiagramEvent);
        }

        [Fact]
        public void PickingAnEventBindsTheCaseToItAndRemovingItsSourceUnbindsIt()
        {
            var configuration = Configure(out var eventStructure, out var treeItem);
            var eventCase = configuration.EventDiagram;
            var timeout = eventStructure.DiagramEvents.Single();
            eventCase.TransactionManager.TransactTopLevel("Clear", TransactionPurpose.User, () => eventCase.ResetEvents(new IDiagramEvent[0]));

            configuration.InitializeSelectedEventSourceWithDefaultEventType(treeItem);
            var row = Assert.Single(Assert.Single(configuration.SelectedEventSources).SelectedEventTypeDataItems);
            Assert.Null(row.SelectedEventType);
            Assert.Empty(eventCase.AttachedEvents);

            // What the row's menu entry for the timeout event does when picked.
            row.SetSelectedEventType(timeout);
            Assert.True(eventCase.ContainsEvent(timeout));

            configuration.RemoveEventSourceConfiguration(treeItem);
            Assert.Empty(configuration.SelectedEventSources);
            Assert.Empty(eventCase.AttachedEvents);
        }
    }
}
