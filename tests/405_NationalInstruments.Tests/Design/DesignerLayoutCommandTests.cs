/*
 * Checks that an editor's layout commands and the node and text command handlers act on a set of
 * selected view models, change the model in one undoable transaction, and refuse a selection that
 * is empty or too small. SelectionTestEditorViewModel lets each test set the selection itself.
 * Each test first builds its elements inside one top-level transaction, so that a later undo takes
 * back only the command under test. The last test checks that ElementVisitor's visit of a node
 * goes on to its visit of a connectable.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>An editor's view model whose selection the tests set (an edit site gives it in the program).</summary>
    public sealed class SelectionTestEditorViewModel : DocumentEditControlViewModel
    {
        /// <summary>
        /// Selection returns this list itself, so elements added to it after construction are what
        /// the layout commands see.
        /// </summary>
        public List<IViewModel> Selected { get; } = new List<IViewModel>();

        public override IEnumerable<IViewModel> Selection => Selected;
    }

    /// <summary>
    /// An editor's layout commands run over its selection through its designer layout behavior: by default its
    /// alignable elements line up in one undoable step once two are selected, and only the children of a view element
    /// parent can be reordered.
    /// </summary>
    public class DesignerLayoutCommandTests
    {
        [Fact]
        public void TheEditorsSelectionIsAlignedThroughItsLayoutBehavior()
        {
            var a = new TestViewElement(new SMRect(10, 0, 10, 10));
            var b = new TestViewElement(new SMRect(40, 20, 10, 10));
            var c = new TestViewElement(new SMRect(70, 40, 10, 10));
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            file.TransactionManager.TransactTopLevel("View", TransactionPurpose.User, () =>
            {
                root.AddComponent(a);
                root.AddComponent(b);
                root.AddComponent(c);
            });
            var editor = new SelectionTestEditorViewModel();
            editor.Selected.Add(new ViewElementViewModel(a));
            // With only one element selected, alignment is refused; the next check shows it
            // becomes allowed once a second element is added.
            Assert.False(editor.CanAlign(AlignmentType.LeftEdges));

            editor.Selected.Add(new ViewElementViewModel(c));
            Assert.True(editor.CanAlign(AlignmentType.LeftEdges));
            editor.Align(AlignmentType.LeftEdges);
            // Left-edge alignment moves c from 70 to a's left of 10, while b, which is not
            // selected, stays at 40.
            Assert.Equal(new[] { 10f, 40f, 10f }, new[] { a.Left, b.Left, c.Left });

            // The test definition holds no view element parent, so nothing reorders its elements.
            Assert.False(editor.CanChangeZOrder(ZOrderType.MoveToBack));

            // One undo puts c back at 70, so the whole alignment was a single undoable step.
            file.TransactionManager.Undo();
            Assert.Equal(70f, c.Left);
        }

        [Fact]
        public void TheLabelCommandsShowAndPlaceTheSelectedNodesLabelsInOneUndoableTransaction()
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            var diagram = new TestDiagram(new SMRect(0, 0, 500, 300));
            var first = new TestNode(new SMRect(10, 10, 40, 40));
            var second = new TestNode(new SMRect(80, 10, 40, 40));
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                root.AddComponent(diagram);
                diagram.AddComponent(first);
                diagram.AddComponent(second);
            });
            var selection = new IViewModel[] { new NodeViewModel(first), new NodeViewModel(second) };

            Assert.True(NodeCommands.CanToggleLabelVisible(null, selection, null, null));
            // One call makes the labels of both selected nodes visible; a later call hides both.
            NodeCommands.ToggleLabelVisible(null, selection, null, null);
            Assert.True(first.Label.Visible && second.Label.Visible);

            // ChoiceCommandParameter carries the chosen position into the label position command,
            // which applies it to every node in the selection.
            var position = new ChoiceCommandParameter { Chosen = LabelPosition.Left };
            ((NationalInstruments.Controls.Shell.ShellSelectionCommand)NodeCommands.LabelPositionCommand).Execute(position, selection, null, null);
            Assert.Equal(LabelPosition.Left, second.GetLabelPosition());

            // Undo returns the second node's label to Default, and the toggle that follows hides
            // both labels, so the undo took back only the position change and left visibility as
            // it was.
            file.TransactionManager.Undo();
            Assert.Equal(LabelPosition.Default, second.GetLabelPosition());
            NodeCommands.ToggleLabelVisible(null, selection, null, null);
            Assert.False(first.Label.Visible || second.Label.Visible);
            Assert.False(NodeCommands.CanToggleLabelVisible(null, new IViewModel[0], null, null));
        }

        [Fact]
        public void ATextAlignmentCommandAlignsTheSelectedTextsInOneUndoableTransaction()
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            // A new text model starts with left alignment, as the check after the undo shows.
            var text = TextModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () => root.AddComponent(text));
            var selection = new IViewModel[] { new ViewElementViewModel(text) };
            var command = (NationalInstruments.Controls.Shell.ShellSelectionCommand)TextNodeCommands.CenterTextAlignmentCommand;

            Assert.True(command.CanExecute(null, selection, null, null));
            command.Execute(null, selection, null, null);
            Assert.Equal(SMTextAlignment.Center, text.TextAlignment);
            file.TransactionManager.Undo();
            Assert.Equal(SMTextAlignment.Left, text.TextAlignment);
            // With an empty selection there is nothing to align, so the command cannot run.
            Assert.False(command.CanExecute(null, new IViewModel[0], null, null));
        }

        private sealed class ConnectableCounter : ElementVisitor
        {
            public int Connectables { get; private set; }

            /// <summary>
            /// Adds one for each visit, so a count of one shows that VisitNode reached
            /// VisitConnectable exactly once.
            /// </summary>
            public override void VisitConnectable(Connectable connectable) => ++Connectables;
        }

        [Fact]
        public void AVisitOfANodeGoesOnToTheVisitOfItsConnectableBase()
        {
            var visitor = new ConnectableCounter();
            visitor.VisitNode(new TestNode(new SMRect(0, 0, 10, 10)));
            Assert.Equal(1, visitor.Connectables);
        }
    }
}
