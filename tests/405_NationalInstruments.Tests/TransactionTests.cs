/*
 * Tests the transaction manager and element ownership against the small test model.
 * TransactionTests covers these behaviours: undo and redo, redo being dropped by a new change,
 * cancel and dispose without commit, nesting, and refusal of changes made outside a transaction.
 * It also covers the dirty flag against a save point, discarded and recursive transactions,
 * interactive transactions with their owners and transfer policies, atomic-action completion, idle
 * callbacks and state-change events. OwnershipTests checks that adding, moving and removing
 * components, and setting stored properties, undo and redo correctly. It also checks that removing
 * observed content notifies its observers. Each test makes its own file, and many build it with a
 * null composition host.
 */
using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The transaction manager of a model: changes are recorded in transactions that can be undone, redone, canceled
    /// and nested, and the manager knows whether the model changed since it was saved.
    /// </summary>
    public class TransactionTests
    {
        /// <summary>
        /// Builds a fresh file with no composition host around an empty test definition, whose
        /// label starts as an empty string.
        /// </summary>
        private static (SourceFile file, TestDefinition definition) CreateFile()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            return (file, definition);
        }

        [Fact]
        public void UndoAndRedoSetThePropertyBackAndForth()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;

            // Two separate top-level transactions give two undo entries, first and then second,
            // which the checks below walk back and forth.
            manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "first");
            manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "second");

            Assert.True(manager.Undo());
            Assert.Equal("first", definition.Label);
            Assert.Single(manager.RedoList);
            Assert.True(manager.Undo());
            Assert.Equal(string.Empty, definition.Label);
            // After both undos the undo list is empty, so a third Undo reports false and changes
            // nothing.
            Assert.False(manager.Undo());

            Assert.True(manager.Redo());
            Assert.True(manager.Redo());
            Assert.Equal("second", definition.Label);
            Assert.False(manager.Redo());
        }

        [Fact]
        public void ANewChangeAfterUndoDropsTheRedo()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;
            manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "first");
            manager.Undo();

            // A new transaction after an undo clears the redo list, so the undone "first" can no
            // longer be redone.
            manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "other");

            Assert.Empty(manager.RedoList);
            Assert.False(manager.Redo());
            Assert.Equal("other", definition.Label);
        }

        [Fact]
        public void ACanceledTransactionRollsItsChangesBackAndLeavesNoUndo()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;
            var content = new TestContent();

            // Three kinds of change share one transaction: a property change, an add of a
            // component and a property change on the added content. Cancel must roll back all
            // three.
            using (var transaction = manager.BeginTransaction("Change", TransactionPurpose.User))
            {
                definition.Label = "changed";
                definition.AddComponent(content);
                content.Value = 5;
                transaction.Cancel();
            }

            Assert.Equal(string.Empty, definition.Label);
            Assert.Empty(definition.Components);
            // Rolling back the add also clears the content's owner, not just the definition's
            // component list.
            Assert.Null(content.Owner);
            Assert.Empty(manager.UndoList);
        }

        [Fact]
        public void ATransactionDisposedWithoutCommitIsCanceled()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;

            // Disposing a transaction that was neither committed nor canceled cancels it, so the
            // label returns to empty and the manager stops transacting.
            using (manager.BeginTransaction("Change", TransactionPurpose.User))
            {
                definition.Label = "changed";
            }

            Assert.Equal(string.Empty, definition.Label);
            Assert.False(manager.IsTransacting);
        }

        [Fact]
        public void NestedTransactionsAreUndoneAsOneAndCanceledWithTheirParent()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;

            manager.TransactTopLevel("Outer", TransactionPurpose.User, () =>
            {
                definition.Label = "outer";
                // Transact nests inside the open top-level transaction, so the inner change
                // becomes part of the single outer undo entry.
                manager.Transact("Inner", TransactionPurpose.User, () => definition.Label = "inner");
            });
            Assert.Single(manager.UndoList);
            manager.Undo();
            Assert.Equal(string.Empty, definition.Label);

            using (var outer = manager.BeginTransaction("Outer", TransactionPurpose.User))
            {
                using (var inner = manager.BeginTransaction("Inner", TransactionPurpose.User))
                {
                    definition.Label = "inner";
                    // Committing the inner transaction only folds its change into the outer one;
                    // canceling the outer one then rolls the inner change back as well.
                    inner.Commit();
                }
                outer.Cancel();
            }
            Assert.Equal(string.Empty, definition.Label);
        }

        [Fact]
        public void AChangeOutsideATransactionIsRefused()
        {
            var (_, definition) = CreateFile();

            // With no open transaction, a property setter that enlists an undo item throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => definition.Label = "changed");
        }

        [Fact]
        public void TheModelIsDirtyUntilSavedAndAgainAfterUndoingPastTheSave()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;
            Assert.False(manager.IsDirty);

            manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "first");
            Assert.True(manager.IsDirty);
            // MarkSaved records the current undo position as clean.
            manager.MarkSaved();
            Assert.False(manager.IsDirty);

            manager.Undo();
            // Undoing past the save point makes the model dirty again, and redoing back to that
            // position clears the flag.
            Assert.True(manager.IsDirty);
            manager.Redo();
            Assert.False(manager.IsDirty);
        }

        [Fact]
        public void ADiscardedTransactionChangesTheModelWithoutAnUndoOrDirtying()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;

            // The discarded variant takes no purpose and leaves the change in place, with no undo
            // entry and no dirty flag.
            manager.TransactTopLevelAndDiscard("Label", () => definition.Label = "quiet");

            Assert.Equal("quiet", definition.Label);
            Assert.Empty(manager.UndoList);
            Assert.False(manager.IsDirty);
        }

        [Fact]
        public void TheStepsOfAnInteractiveTransactionAreUndoneAsOne()
        {
            // A drag (the tab-order editor's reorder): each step reverts the one before it and is collated into the
            // interactive transaction, which ends as a single undoable change.
            var definition = new TestDefinition();
            // Simulates a drag in which every step is a collated transaction inside one
            // interactive transaction owned by a helper object.
            var manager = SourceFile.Create(null, definition).TransactionManager;
            var owner = new InteractiveTransactionHelper();
            manager.BeginInteractiveTransaction("Reorder", owner);
            ICompletedTransaction lastStep = null;
            foreach (var label in new[] { "first step", "second step" })
            {
                // Each step runs as one atomic action: it first reverts the previous step's
                // committed nested transaction, then commits the new one. After two steps only the
                // second label remains.
                using (manager.BeginAtomicAction())
                {
                    lastStep?.RevertCommittedNestedTransaction();
                    using (var step = manager.BeginTransaction("Step", TransactionPurpose.CollatedUserActivity))
                    {
                        definition.Label = label;
                        lastStep = step.Commit();
                    }
                }
            }
            Assert.Same(owner, manager.InteractiveTransactionOwner);
            // While the interactive transaction is open, nothing reaches the undo list.
            Assert.Empty(manager.UndoList);

            // Ending the transaction with an owner that does not match is ignored, so the
            // transaction stays open.
            manager.EndInteractiveTransaction(new InteractiveTransactionHelper(), false);
            Assert.True(manager.IsTransacting);
            manager.EndInteractiveTransaction(owner, false);

            Assert.False(manager.IsTransacting);
            Assert.Null(manager.InteractiveTransactionOwner);
            // Ending it with the real owner commits all the steps as one undo entry, and undoing
            // that entry restores the empty label.
            Assert.Single(manager.UndoList);
            Assert.True(manager.Undo());
            Assert.Equal(string.Empty, definition.Label);
        }

        [Fact]
        public void ARecursiveTransactionIsNotUndoableAndIsNoUserNonDirtyingEdit()
        {
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;

            // A transaction with the Recursive purpose applies its change but adds no undo entry.
            manager.TransactTopLevel("Label", TransactionPurpose.Recursive, () => definition.Label = "nested work");

            Assert.Equal("nested work", definition.Label);
            Assert.Empty(manager.UndoList);
            // This only checks that Recursive and UserNonDirtying are different enum values.
            Assert.NotEqual(TransactionPurpose.UserNonDirtying, TransactionPurpose.Recursive);
        }

        [Fact]
        public void AnInteractiveTransactionBegunWhileAnotherIsOpenCommitsTheOther()
        {
            var definition = new TestDefinition();
            var manager = SourceFile.Create(null, definition).TransactionManager;
            var first = new InteractiveTransactionHelper();
            manager.BeginInteractiveTransaction("First", first);
            // The change is collated into the first interactive transaction that is open.
            manager.Transact("Label", TransactionPurpose.CollatedUserActivity, () => definition.Label = "first");

            var second = new InteractiveTransactionHelper();
            // With default helpers, beginning a second interactive transaction commits the first
            // one. Its change stays, and after the second ends the undo list holds exactly one
            // entry.
            manager.BeginInteractiveTransaction("Second", second);
            manager.EndInteractiveTransaction(second, true);

            Assert.False(manager.IsTransacting);
            Assert.Equal("first", definition.Label);
            Assert.Single(manager.UndoList);
        }

        [Fact]
        public void ANewInteractiveTransactionNestsOrCancelsAsTheOpenOwnerSays()
        {
            var definition = new TestDefinition();
            var manager = SourceFile.Create(null, definition).TransactionManager;
            // Under the Nest policy, an inner interactive transaction opens inside the outer one.
            // When the inner one ends, the outer helper is the owner again.
            var outer = new InteractiveTransactionHelper { TransferPolicy = TransactionTransferPolicy.Nest };
            manager.BeginInteractiveTransaction("Outer", outer);
            var inner = new InteractiveTransactionHelper();
            manager.BeginInteractiveTransaction("Inner", inner);
            manager.Transact("Label", TransactionPurpose.CollatedUserActivity, () => definition.Label = "inner");
            manager.EndInteractiveTransaction(inner, false);
            Assert.Same(outer, manager.InteractiveTransactionOwner);

            // Switching the open owner's policy to CancelCurrent makes the next
            // BeginInteractiveTransaction cancel the outer transaction. That also drops the inner
            // change it had nested, leaving the label empty and no undo entry.
            outer.TransferPolicy = TransactionTransferPolicy.CancelCurrent;
            manager.BeginInteractiveTransaction("Next", new InteractiveTransactionHelper());
            Assert.Equal(string.Empty, definition.Label);
            Assert.Empty(manager.UndoList);
        }

        [Fact]
        public void AnAtomicActionReportsItsCompletionOnceItEnds()
        {
            var definition = new TestDefinition();
            var manager = SourceFile.Create(null, definition).TransactionManager;
            var passes = 0;
            // Counts only completion events for the standard react pass.
            manager.AtomicActionComplete += (sender, args) => passes += args.Pass == AtomicActionCompleteEventArgs.StandardPassReact ? 1 : 0;

            using (manager.BeginAtomicAction())
            {
                manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "first");
                manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "second");
                // Inside the atomic action the two committed transactions raise no react pass yet.
                // The single pass comes when the using block disposes the action, while both undo
                // entries stay separate.
                Assert.Equal(0, passes);
            }

            Assert.Equal(1, passes);
            Assert.Equal(2, manager.UndoList.Count);
        }

        [Fact]
        public void AnActionForAnIdleManagerWaitsForTheOpenTransactionToEnd()
        {
            var (file, definition) = CreateFile();
            // ExecuteWhenIdleAsync is called on the concrete TransactionManager, so the interface
            // is cast to it.
            var manager = (TransactionManager)file.TransactionManager;
            var runs = 0;

            // With no open transaction the action runs at once, so runs becomes 1 and the task is
            // already completed.
            Assert.True(manager.ExecuteWhenIdleAsync(() => ++runs).IsCompleted);
            manager.TransactTopLevel("Label", TransactionPurpose.User, () =>
            {
                // Queued inside the transaction, the action runs only after it ends, when the
                // label is already "set". It adds 10, giving 1 + 10 = 11, whereas 100 would mean
                // it ran before the change.
                var task = manager.ExecuteWhenIdleAsync(() => runs += definition.Label == "set" ? 10 : 100);
                definition.Label = "set";
                Assert.False(task.IsCompleted);
            });
            Assert.Equal(11, runs);
        }

        [Fact]
        public void AListenerIsToldWhenAnOutermostTransactionBeginsBeforeItsChangesAndWhenItEnds()
        {
            // 371's lowpass filter alert service takes the cutoffs at a user interaction's start to compare with its end.
            var (file, definition) = CreateFile();
            var manager = file.TransactionManager;
            manager.TransactTopLevel("Label", TransactionPurpose.User, () => definition.Label = "before");
            var seen = new System.Collections.Generic.List<(bool, string, TransactionPurpose, string, bool)>();
            // Each event records whether it marks a start, the description and purpose of the
            // reported transaction, the label at that moment and whether the manager is still
            // transacting.
            manager.TransactionStateChanged += (sender, e) => seen.Add((e.Reason == TransactionChangeReason.TransactionStarted,
                e.TransactionInfo.Description, e.TransactionInfo.Purpose, definition.Label, manager.IsTransacting));

            manager.TransactTopLevel("Outer", TransactionPurpose.UserInteraction, () =>
                manager.Transact("Inner", TransactionPurpose.NonUser, () => definition.Label = "after"));

            // Only the outermost transaction is reported, and only twice. At its start the label
            // is still "before" and the manager is transacting. At its end the nested non-user
            // change has been applied and the manager is no longer transacting.
            Assert.Equal(new[] { (true, "Outer", TransactionPurpose.UserInteraction, "before", true), (false, "Outer", TransactionPurpose.UserInteraction, "after", false) }, seen);
        }
    }

    /// <summary>
    /// Ownership of components and the stored properties of elements, under undo.
    /// </summary>
    public class OwnershipTests
    {
        [Fact]
        public void UndoingAnAddDetachesTheComponentAndRedoAttachesItAgain()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var content = new TestContent();

            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(content));
            Assert.Same(definition, content.Owner);
            // Adding content to the file's definition roots it and links it to that file; undoing
            // the add clears its owner and roots it no more.
            Assert.True(content.Rooted);
            Assert.Same(file, content.File);

            file.TransactionManager.Undo();
            Assert.Null(content.Owner);
            Assert.False(content.Rooted);
            Assert.Empty(definition.Components);

            file.TransactionManager.Redo();
            Assert.Same(definition, content.Owner);
            Assert.True(content.Rooted);
        }

        [Fact]
        public void UndoingAMoveRestoresTheOldOwnerAndIndex()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var first = new TestContent();
            var second = new TestContent();
            var target = new TestDefinition();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(first);
                definition.AddComponent(second);
                definition.AddComponent(target);
            });

            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () =>
            {
                definition.RemoveComponent(first);
                // The move is a remove and an add within one transaction, so a single undo puts
                // first back in the source definition at its old index, ahead of second and
                // target.
                target.AddComponent(first);
            });
            Assert.Same(target, first.Owner);

            file.TransactionManager.Undo();
            Assert.Same(definition, first.Owner);
            Assert.Equal(new Element[] { first, second, target }, definition.Components.ToArray());
        }

        [Fact]
        public void MovingAContentWithinTheModelKeepsItsObserversAndRemovingItTellsThem()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var content = new TestContent();
            var target = new TestDefinition();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(content);
                definition.AddComponent(target);
            });
            // The observer is registered for the content through the recruiter's identifier
            // dictionary.
            var observer = new RemovalObserver(definition);
            file.TransactionManager.TransactionRecruiter.IdentifierDictionary.RegisterObserver(content, observer);

            // Adding content that already has an owner moves it within the same model, and the
            // observer is not told of a removal.
            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => target.AddComponent(content));
            Assert.Same(target, content.Owner);
            Assert.Empty(observer.Removed);

            // Removing the content from the model reports exactly that content to the observer.
            file.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => target.RemoveComponent(content));
            Assert.Equal(new Content[] { content }, observer.Removed);
        }

        /// <summary>
        /// Collects the content it is told was removed, in the order it is told.
        /// </summary>
        private sealed class RemovalObserver : IObserveContent
        {
            public RemovalObserver(Element owner) => ObserverOwner = owner;

            public System.Collections.Generic.List<Content> Removed { get; } = new System.Collections.Generic.List<Content>();

            public Element ObserverOwner { get; }

            public void ContentRemoved(Content content) => Removed.Add(content);
        }

        [Fact]
        public void AStoredPropertyIsSetAndClearedUnderUndo()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var content = new TestContent();
            // A symbol built on the spot, with no exposed accessor, so its value lives in the
            // content's stored-property table and not in a field.
            var stored = new NationalInstruments.DynamicProperties.PropertySymbol(
                System.Xml.Linq.XName.Get("Note", TestDefinition.Namespace), null, typeof(string), typeof(TestContent),
                NationalInstruments.DynamicProperties.PropertySymbolAttributes.None);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(content));

            file.TransactionManager.TransactTopLevel("Set", TransactionPurpose.User, () => content.TrySetValue(stored, "note"));
            Assert.True(content.IsSet(stored));
            file.TransactionManager.TransactTopLevel("Clear", TransactionPurpose.User, () => content.ClearValue(stored));
            Assert.False(content.IsSet(stored));

            // Undoing the clear brings the stored value "note" back. Undoing the set then leaves
            // the property unset again.
            file.TransactionManager.Undo();
            Assert.True(content.TryGetValue(stored, out var value));
            Assert.Equal("note", value);
            file.TransactionManager.Undo();
            Assert.False(content.IsSet(stored));
        }
    }
}
