/*
 * Collects database operations from any thread in a concurrent queue and writes them to a mirror
 * of the database, one transaction per batch, either on the caller's thread through Commit or on a
 * scheduled background activity through CommitAsync. Each commit creates a pending completion
 * source (_nextRequest). The processing side turns it into a RequestGroup, which drains the shared
 * queue, removes duplicates and hands out batches for TransactBatch to write. _newRequestLock
 * guards the request, group, database and activity fields for short updates, and
 * _processRequestsLock serializes batch processing; when both are needed, _processRequestsLock is
 * taken first. Initialize must run before any commit, and Clear throws away pending work and
 * completes waiting tasks.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler.Database
{
    internal sealed class DeferredDatabaseOperationQueue
    {
        /// <summary>
        /// Guards _database, _nextRequest, _currentRequestGroup, _backgroundActivity and its token
        /// source; it is held only briefly, so callers queuing requests do not wait on a running
        /// transaction.
        /// </summary>
        private readonly object _newRequestLock = new object();
        /// <summary>
        /// Held for the whole of a batch so only one thread runs TryCompleteProcessing at a time;
        /// in this class it is taken before _newRequestLock whenever both are held.
        /// </summary>
        private readonly object _processRequestsLock = new object();
        /// <summary>
        /// A mirror owned by this queue: Clear and a failed transaction dispose it and set it to
        /// null, after which Commit and CommitAsync return at once.
        /// </summary>
        private CompiledCodeCacheDatabase _database;
        private IScheduledActivityManager _activityManager;

        /// <summary>
        /// Shared between Enqueue, which takes no lock, and the RequestGroup that later drains it.
        /// </summary>
        private readonly ConcurrentQueue<DatabaseOperation> _databaseOperationsQueue =
            new ConcurrentQueue<DatabaseOperation>();

        /// <summary>
        /// Kept so a later CommitAsync can pass its priority to the running activity instead of
        /// starting a second one.
        /// </summary>
        private AsyncTaskPriorityTokenSource? _backgroundActivityPriorityTokenSource;
        /// <summary>
        /// Non-null while a background activity is scheduled; it is reset to null once processing
        /// finds nothing left, so the next CommitAsync starts a new one.
        /// </summary>
        private Task? _backgroundActivity;
        /// <summary>
        /// The group being processed; it drains the queue the first time it is asked for
        /// operations, so anything enqueued after that belongs to _nextRequest.
        /// </summary>
        private RequestGroup? _currentRequestGroup;
        /// <summary>
        /// Pending completion source handed to CommitAsync callers until processing promotes it
        /// into a RequestGroup; its result is that group's operation count.
        /// </summary>
        private NITaskCompletionSource<int>? _nextRequest;

        /// <summary>
        /// Takes both locks in the usual order so no batch runs while the database and activity
        /// manager are swapped; returns true only if the mirror exists and its connection is valid.
        /// </summary>
        internal bool Initialize(IScheduledActivityManager activityManager, CompiledCodeCacheDatabase database)
        {
            lock (_processRequestsLock)
            {
                lock (_newRequestLock)
                {
                    _activityManager = activityManager;
                    _database = CompiledCodeCacheDatabase.CreateMirror(database);
                    return _database != null && _database.HasValidConnection;
                }
            }
        }

        /// <summary>
        /// Works in two phases: under _newRequestLock alone it drops queued operations, completes a
        /// waiting request with 0 and detaches the database so new commits stop; then it waits for
        /// _processRequestsLock, so a batch in flight finishes before anything is disposed.
        /// </summary>
        internal void Clear()
        {
            CompiledCodeCacheDatabase? databaseToDispose = null;
            lock (_newRequestLock)
            {
                ThrowAwayPendingDatabaseOperations();
                _nextRequest?.SetResult(0);
                _nextRequest = null;
                databaseToDispose = _database;
                _database = null;
            }

            lock (_processRequestsLock)
            {
                lock (_newRequestLock)
                {
                    // A second drain catches operations enqueued while this thread waited for the
                    // processing lock.
                    ThrowAwayPendingDatabaseOperations();
                    // The group in progress completes with its original operation count rather
                    // than 0.
                    _currentRequestGroup?.CompleteRequest();
                    _currentRequestGroup = null;
                    _nextRequest?.SetResult(0);
                    _nextRequest = null;
                    _backgroundActivity = null;
                    _backgroundActivityPriorityTokenSource = null;

                    // Disposed only while the processing lock is held, so no transaction is still
                    // using this database.
                    databaseToDispose?.Dispose();
                    _activityManager = null;
                }
            }
        }

        internal void Enqueue(DatabaseOperation operation)
        {
            _databaseOperationsQueue.Enqueue(operation);
        }

        /// <summary>
        /// Runs on the caller's thread and holds the processing lock throughout, so a background
        /// activity cannot interleave with it.
        /// </summary>
        internal void Commit()
        {
            if (_database == null)
            {
                return;
            }
            lock (_processRequestsLock)
            {
                lock (_newRequestLock)
                {
                    // False when there is no database, or when nothing is queued, pending or in
                    // progress.
                    if (!TryQueueNewRequest())
                    {
                        return;
                    }
                }
                // Each TryCompleteProcessing call writes one batch; looping until it returns true
                // finishes the current group and any request promoted while looping.
                while(!TryCompleteProcessing()) { }
            }            
        }

        /// <summary>
        /// Must be called under _newRequestLock. A new _nextRequest is created only when none is
        /// pending and the queue has work; otherwise the pending request absorbs the new
        /// operations, because its group drains the whole queue later. Example: two commits after
        /// separate enqueues, before processing starts, share one _nextRequest.
        /// </summary>
        private bool TryQueueNewRequest()
        {
            if (_database == null ||
                (_currentRequestGroup == null &&
                _nextRequest == null &&
                _databaseOperationsQueue.IsEmpty))
            {
                return false;
            }

            if (_nextRequest == null && !_databaseOperationsQueue.IsEmpty)
            {
                _nextRequest = new NITaskCompletionSource<int>(
                    "Commit deferred operations to .lvcodedb",
                    TaskCreationOptions.None);
            }
            return true;
        }

        /// <summary>
        /// Begin the committing of outstanding operations. If handled the commit asynchronously it will
        /// return immediately after the background activity is queued.
        /// </summary>
        internal Task CommitAsync(AsyncTaskPriority priority)
        {
            // This unlocked check is only a fast exit; TryQueueNewRequest checks the database
            // again under the lock.
            if (_database == null)
            {
                return Task.CompletedTask;
            }

            lock (_newRequestLock)
            {
                if (!TryQueueNewRequest())
                {
                    return Task.CompletedTask;
                }

                // Only one background activity exists at a time, and it loops while requests
                // remain, so a later request simply joins it.
                if (_backgroundActivity == null)
                {
                    _backgroundActivityPriorityTokenSource = new AsyncTaskPriorityTokenSource(priority);
                    _backgroundActivity = _activityManager.RunBackgroundActivityAsync(
                        new AsyncTaskPriorityToken(_backgroundActivityPriorityTokenSource),
                        "Update .lvcodedb",
                        ProcessRequestsUntilNoMoreRequestsAsync);
                }
                else
                {
                    // Passes the caller's priority to the running activity's token source.
                    _backgroundActivityPriorityTokenSource?.ElevatePriority(priority);
                }

                // If no request is pending, TryQueueNewRequest returned true only because a group
                // is in progress, so that group's task is returned.
                return _nextRequest?.Task ?? _currentRequestGroup!.Request.Task;
            }
        }

        /// <summary>
        /// Writes one batch per iteration and yields between batches, ending when
        /// TryCompleteProcessing reports nothing left.
        /// </summary>
        private async Task ProcessRequestsUntilNoMoreRequestsAsync()
        {
            while (!TryCompleteProcessingWithProcessRequestsLock())
            {
                // hand control back to the main thread to create any new Dependency's that may need to be added to the
                // database
                await Task.Yield();
            }
        }

        /// <summary>
        /// Takes the lock for each batch separately, so Commit or Clear can get in between batches.
        /// </summary>
        private bool TryCompleteProcessingWithProcessRequestsLock()
        {
            lock (_processRequestsLock)
            {
                return TryCompleteProcessing();
            }
        }

        /// <summary>
        /// Writes at most one batch of the current or newly promoted group; returns true only when
        /// nothing remains, and false while the group still has operations or another request is
        /// pending.
        /// </summary>
        private bool TryCompleteProcessing()
        {
            // If there is no more to do, end the background activity.
            if (!TryGetRequestGroup(out RequestGroup? currentRequestGroup, out var database))
            {
                return true;
            }
            var operationBatch = currentRequestGroup.DequeueOperationBatch();

            TransactBatch(database, operationBatch);

            return TryCompleteCurrentRequestGroupAndActivity();
        }
        
        /// <summary>
        /// Gets the current request group if one exists.
        /// Locking is required in order to access _nextRequest which can change in the
        /// main thread while the worker thread is processing it
        /// Return true, if the current request group should be processed, false otherwise
        /// </summary>    
        private bool TryGetRequestGroup(out RequestGroup? currentRequestGroup, out CompiledCodeCacheDatabase? database)
        {
            lock (_newRequestLock)
            {
                database = _database;
                if (_currentRequestGroup == null && _nextRequest != null)
                {
                    // The group keeps a reference to the shared queue and drains it only when
                    // first asked for operations.
                    _currentRequestGroup = new RequestGroup(_databaseOperationsQueue, _nextRequest);
                    _nextRequest = null;
                }
                currentRequestGroup = _currentRequestGroup;

                if (currentRequestGroup == null)
                {
                    // Resetting this under the lock means a CommitAsync arriving afterwards starts
                    // a fresh activity rather than relying on one about to exit.
                    _backgroundActivity = null;
                }
                return currentRequestGroup != null;
            }
        }

        /// <summary>
        /// Skips the write when the database is gone or not writable, or the batch is empty; only
        /// TryTransact returning false counts as a failure. In every case the batch has already
        /// left the group and is not retried.
        /// </summary>
        private void TransactBatch(CompiledCodeCacheDatabase? database, List<DatabaseOperation> databaseOperations)
        {
            if (database != null &&
                database.ValidateFileIsWritable() &&
                databaseOperations.Count > 0 &&
                !database.TryTransact(db => InvokeOperationsList(db, databaseOperations)))
            {
                HandleTransactionFailed();
            }
        }

        /// <summary>
        /// Detaches the database under the lock and disposes it outside the lock; the loop in
        /// progress then finishes the remaining batches without writing them.
        /// </summary>
        private void HandleTransactionFailed()
        {
            CompiledCodeCacheDatabase? databaseToDispose = null;
            lock (_newRequestLock)
            {
                databaseToDispose = _database;
                _database = null;
            }
            databaseToDispose?.Dispose();
        }

        private void InvokeOperationsList(CompiledCodeCacheDatabase database, List<DatabaseOperation> databaseOperations)
        {
            foreach (var operation in databaseOperations)
            {
                operation.Execute(database);
            }
        }

        /// <summary>
        /// If the current request group has been processed then it is completed
        /// If the current request group is the last request group then it also completes the background activity.
        /// </summary>
        private bool TryCompleteCurrentRequestGroupAndActivity()
        {
            lock (_newRequestLock)
            {
                // Reading RemainingOperationCount runs the lazy drain if it has not happened yet.
                if (_currentRequestGroup != null &&
                    _currentRequestGroup.RemainingOperationCount == 0)
                {
                    _currentRequestGroup.CompleteRequest();
                    _currentRequestGroup = null;
                    // A pending request keeps the loop running; the next TryGetRequestGroup
                    // promotes it.
                    if (_nextRequest == null)
                    {
                        _backgroundActivity = null;
                        return true;
                    }
                }
            }
            return false;
        }

        private void ThrowAwayPendingDatabaseOperations()
        {
            while (_databaseOperationsQueue.TryDequeue(out DatabaseOperation _))
            {
                // just dequeue and discard
            }
        }

        /// <summary>
        /// One commit request's operations: on first use it drains the shared queue and removes
        /// duplicates, then hands out batches, and completing it sets the request's result to the
        /// count taken at construction.
        /// </summary>
        private sealed class RequestGroup
        {
            private const int MaxBatchSize = 5000;
            private readonly int _totalOperations;
            private ConcurrentQueue<DatabaseOperation>? _unfilteredOperations;
            private LinkedList<DatabaseOperation>? _remainingFilteredOperations;
            internal NITaskCompletionSource<int> Request { get; set; }

            internal RequestGroup(ConcurrentQueue<DatabaseOperation> operations, NITaskCompletionSource<int> request)
            {
                // Counted when the group is created, so operations enqueued before the lazy drain
                // are written but not counted, and removed duplicates are still counted.
                _totalOperations = operations.Count;
                _unfilteredOperations = operations;
                _remainingFilteredOperations = null;
                Request = request;
            }

            private LinkedList<DatabaseOperation> RemainingFilteredOperations
            {
                get
                {
                    if (_remainingFilteredOperations == null)
                    {
                        // cache this. Such that the first time this property is called, that will perform the dequeue
                        // and filtering. the dequeue and filtering is deferred to the background thread.
                        _remainingFilteredOperations = DequeueAndFilterDatabaseOperations(_unfilteredOperations!);

                        // _unfilteredOperations is no longer needed
                        _unfilteredOperations = null;
                    }
                    return _remainingFilteredOperations;
                }
            }

            internal int RemainingOperationCount => RemainingFilteredOperations.Count;

            internal List<DatabaseOperation> DequeueOperationBatch()
            {
                var operationList = RemainingFilteredOperations;
                // At Normal worker priority each batch holds one operation, so the background loop
                // yields after every one; at any other priority up to 5000 go into one
                // transaction. Example: 12,000 operations at a higher priority are written as
                // batches of 5000, 5000 and 2000.
                var batchSize = AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority.Priority == AsyncTaskPriority.Normal
                    ? 1
                    : MaxBatchSize;
                var countToDequeue = Math.Min(operationList.Count, batchSize);
                var resultBatch = new List<DatabaseOperation>();
                var cleanupOperations = new HashSet<DatabaseOperation.CleanupDatabaseOperation>();
                // Aggregates are scoped to this batch; an aggregate sits in the batch at the
                // position of its first member.
                List<AggregateOperation>? aggregateOperations = null;
                for (var iOperation = 0; iOperation < countToDequeue; iOperation++)
                {
                    var operation = operationList.First();

                    // countToDequeue is passed as the size hint for any aggregate created.
                    AddToBatch(resultBatch, operation, ref aggregateOperations, countToDequeue);

                    AddCleanup(cleanupOperations, operation);

                    operationList.RemoveFirst();
                }

                // Cleanup operations run after everything else in the batch, and the set keeps a
                // single instance when many operations share an equal cleanup.
                resultBatch.AddRange(cleanupOperations);
                return resultBatch;
            }

            /// <summary>
            /// Non-aggregable operations are appended in order; an aggregable one joins an existing
            /// aggregate, and only a newly created aggregate is appended to the list.
            /// </summary>
            private void AddToBatch(List<DatabaseOperation> batchList,
                DatabaseOperation operation,
                ref List<AggregateOperation>? aggregateOperations,
                int batchSize)
            {
                if (operation is IAggregableOperation aggregatableOperation)
                {
                    (AggregateOperation aggregateOperation, var isNewAggregate) = AddToAggregateOperation(
                        ref aggregateOperations,
                        aggregatableOperation,
                        batchSize);
                    if (isNewAggregate)
                    {
                        batchList.Add(aggregateOperation);
                    }
                }
                else
                {
                    batchList.Add(operation);
                }
            }

            private void AddCleanup(HashSet<DatabaseOperation.CleanupDatabaseOperation> cleanupSet,
                DatabaseOperation operation)
            {
                if (operation is DatabaseOperation.IPostOperationCleanup cleanupOperation)
                {
                    cleanupSet.Add(cleanupOperation.CleanupOperation);
                }
            }

            private (AggregateOperation, bool) AddToAggregateOperation(ref List<AggregateOperation>? aggregateOperations, IAggregableOperation operation, int batchSize)
            {
                // The list is created lazily, so batches with no aggregable operation allocate
                // nothing.
                EnsureAllocation(ref aggregateOperations);

                (var aggregateOperation, var isNewAggregateOperation) = GetOrCreateAggregateOperation(
                    aggregateOperations,
                    operation,
                    batchSize);

                aggregateOperation.Add(operation);
                return (aggregateOperation, isNewAggregateOperation);
            }

            /// <summary>
            /// Linear scan: the first aggregate whose SupportsOperation accepts the operation is
            /// reused; otherwise the operation creates a new aggregate sized by batchSize.
            /// </summary>
            private static (AggregateOperation, bool) GetOrCreateAggregateOperation(
                List<AggregateOperation> aggregateOperations,
                IAggregableOperation operation,
                int batchSize)
            {
                AggregateOperation? aggregateOperation;
                for (int i = 0; i < aggregateOperations.Count; i++)
                {
                    aggregateOperation = aggregateOperations[i];
                    if (aggregateOperation.SupportsOperation(operation))
                    {
                        return (aggregateOperation, false);
                    }
                }

                aggregateOperation = operation.CreateAggregateOperation(batchSize);
                aggregateOperations.Add(aggregateOperation);
                return (aggregateOperation, true);
            }

            private static void EnsureAllocation(ref List<AggregateOperation>? aggregateOperations)
            {
                if (aggregateOperations == null)
                {
                    aggregateOperations = new List<AggregateOperation>(2);
                }
            }

            /// <summary>
            /// Keeps the last occurrence of each equal operation. The queue is read into a reversed
            /// list, the first instance of each operation in that list is kept, and AddFirst turns
            /// the order back. Example: queue A1, B, A2 reverses to A2, B, A1; A2 and B are kept,
            /// A1 is skipped, and the result is B, A2.
            /// </summary>
            private static LinkedList<DatabaseOperation> DequeueAndFilterDatabaseOperations(ConcurrentQueue<DatabaseOperation> unfilteredOperations)
            {
                var reversedUnfilteredList = new LinkedList<DatabaseOperation>();
                while (unfilteredOperations.TryDequeue(out DatabaseOperation operation))
                {
                    reversedUnfilteredList.AddFirst(operation);
                }

                var filteredList = new LinkedList<DatabaseOperation>();
                if (!reversedUnfilteredList.Any())
                {
                    return filteredList;
                }

                HashSet<DatabaseOperation> set = new HashSet<DatabaseOperation>();
                foreach (var operation in reversedUnfilteredList)
                {
                    if (set.Add(operation))
                    {
                        // restore original ordering
                        filteredList.AddFirst(operation);
                    }
                }

                return filteredList;
            }

            internal void CompleteRequest()
            {
                // The result is the operation count taken at construction.
                Request.SetResult(_totalOperations);
            }
        }
    }
}
