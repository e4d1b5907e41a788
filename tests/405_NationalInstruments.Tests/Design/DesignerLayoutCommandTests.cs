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
            Assert.False(editor.CanAlign(AlignmentType.LeftEdges));

            editor.Selected.Add(new ViewElementViewModel(c));
            Assert.True(editor.CanAlign(AlignmentType.LeftEdges));
            editor.Align(AlignmentType.LeftEdges);
            Assert.Equal(new[] { 10f, 40f, 10f }, new[] { a.Left, b.Left, c.Left });

            // The test definition holds no view element parent, so nothing reorders its elements.
            Assert.False(editor.CanChangeZOrder(ZOrderType.MoveToBack));

            file.TransactionManager.Undo();
            Assert.Equal(70f, c.Left);
        }
    }
}
