using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// What the designer's context palette rests on below its window: an item dropped and then dragged stays in the
    /// designer's interactive transaction until the selection tool's drag ends (one undoable step; a canceled drag
    /// leaves it to its owner).
    /// </summary>
    public class ContextPaletteTests
    {
        private sealed class DropOwner : IInteractiveTransactionOwner
        {
            public void CompleteTransaction(bool cancel)
            {
            }

            public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction) => TransactionTransferPolicy.Nest;
        }

        [Fact]
        public void AnElementDroppedAndDraggedIsOneUndoableStepEndedWhenTheDragEnds()
        {
            var placed = new TestViewElement(new SMRect(10, 10, 20, 20));
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            var designer = new DesignerEditControlViewModel(null) { Definition = root };
            var tool = new SelectionToolViewModel(designer);
            var owner = new DropOwner();
            var undoCount = file.TransactionManager.UndoList.Count;

            // The window begins its interactive transaction, the drop places the element, and the element is dragged.
            designer.BeginInteractiveTransaction("Drop and drag node", owner, InteractiveOperationKind.Create);
            using (var drop = file.TransactionManager.BeginTransaction("Drop", TransactionPurpose.User))
            {
                root.AddComponent(placed);
                drop.Commit();
            }
            tool.SelectItems(new[] { (IViewElementViewModel)designer.FindOrCreateViewModelForModel(null, placed) });
            var told = new List<bool>();
            tool.SetFinishDragCallback(canceling =>
            {
                told.Add(canceling);
                if (!canceling && designer.TransactionManager.InteractiveTransactionOwner == owner)
                {
                    designer.TransactionManager.EndInteractiveTransaction(owner, false);
                    return true;
                }
                return false;
            });
            tool.InitiateDrag(tool.SelectedItems.OfType<IElementViewModel>().Single());
            Assert.Same(owner, designer.TransactionManager.InteractiveTransactionOwner);

            tool.Release(new SMPoint(40, 30));
            Assert.Equal(new[] { false }, told);
            Assert.Null(designer.TransactionManager.InteractiveTransactionOwner);
            Assert.Equal(new SMRect(50, 40, 20, 20), placed.Bounds);
            Assert.Equal(undoCount + 1, file.TransactionManager.UndoList.Count);
            Assert.True(file.TransactionManager.Undo());
            Assert.Empty(root.Components);

            // The callback runs once; a drag that is canceled tells the next one so, and its owner keeps the transaction.
            tool.Release(new SMPoint(50, 50));
            Assert.Single(told);
            designer.BeginInteractiveTransaction("Drop and drag node", owner, InteractiveOperationKind.Create);
            tool.SetFinishDragCallback(canceling => { told.Add(canceling); return false; });
            tool.CancelDrag();
            Assert.Equal(new[] { false, true }, told);
            Assert.Same(owner, designer.TransactionManager.InteractiveTransactionOwner);
            designer.TransactionManager.EndInteractiveTransaction(owner, true);
        }
    }
}
