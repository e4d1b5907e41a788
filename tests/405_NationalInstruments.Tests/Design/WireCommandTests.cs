/*
 * Builds a wired diagram in which one source node's Out terminal is wired to the In terminals of
 * two other nodes. It then runs the wire view model's selection commands directly, passing that
 * view model as the selection. Composition is given only the wired model types these tests create.
 * Deleting the branch that ends at the second sink disconnects that sink and leaves the wire with
 * two terminals. Running the comment command twice leaves one attached comment, whose text the
 * command reports back through CanExecute.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>The selected wire's commands (<see cref="WireViewModel.DeleteBranchCommand"/>, <see cref="WireViewModel.WireCommentCommand"/>),
    /// as 341's cable wires offer them: on a wire from one source to two sinks.</summary>
    public class WireCommandTests
    {
        /// <summary>
        /// Static, so both tests share it; each test still creates its own file and model.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(WiredDefinition), typeof(WiredDiagram), typeof(WiredNode), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint)));

        private static (SourceFile file, WiredNode first, WiredNode second, Wire wire, WireViewModel viewModel) CreateBranchedWire()
        {
            var definition = new WiredDefinition();
            var file = SourceFile.Create(Host, definition);
            var diagram = new WiredDiagram();
            var source = new WiredNode { Bounds = new SMRect(0, 0, 20, 20) };
            var first = new WiredNode { Bounds = new SMRect(100, 0, 20, 20) };
            var second = new WiredNode { Bounds = new SMRect(100, 60, 20, 20) };
            Wire wire = null;
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(diagram);
                diagram.AddComponent(source);
                diagram.AddComponent(first);
                diagram.AddComponent(second);
                diagram.WireBetween(source.Terminal("Out"), first.Terminal("In"));
                // Both WireBetween calls start at the same source terminal; the tests then expect
                // the single wire returned by the second call to feed both sinks.
                wire = diagram.WireBetween(source.Terminal("Out"), second.Terminal("In"));
            });
            return (file, first, second, wire, new WireViewModel(wire));
        }

        [Fact]
        public void DeletingTheBranchOfASelectedSegmentCutsOnlyTheSinkItFeeds()
        {
            var (_, first, second, wire, viewModel) = CreateBranchedWire();
            // The joint at the second sink's wire terminal has exactly one adjacent joint, so that
            // pair names the segment that leads into this sink.
            var end = second.Terminal("In").ConnectedWireTerminal.Joint;
            viewModel.AddToSelection(end.GetSegment(end.AdjacentJoints.Single()));

            ((ShellSelectionCommand)WireViewModel.DeleteBranchCommand).Execute(null, new IViewModel[] { viewModel }, null, null);

            Assert.Null(second.Terminal("In").ConnectedWire);
            Assert.Same(wire, first.Terminal("In").ConnectedWire);
            // Two terminals remain once the second sink's branch is cut.
            Assert.Equal(2, wire.Terminals.Count());
        }

        [Fact]
        public void EditingTheWireCommentAttachesOneCommentAndShowsItsText()
        {
            var (_, _, _, wire, viewModel) = CreateBranchedWire();
            var command = (ShellSelectionCommand)WireViewModel.WireCommentCommand;
            var selection = new IViewModel[] { viewModel };

            command.Execute(new TextCommandParameter { Text = "first" }, selection, null, null);
            command.Execute(new TextCommandParameter { Text = "second" }, selection, null, null);

            var comment = Assert.Single(wire.OwningDiagram.Components.OfType<WireComment>());
            Assert.Same(wire, comment.AttachedWire);
            var shown = new TextCommandParameter();
            // CanExecute fills the passed parameter's Text with the comment's current text, the
            // second text written, rather than adding a new comment.
            Assert.True(command.CanExecute(shown, selection, null, null));
            Assert.Equal("second", shown.Text);
        }
    }
}
