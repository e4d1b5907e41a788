using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The selection tool of a designer: a click selects the innermost element under the pointer (Shift adds or
    /// takes away), a drag of the selection and a keyboard nudge move the selected elements in one undoable
    /// transaction of the designer's definition.
    /// </summary>
    public class SelectionToolTests
    {
        private static (SourceFile file, SelectionToolViewModel tool) CreateTool(params Element[] components)
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                foreach (var component in components)
                {
                    root.AddComponent(component);
                }
            });
            var designer = new DesignerEditControlViewModel(null) { Definition = root };
            return (file, new SelectionToolViewModel(designer));
        }

        private static Element[] Selected(SelectionToolViewModel tool)
        {
            return tool.SelectedItems.OfType<IElementViewModel>().Select(v => v.Element).ToArray();
        }

        [Fact]
        public void NudgeMovesTheSelectedElementsInOneUndoableTransaction()
        {
            var a = new TestViewElement(new SMRect(10, 10, 20, 20));
            var b = new TestViewElement(new SMRect(50, 40, 20, 20));
            var c = new TestViewElement(new SMRect(90, 70, 20, 20));
            var (file, tool) = CreateTool(a, b, c);
            var undoCount = file.TransactionManager.UndoList.Count;
            tool.SelectItems(new[] { a, b }.Select(e => (IViewElementViewModel)tool.Designer.FindOrCreateViewModelForModel(null, e)));

            Assert.True(tool.MoveSelectedRight());
            Assert.True(tool.MoveSelectedUp());

            Assert.Equal(new SMRect(11, 9, 20, 20), a.Bounds);
            Assert.Equal(new SMRect(51, 39, 20, 20), b.Bounds);
            Assert.Equal(new SMRect(90, 70, 20, 20), c.Bounds);
            Assert.Equal(undoCount + 2, file.TransactionManager.UndoList.Count);
            Assert.True(file.TransactionManager.Undo());
            Assert.Equal(new SMRect(11, 10, 20, 20), a.Bounds);
            Assert.Equal(new SMRect(51, 40, 20, 20), b.Bounds);

            tool.DeselectAll();
            Assert.False(tool.MoveSelectedLeft());
        }

        [Fact]
        public void DraggingTheSelectionMovesItByThePointersMoveInOneTransaction()
        {
            var a = new TestViewElement(new SMRect(10, 10, 20, 20));
            var b = new TestViewElement(new SMRect(50, 40, 20, 20));
            var (file, tool) = CreateTool(a, b);
            tool.Press(new SMPoint(15, 15), false);
            tool.Press(new SMPoint(55, 45), true);
            Assert.Equal(new Element[] { a, b }, Selected(tool));
            var undoCount = file.TransactionManager.UndoList.Count;

            // A press on a selected element keeps the selection; past the threshold the press becomes a drag.
            tool.Press(new SMPoint(15, 15), false);
            tool.Move(new SMPoint(16, 16));
            Assert.False(tool.Dragging);
            tool.Move(new SMPoint(25, 20));
            Assert.True(tool.Dragging);
            tool.Move(new SMPoint(30, 22));
            Assert.Equal(new SMRect(10, 10, 20, 20), a.Bounds);
            Assert.True(tool.Release(new SMPoint(35, 25)));

            Assert.False(tool.Dragging);
            Assert.Equal(new SMRect(30, 20, 20, 20), a.Bounds);
            Assert.Equal(new SMRect(70, 50, 20, 20), b.Bounds);
            Assert.Equal(new Element[] { a, b }, Selected(tool));
            Assert.Equal(undoCount + 1, file.TransactionManager.UndoList.Count);
            Assert.True(file.TransactionManager.Undo());
            Assert.Equal(new SMRect(10, 10, 20, 20), a.Bounds);
            Assert.Equal(new SMRect(50, 40, 20, 20), b.Bounds);

            // A drag that loses the mouse capture moves nothing.
            tool.Press(new SMPoint(15, 15), false);
            tool.Move(new SMPoint(40, 40));
            tool.CancelDrag();
            Assert.False(tool.Release(new SMPoint(40, 40)));
            Assert.Equal(new SMRect(10, 10, 20, 20), a.Bounds);
        }

        [Fact]
        public void ClicksSelectTheInnermostElementAndShiftTogglesIt()
        {
            var group = new TestViewElement(new SMRect(100, 100, 100, 100));
            var inner = new TestViewElement(new SMRect(10, 10, 20, 20));
            var hidden = new TestViewElement(new SMRect(50, 50, 20, 20), visible: false);
            group.AddComponent(inner);
            group.AddComponent(hidden);
            var other = new TestViewElement(new SMRect(0, 0, 20, 20));
            var (_, tool) = CreateTool(group, other);

            // The inner element's bounds are in its group's space: (110, 110) lies on it.
            Assert.True(tool.Press(new SMPoint(115, 115), false));
            Assert.Equal(new Element[] { inner }, Selected(tool));
            // A hidden element is passed over for the group under it.
            tool.Release(new SMPoint(115, 115));
            tool.Press(new SMPoint(155, 155), false);
            Assert.Equal(new Element[] { group }, Selected(tool));

            tool.Press(new SMPoint(5, 5), true);
            Assert.Equal(new Element[] { group, other }, Selected(tool));
            tool.Press(new SMPoint(155, 155), true);
            Assert.Equal(new Element[] { other }, Selected(tool));

            // A click (no drag) on an element of a larger selection makes it the selection alone.
            tool.Press(new SMPoint(155, 155), true);
            tool.Press(new SMPoint(5, 5), false);
            Assert.Equal(new Element[] { other, group }, Selected(tool));
            Assert.False(tool.Release(new SMPoint(5, 5)));
            Assert.Equal(new Element[] { other }, Selected(tool));

            // A click on nothing clears the selection, unless it extends it.
            Assert.False(tool.Press(new SMPoint(300, 300), true));
            Assert.Single(Selected(tool));
            Assert.False(tool.Press(new SMPoint(300, 300), false));
            Assert.Empty(Selected(tool));
        }

        [Fact]
        public void PressesOnTheSelectionOutlineDragTheSelectionOrDeselectAtButtonUp()
        {
            var a = new TestViewElement(new SMRect(10, 10, 20, 20));
            var b = new TestViewElement(new SMRect(50, 40, 20, 20));
            var (file, tool) = CreateTool(a, b);
            tool.SelectItems(new[] { a, b }.Select(e => (IViewElementViewModel)tool.Designer.FindOrCreateViewModelForModel(null, e)));
            var aViewModel = tool.Designer.FindOrCreateViewModelForModel(null, a);
            var bViewModel = tool.Designer.FindOrCreateViewModelForModel(null, b);
            Assert.True(tool.CanCopy());

            // A press on a selected item's outline keeps the selection; the outline's drag moves all of it.
            tool.SelectItem(a, false, DesignerSelectionMode.ButtonClickSelect, UIPosition.InvalidPosition);
            Assert.Equal(new Element[] { a, b }, Selected(tool));
            tool.InitiateDrag(aViewModel);
            Assert.True(tool.Dragging);
            Assert.True(tool.Release(new SMPoint(5, 5)));
            Assert.Equal(new SMRect(15, 15, 20, 20), a.Bounds);
            Assert.Equal(new SMRect(55, 45, 20, 20), b.Bounds);
            Assert.Equal(new Element[] { a, b }, Selected(tool));

            // A Shift press on a selected item marks it; it leaves the selection when the button comes up without a
            // drag, and stays when the press became a drag.
            tool.DelayDeselectItem = bViewModel;
            tool.InitiateDrag(bViewModel);
            Assert.Null(tool.DelayDeselectItem);
            tool.Release(new SMPoint(0, 0));
            Assert.Equal(new Element[] { a, b }, Selected(tool));
            tool.DelayDeselectItem = bViewModel;
            Assert.False(tool.Release(new SMPoint(0, 0)));
            Assert.Equal(new Element[] { a }, Selected(tool));

            // A click without a drag on an item of a larger selection makes it the selection alone.
            tool.SelectItems(new[] { a, b }.Select(e => (IViewElementViewModel)tool.Designer.FindOrCreateViewModelForModel(null, e)));
            tool.SelectItem(b, false, DesignerSelectionMode.ButtonClickSelect, UIPosition.InvalidPosition);
            Assert.False(tool.Release(new SMPoint(0, 0)));
            Assert.Equal(new Element[] { b }, Selected(tool));
            // The create and the one move that went somewhere.
            Assert.Equal(2, file.TransactionManager.UndoList.Count);
        }

        [Fact]
        public void CompletedTransactionsAreFollowedByPassesUntilNoListenerAsksForAnother()
        {
            var a = new TestViewElement(new SMRect(10, 10, 20, 20));
            var (file, tool) = CreateTool(a);
            var manager = file.TransactionManager;
            var passes = new List<int>();
            manager.AtomicActionComplete += (sender, e) =>
            {
                passes.Add(e.Pass);
                // The adorner asks for one more pass than the standard three; a later false does not undo the request.
                e.NeedsAnotherPass = e.Pass == AtomicActionCompleteEventArgs.StandardPassFinalize;
                e.NeedsAnotherPass = false;
            };

            using (var transaction = manager.BeginTransaction("Move"))
            {
                using (var nested = manager.BeginTransaction("Inner"))
                {
                    a.Left = 20;
                    nested.Commit();
                }
                Assert.Empty(passes);
                transaction.Commit();
            }
            Assert.Equal(new[] { 0, 1, 2, 3 }, passes);
            passes.Clear();
            Assert.True(manager.Undo());
            Assert.Equal(new[] { 0, 1, 2, 3 }, passes);
        }
    }
}
