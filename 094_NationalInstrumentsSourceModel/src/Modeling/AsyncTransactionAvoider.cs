using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.SourceModel.Modeling
{

    /// <summary>
    /// Contains information about an active asynchronous transaction.
    /// </summary> 
    public class ActiveAsyncTransaction
    {
        /// <summary>
        /// Gets or sets the owner of this asynchronous transaction.
        /// </summary>
        /// <value>The owner of this asynchronous transaction.</value>
        public IAsyncTransactionCreator Owner { get; set; }

        /// <summary>
        /// Gets or sets the transaction.
        /// </summary> 
        /// <value>The transaction.</value> 
        public IActiveTransaction Transaction { get; set; }
    }

    /// <summary>
    /// A lock on the state of all or part of the document that needs to be changed atomically.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal sealed class AtomicActionLock : IDisposable
    {
        private bool _disposed = false;
        private TransactionManager _transactionManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="AtomicActionLock"/> class.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        internal AtomicActionLock(TransactionManager transactionManager)
        {
            _transactionManager = transactionManager;
        }

        /// <summary>
        /// Releases resources.
        /// </summary>
        ~AtomicActionLock()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="AtomicActionLock"/>.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization first means a lock released here never reaches the
            // finalizer as well.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Performs canonical IDisposable pattern.
        /// </summary>
        /// <param name="disposing"><c>true</c> if disposing; <c>false</c> otherwise.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "disposing", Justification = "TODO")]
        private void Dispose(bool disposing)
        {
            // The flag makes the lock end its atomic action at most once, whether it is released
            // by Dispose or by the finalizer.
            if (!_disposed)
            {
                _disposed = true;
                _transactionManager.EndAtomicAction();
            }
        }
    }

    /// <summary>
    /// Tracks the number of active asynchronous transactions and determines when it is safe to do operations that are not compatible with asynchronous transactions. A thread is considered to be an asynchronous transaction if the TransactionOptions.Flags parameter passed in to TransactionManager.DoAsyncTransaction does not include AsyncTransactionFlags.IsNested.
    /// </summary>
    [Export]
    public class AsyncTransactionAvoider
    {
        private object _lockObject = new object();
        private List<Action> _actionsAvoidingAsyncTransactions = new List<Action>();
        private int _numberAsyncTransactionsOutstanding = 0;

        /// <summary>
        /// Should be called when a thread begins an asynchronous transaction.
        /// </summary>
        internal void NotifyBeginAsyncTransaction()
        {
            lock (_lockObject)
            {
                _numberAsyncTransactionsOutstanding++;
            }
        }

        /// <summary>
        /// Should be called when a thread completes an asynchronous transaction.
        /// </summary>
        internal void NotifyEndAsyncTransaction()
        {
            List<Action> actions = null;
            lock (_lockObject)
            {
                // A negative count means more ends than begins. It is reset to zero so that
                // deferred actions still run once the outstanding transactions finish.
                _numberAsyncTransactionsOutstanding--;
                if (_numberAsyncTransactionsOutstanding < 0)
                {
                    X3Log.DebugLog.Assert(false, "_numberAsyncTransactionsOutstanding < 0");
                    _numberAsyncTransactionsOutstanding = 0;
                }
                if (_numberAsyncTransactionsOutstanding == 0)
                {
                    // The queue is copied and cleared under the lock, and the actions run after
                    // the lock is released, so other threads are not blocked while they run.
                    actions = new List<Action>(_actionsAvoidingAsyncTransactions);
                    _actionsAvoidingAsyncTransactions.Clear();
                }
            }
            if (actions != null)
            {
                // Deferred actions run in the order they were queued, on the thread that ended the
                // last transaction. If one throws, the rest are skipped and are already gone from
                // the queue.
                foreach (Action action in actions)
                {
                    action();
                }
            }
        }

        /// <summary>
        /// This method invokes the action immediately unless there are outstanding async transactions, in which case it defers running until there are no outstanding async transactions.
        /// </summary>
        /// <param name="action">The action to run.</param>
        /// <remarks>Note that this method uses a lock to protect the state. This lock doesn't necessarily prevent async transactions during the execution of the passed-in action.</remarks>
        public void DoActionWhenSafe(Action action)
        {
            bool notAsyncTransaction = false;
            lock (_lockObject)
            {
                // The count is checked and the action is queued under one lock, so an end that
                // drops the count to zero cannot miss this action.
                if (_numberAsyncTransactionsOutstanding != 0)
                {
                    _actionsAvoidingAsyncTransactions.Add(action);
                }
                else
                {
                    notAsyncTransaction = true;
                }
            }
            if (notAsyncTransaction)
            {
                // This runs on the calling thread outside the lock, so a transaction may begin
                // while it runs.
                action();
            }
        }
    }
}
