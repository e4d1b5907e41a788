/*
 * Checks the transaction manager of a source file that holds a TestDefinition in one namespace.
 * Tests add elements through AddElement, then edit TestElement.Value, whose setter enlists a
 * property item in the running transaction. They check when changes are announced, and how
 * cancelling, nesting, merging, undo and redo, batch rules and the save marker behave. Rules are
 * added to the definition and then registered with the file by hand. One test uses a
 * TransactedEventManager on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.SourceModel.Tests
{
    // The transactions of a source file: every change of its elements is recorded in the running
    // transaction; committing runs the model's rules, announces the changes and makes them undoable.
    public class TransactionTests
    {
        private readonly SourceFile _file = new SourceFile();
        private readonly TestDefinition _definition = new TestDefinition();
        private readonly ITransactionManager _manager;

        /// <summary>
        /// Setup happens in a NonUser transaction and its history is discarded, so each test starts
        /// with nothing to undo and nothing to redo.
        /// </summary>
        public TransactionTests()
        {
            _manager = _file.TransactionManager;
            using (var transaction = _manager.BeginTransaction("setup", TransactionPurpose.NonUser))
            {
                var ns = new Namespace { Name = new QualifiedName("Tests") };
                ns.Definitions.Add(_definition);
                _file.Namespaces.Add(ns);
                transaction.Commit();
            }
            _manager.DiscardAllTransactions();
        }

        /// <summary>
        /// Value is set while the element isn't yet in the file, so that assignment needs no
        /// transaction. Once it is a child of the definition, edits outside a transaction throw.
        /// </summary>
        private TestElement AddElement(string value)
        {
            var element = new TestElement { Value = value };
            using (var transaction = _manager.BeginTransaction("add", TransactionPurpose.User))
            {
                _definition.Children.Add(element);
                transaction.Commit();
            }
            return element;
        }

        [Fact]
        public void ACommittedChangeIsAnnouncedOnCommitAndUndoneAndRedone()
        {
            var element = AddElement("a");
            // Clears what the add announced, so only the edit's announcements are counted.
            element.ChangedProperties.Clear();
            using (var transaction = _manager.BeginTransaction("edit", TransactionPurpose.User))
            {
                element.Value = "b";
                // Changes made during a transaction are announced only when it commits.
                Assert.Empty(element.ChangedProperties);
                transaction.Commit();
            }
            Assert.Equal(new[] { "Value" }, element.ChangedProperties);
            Assert.True(_manager.IsDirty);

            _manager.RollbackLastCommittedUserTransaction();
            Assert.Equal("a", element.Value);
            // After an undo, the same change is available to redo.
            Assert.True(_manager.HasRedoableTransactions);

            _manager.RecommitLastRolledBackTransaction();
            Assert.Equal("b", element.Value);
        }

        [Fact]
        public void ACancelledTransactionTakesItsChangesBackWithoutAnnouncingThem()
        {
            var element = AddElement("a");
            element.ChangedProperties.Clear();
            using (var transaction = _manager.BeginTransaction("edit", TransactionPurpose.User))
            {
                element.Value = "b";
                // Disposed without a commit: cancelled.
            }
            Assert.Equal("a", element.Value);
            Assert.Empty(element.ChangedProperties);
            // Disposing without a commit both reverts the change and ends the transaction.
            Assert.False(_manager.IsTransactionStarted);
        }

        [Fact]
        public void AnInnerTransactionJoinsItsOuterOneAndIsCancelledWithIt()
        {
            var element = AddElement("a");
            using (var outer = _manager.BeginTransaction("outer", TransactionPurpose.User))
            {
                using (var inner = _manager.BeginTransaction("inner", TransactionPurpose.User))
                {
                    element.Value = "b";
                    // A commit inside an outer transaction only joins the outer one. The value
                    // shows "b", but cancelling the outer transaction takes the inner change back
                    // too.
                    inner.Commit();
                }
                Assert.Equal("b", element.Value);
                outer.Cancel();
            }
            Assert.Equal("a", element.Value);
        }

        [Fact]
        public void EditsOfOnePropertyInOneTransactionAreUndoneInOneStep()
        {
            var element = AddElement("a");
            using (var transaction = _manager.BeginTransaction("edits", TransactionPurpose.User))
            {
                element.Value = "b";
                element.Value = "c";
                ICompletedTransaction completed = transaction.Commit();
                // The edits "a" to "b" and "b" to "c" are merged into one item running from "a" to
                // "c".
                Assert.Single(completed.TransactionItems);
            }
            // The single undo therefore lands on "a" and not on "b".
            _manager.RollbackLastCommittedTransaction();
            Assert.Equal("a", element.Value);
        }

        [Fact]
        public void ChangingAnElementOfAFileOutsideATransactionIsRefused()
        {
            var element = AddElement("a");
            // The element belongs to the file now, so changing it with no transaction started
            // throws.
            Assert.Throws<InvalidOperationException>(() => element.Value = "b");
        }

        [Fact]
        public void AFatalRuleRollsTheTransactionBackAndOtherTransactionsStillRunTheRule()
        {
            var rule = new ForbiddenValueRule();
            _definition.Rules.Add(rule);
            // The model's rules are registered when the model joins a file: register them again
            // now that the test has added one.
            _file.RegisterBatchRule(rule);
            var element = AddElement("a");

            ICompletedTransaction completed;
            using (var transaction = _manager.BeginTransaction("forbidden", TransactionPurpose.User))
            {
                element.Value = "forbidden";
                completed = transaction.Commit();
            }
            // The rule returns FatalError for "forbidden". The commit reports that status and the
            // value is rolled back to "a".
            Assert.Equal(TransactionResultStatus.FatalError, completed.Status);
            Assert.Equal("a", element.Value);

            using (var transaction = _manager.BeginTransaction("allowed", TransactionPurpose.User))
            {
                element.Value = "allowed";
                Assert.Equal(TransactionResultStatus.Committed, transaction.Commit().Status);
            }
            Assert.Equal("allowed", element.Value);
            // The rule ran at least once for each of the three commits made after it was
            // registered: add, forbidden and allowed.
            Assert.True(rule.Runs >= 3);
        }

        [Fact]
        public void AStructurePlacedInAFileFillsItsBorderWithItsDiagramSoTheCoreRuleKeepsWhatIsPlacedInIt()
        {
            var rule = new CoreBatchRule();
            _definition.Rules.Add(rule);
            _file.RegisterBatchRule(rule);
            var diagram = new TestDiagram();
            // The structure's bounds are 10,10 with width 120 and height 100.
            var structure = new TestStructure { Bounds = new Rect(10, 10, 120, 100) };
            var node = new TestNode();
            using (var transaction = _manager.BeginTransaction("place", TransactionPurpose.User))
            {
                _definition.Children.Add(diagram);
                diagram.Children.Add(structure);
                structure.NestedDiagram.Children.Add(node);
                node.Bounds = new Rect(10, 10, 20, 20);
                // Refused before: the diagram, never laid out, grew from nothing round the node and stayed under its minimum size.
                Assert.Equal(TransactionResultStatus.Committed, transaction.Commit().Status);
            }
            // The node is still inside the structure's nested diagram after the rule ran.
            Assert.Same(structure, node.Diagram.Parent);
            // 120 − 2·4 = 112 and 100 − 2·4 = 92, so the nested diagram starts at (4, 4) and is 4
            // smaller than the structure on every side.
            Assert.Equal(new Rect(4, 4, 112, 92), structure.NestedDiagram.Bounds);
        }

        [Fact]
        public void ANotificationHandlerThatThrowsIsReportedAsAMessageAndLaterNotificationsStillFire()
        {
            var events = new TransactedEventManager();
            var fired = new List<string>();
            // The first handler throws. The second must still run, and the exception is returned
            // in FireEvents' message collection instead of escaping.
            events.EnqueueEvent(null, EventArgs.Empty, args => { throw new InvalidOperationException("handler failed"); });
            events.EnqueueEvent(null, EventArgs.Empty, args => fired.Add("second"));

            MessageCollection messages = events.FireEvents();

            Assert.Equal(new[] { "second" }, fired);
            Assert.Contains("handler failed", Assert.Single(messages).Text);
        }

        [Fact]
        public void AfterASaveTheFileIsCleanUntilTheNextUserChangeAndAnUndoPastTheSaveMakesItDirty()
        {
            var element = AddElement("a");
            // Marks the add as the saved state.
            _manager.SetLastUserTransactionAsSaveMarker();
            Assert.False(_manager.IsDirty);

            using (var transaction = _manager.BeginTransaction("edit", TransactionPurpose.User))
            {
                element.Value = "b";
                transaction.Commit();
            }
            Assert.True(_manager.IsDirty);
            _manager.RollbackLastCommittedUserTransaction();
            // Undoing the edit returns to the saved state, so the file is clean again.
            Assert.False(_manager.IsDirty);
            _manager.RollbackLastCommittedUserTransaction();
            // Undoing the add as well goes past the save, which makes the file dirty.
            Assert.True(_manager.IsDirty);
        }
    }
}
