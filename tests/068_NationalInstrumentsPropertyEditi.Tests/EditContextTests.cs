/*
 * A logging IPropertyEditContext records the order in which PropertyEditorTransaction calls
 * BeginEdit, Commit, Cancel and Rollback. Contexts are begun with BeginCurrent and committed with
 * CommitCurrent, and the transaction is finished with Commit. When a commit fails, the tests check
 * that the open context is cancelled and the committed ones are undone, and that the transaction
 * enforces one open context and refuses work once finished.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.PropertyEditing.Design.Tests
{
    // An edit of one property over the selection: each target's edit context is begun, committed, and rolled back
    // in reverse order when a later one fails (PropertyEditor.PropagateValue).
    public class EditContextTests
    {
        /// <summary>
        /// Each call is logged as name.Action into a shared list, so one list shows the order
        /// across all contexts.
        /// </summary>
        private sealed class Context : IPropertyEditContext
        {
            private readonly string _name;
            private readonly List<string> _log;

            public Context(string name, List<string> log)
            {
                _name = name;
                _log = log;
            }

            /// <summary>
            /// When this is set, Commit throws before logging, so a failed commit leaves no .Commit
            /// entry.
            /// </summary>
            public bool FailOnCommit { get; set; }

            public void BeginEdit() => _log.Add(_name + ".Begin");

            public void Commit()
            {
                if (FailOnCommit)
                {
                    throw new InvalidOperationException("refused");
                }
                _log.Add(_name + ".Commit");
            }

            public void Cancel() => _log.Add(_name + ".Cancel");

            public void Rollback() => _log.Add(_name + ".Rollback");

            /// <summary>
            /// Always true; batching is not what these tests check.
            /// </summary>
            public bool CanBatch(IPropertyEdit edit) => true;
        }

        [Fact]
        public void CommittedBatchesStayWhenTheEditCompletes()
        {
            var log = new List<string>();
            using (var transaction = new PropertyEditorTransaction())
            {
                transaction.BeginCurrent(new Context("a", log));
                transaction.CommitCurrent();
                transaction.BeginCurrent(new Context("b", log));
                // The transaction's Commit also commits the still-open context: b.Commit is logged
                // without a CommitCurrent call for b.
                transaction.Commit();
            }

            Assert.Equal(new[] { "a.Begin", "a.Commit", "b.Begin", "b.Commit" }, log);
        }

        [Fact]
        public void AFailedEditCancelsTheOpenBatchAndRollsTheCommittedOnesBackInReverseOrder()
        {
            var log = new List<string>();
            Assert.Throws<InvalidOperationException>(() =>
            {
                using (var transaction = new PropertyEditorTransaction())
                {
                    transaction.BeginCurrent(new Context("a", log));
                    transaction.CommitCurrent();
                    transaction.BeginCurrent(new Context("b", log));
                    transaction.CommitCurrent();
                    transaction.BeginCurrent(new Context("c", log) { FailOnCommit = true });
                    // c's Commit throws here, so neither this call nor the transaction's Commit
                    // completes, and the exception leaves the using block.
                    transaction.CommitCurrent();
                    transaction.Commit();
                }
            });

            // c never committed, so it is cancelled rather than rolled back. Then b and a are
            // rolled back, the last committed first.
            Assert.Equal(new[] { "a.Begin", "a.Commit", "b.Begin", "b.Commit", "c.Begin", "c.Cancel", "b.Rollback", "a.Rollback" }, log);
        }

        [Fact]
        public void OnlyOneBatchIsOpenAtATimeAndAClosedEditTakesNoMore()
        {
            var log = new List<string>();
            var transaction = new PropertyEditorTransaction();
            transaction.BeginCurrent(new Context("a", log));
            // A second BeginCurrent while a is still open throws.
            Assert.Throws<InvalidOperationException>(() => transaction.BeginCurrent(new Context("b", log)));
            transaction.CancelCurrent();
            // After CancelCurrent, a null context is refused.
            Assert.Throws<InvalidOperationException>(() => transaction.BeginCurrent(null));

            transaction.Commit();
            // Once committed, the transaction takes no new context; the log shows neither b nor c
            // was ever begun.
            Assert.Throws<InvalidOperationException>(() => transaction.BeginCurrent(new Context("c", log)));
            Assert.Equal(new[] { "a.Begin", "a.Cancel" }, log);
        }
    }
}
