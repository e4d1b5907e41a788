/*
 * Four tests check source-model behavior on elements in a VI built by CreateVI. An event data node
 * moved sideways is held at the case's left edge. A feedback node in list view points left, with
 * its terminals at opposite edges. A for loop converted in a transaction leaves only the returned
 * while loop on the diagram. The host hands out one shared instance of the event property node
 * type behavior. Edits in the first three tests are made inside top-level user transactions on the
 * file.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's source model over a VI made through it: the event structure's batch rule, the feedback node's list view,
    /// converting a for loop and the event property node's shared type behavior.
    /// </summary>
    public class EventFeedbackAndLoopConversionTests
    {
        /// <summary>
        /// Makes a host from the given part types, a new VI on it and a source file owning that VI;
        /// the VI leaves through the out parameter and the file is returned so callers can open
        /// transactions on it. With no parts, CreateHost gets an empty array.
        /// </summary>
        private static SourceFile CreateVI(out VirtualInstrument vi, params System.Type[] parts)
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(parts);
            vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            return SourceFile.Create(host, vi);
        }

        [Fact]
        public void MovingAnEventDataNodeSidewaysPinsItBackToTheCasesLeftEdge()
        {
            var file = CreateVI(out var vi, typeof(EventStructure), typeof(EventDiagram));
            var eventStructure = EventStructure.Create();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(eventStructure));
            // The data node is read from the selected case only after the structure has been added
            // to the diagram.
            var dataNode = ((EventDiagram)eventStructure.SelectedDiagram).EventDataNode;

            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => dataNode.Left = 20);

            // The move asked for Left 20 inside the transaction, and the node reads 0 afterwards.
            Assert.Equal(0, dataNode.Left);
        }

        [Fact]
        public void ALeftArrowFeedbackNodeInListViewHasItsOutputOnTheLeftAndItsInputOnTheRight()
        {
            var file = CreateVI(out var vi);
            var feedback = FeedbackNode.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(feedback);
                feedback.Template = ViewElementTemplate.ListView;
                // EnsureView with the template hint lays the node out again for list view before
                // the asserts read the terminal hotspots.
                feedback.EnsureView(EnsureViewHints.Template);
            });

            Assert.Equal(ArrowDirection.Left, feedback.ArrowDirection);
            // Hotspot X is measured from the node's left side: the output is at 0 and the input is
            // at Width, the far right edge.
            Assert.Equal(0, feedback.OutputTerminal.Hotspot.X);
            Assert.Equal(feedback.Width, feedback.InputTerminal.Hotspot.X);
        }

        [Fact]
        public void ConvertingAForLoopReturnsTheWhileLoopNowOnTheDiagram()
        {
            var file = CreateVI(out var vi, typeof(ForLoop));
            var forLoop = ForLoop.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(forLoop));

            WhileLoop whileLoop = null;
            // The while loop returned from inside the transaction is kept so it can be compared by
            // reference with the single while loop on the diagram.
            file.TransactionManager.TransactTopLevel("Convert", TransactionPurpose.User, () => whileLoop = forLoop.ConvertToWhileLoop());

            Assert.Same(whileLoop, Assert.Single(vi.BlockDiagram.Nodes.OfType<WhileLoop>()));
            Assert.Empty(vi.BlockDiagram.Nodes.OfType<ForLoop>());
        }

        [Fact]
        public void TheEventPropertyNodeTypeBehaviorIsServedAsOneSharedExport()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(EventPropertyNodeTypeBehavior));

            // Two lookups that return the same reference show that the export is shared and not
            // created per request.
            Assert.Same(host.GetSharedExportedValue<EventPropertyNodeTypeBehavior>(), host.GetSharedExportedValue<EventPropertyNodeTypeBehavior>());
        }
    }
}
