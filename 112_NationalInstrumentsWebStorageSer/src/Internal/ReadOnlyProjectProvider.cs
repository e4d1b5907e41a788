/*
 * Serves a read-only project through event-based asynchronous operations. Each public overload
 * passes its missing arguments as null and forwards to one full overload. That overload either
 * hands off to an abstract core a subclass supplies (metadata, item list, item read) or builds on
 * those cores (copy, zip export). Results return through an AsyncOperation created on the calling
 * thread, and each On...Completed method first runs the per-call callback and then raises the
 * matching event. Copying lists the items, reads them all at once, writes each into the target
 * provider, and counts finished saves under a shared lock.
 */
using System;
using System.ComponentModel;
using System.Threading;
using NationalInstruments.Web.StorageServices.Project;
using System.IO;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal abstract class ReadOnlyProjectProvider : IReadOnlyProjectProvider
    {
        /// <summary>
        /// Set once by the constructor and never empty, because both constructor checks run before
        /// it is assigned.
        /// </summary>
        private string _projectId;
        /// <summary>
        /// When true, ReadItemAsync checks every id with ValidateId before calling
        /// ReadItemAsyncCore; when false, ids go to the core unchecked.
        /// </summary>
        private bool _validateIds;

        public abstract StorageType StorageType { get; }

        public event EventHandler<ReadMetadataCompletedEventArgs> ReadMetadataCompleted;
        public event EventHandler<ExportToZipCompletedEventArgs> ExportToZipCompleted;
        public event EventHandler<GetItemsCompletedEventArgs> GetItemsCompleted;
        public event EventHandler<ReadItemCompletedEventArgs> ReadItemCompleted;
        public event EventHandler<CopyToCompletedEventArgs> CopyToCompleted;

        public string ProjectID
        {
            get { return _projectId; }
        }

        /// <summary>
        /// Id validation is on unless a caller uses the two-argument constructor and passes false.
        /// </summary>
        public ReadOnlyProjectProvider(string projectID)
            : this(projectID, true)
        {
        }

        public ReadOnlyProjectProvider(string projectID, bool validateIds)
        {
            // Null gets ArgumentNullException; after that check, IsNullOrEmpty can only match "",
            // which gets ArgumentException.
            if (projectID == null)
            {
                throw new ArgumentNullException("projectID");
            }
            else if (String.IsNullOrEmpty(projectID))
            {
                throw new ArgumentException("projectID cannot be empty");
            }
            _projectId = projectID;
            _validateIds = validateIds;
        }

        /// <summary>
        /// Runs every posted or sent callback at once on the calling thread. Copy callbacks
        /// therefore run on whatever thread completes the inner read, with no hop back to the
        /// caller's context.
        /// </summary>
        private class FreeSynchronizationContext: SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                d(state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                d(state);
            }
        }

        public void CopyToAsync(IProjectProvider provider)
        {
            CopyToAsync(provider, (Action<CopyToCompletedEventArgs>)null);
        }

        public void CopyToAsync(IProjectProvider provider, object userState)
        {
            CopyToAsync(provider, userState, (Action<CopyToCompletedEventArgs>)null);
        }

        public void CopyToAsync(IProjectProvider provider, Action<CopyToCompletedEventArgs> callback)
        {
            CopyToAsync(provider, null, callback);
        }

        /// <summary>
        /// A null provider throws at once on the caller's thread, before any work is queued. The
        /// AsyncOperation captures the caller's synchronization context and userState, and both
        /// completion actions post through it. PostOperationCompleted ends the operation, so a
        /// second call on the same operation throws InvalidOperationException; this is why the
        /// worker reports at most one error.
        /// </summary>
        public void CopyToAsync(IProjectProvider provider, object userState, Action<CopyToCompletedEventArgs> callback)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            AsyncOperation op = AsyncOperationManager.CreateOperation(userState);

            // Passes false for the cancelled flag and hands back op.UserSuppliedState, so the
            // caller's userState comes back in the event args.
            Action<AsyncOperation, Exception> onError = (AsyncOperation op1, Exception e) =>
            {
                op1.PostOperationCompleted(obj =>
                {
                    OnCopyToCompleted(
                        new CopyToCompletedEventArgs(e, false, op.UserSuppliedState),
                        callback);
                },
                null);
            };

            // Success carries a null error. The same op is completed, so this is mutually
            // exclusive with onError.
            Action<AsyncOperation> onSuccess = (AsyncOperation op1) =>
            {
                op1.PostOperationCompleted(obj =>
                {
                    OnCopyToCompleted(
                        new CopyToCompletedEventArgs(null, false, op.UserSuppliedState),
                        callback);
                },
                null);
            };

            CopyToAsync(provider, op, onSuccess, onError);
        }

        /// <summary>
        /// Queued to the thread pool so CopyToAsync returns before the item list is even requested.
        /// </summary>
        private void CopyToAsync(IProjectProvider provider, AsyncOperation operation, Action<AsyncOperation> onSuccess, Action<AsyncOperation, Exception> onError)
        {
            ThreadPool.QueueUserWorkItem
            (
                (object obj) =>
                {
                    // Calls the abstract three-argument GetItemsAsync directly.
                    // OnGetItemsCompleted is never reached, so listing items for a copy raises no
                    // GetItemsCompleted event, and the callback runs inline through
                    // FreeSynchronizationContext.
                    this.GetItemsAsync(null, (GetItemsCompletedEventArgs args) =>
                    {
                        if (args.Error != null)
                        {
                            // If the listing fails, the copy ends before any item is read and the
                            // target provider is never touched.
                            onError(operation, args.Error);
                            return;
                        }
                        ProjectItemMetadata[] items = args.GetItems();
                        // Counts items not yet saved. It is changed only under lockObject, and it
                        // reaches zero only after every item's save has succeeded.
                        int count = items.Length;
                        object lockObject = new object();
                        bool hadError = false;

                        // An empty project completes at once as a success without calling the
                        // target provider.
                        if (count == 0)
                        {
                            onSuccess(operation);
                            return;
                        }

                        foreach (var item in items)
                        {
                            // Every read starts without waiting for the previous one, so callbacks
                            // may run at the same time on different threads. The item's Id is
                            // passed as userState, and that userState later names the target item.
                            // The four-argument overload skips OnReadItemCompleted, so no
                            // ReadItemCompleted events are raised, though ids are still validated
                            // when _validateIds is set.
                            ReadItemAsync(item.Id, item.Id, (ReadItemCompletedEventArgs itemArgs) =>
                            {
                                // Once one item has failed, later read callbacks skip their work
                                // so no more items are written. hadError is set and read under
                                // the lock, so only the first failure reports an error; a callback
                                // already past this check may still finish saving.
                                lock (lockObject)
                                {
                                    if (hadError == true)
                                    {
                                        return;
                                    }
                                    if (itemArgs.Error != null)
                                    {
                                        hadError = true;
                                        onError(operation, itemArgs.Error);
                                        return;
                                    }
                                }
                                // The target item is opened under the same id as the source item,
                                // taken from the userState passed to the read.
                                IProjectItemSaveable writeItem = provider.BeginSaveItem(itemArgs.UserState.ToString());
                                // The item is copied through one in-memory buffer sized from the
                                // source stream's Length; for example, a 4096-byte item allocates
                                // a 4096-byte array before anything is written.
                                byte[] data = new Byte[itemArgs.Stream.Length];
                                itemArgs.Stream.Read(data, 0, data.Length);
                                Exception ex = null;
                                // Only an IOException thrown while writing is caught; it is held
                                // in ex so it can be reported after the try block.
                                try
                                {
                                    writeItem.Stream.Write(data, 0, data.Length);
                                }
                                catch (IOException e)
                                {
                                    ex = e;
                                }
                                if (ex != null)
                                {
                                    // Uses the same first-failure guard as read errors, so a write
                                    // failure after another item has already failed is dropped
                                    // silently.
                                    lock (lockObject)
                                    {
                                        if (!hadError)
                                        {
                                            hadError = true;
                                            onError(operation, ex);
                                        }
                                    }
                                    return;
                                }
                                // Saving finishes asynchronously. Its callback runs on whatever
                                // thread the target provider uses, which is why both branches take
                                // the lock.
                                writeItem.SaveAsync((SaveItemCompletedEventArgs saveArgs) =>
                                {
                                    if (saveArgs.Error != null)
                                    {
                                        lock (lockObject)
                                        {
                                            if (!hadError)
                                            {
                                                hadError = true;
                                                onError(operation, saveArgs.Error);
                                            }
                                        }
                                        return;
                                    }
                                    // Only a successful save decrements count, so any failed item
                                    // keeps it above zero and onSuccess never runs. For example,
                                    // with 3 items where the second fails, count stops at 1 or
                                    // higher and only onError fires.
                                    lock (lockObject)
                                    {
                                        count--;
                                        if (count == 0)
                                        {
                                            onSuccess(operation);
                                        }
                                    }
                                });
                            },
                            new FreeSynchronizationContext());
                        }
                    },
                    new FreeSynchronizationContext());
                }
            );
        }

        /// <summary>
        /// Subclasses read the project metadata here; the three shorter overloads forward to it
        /// with null for whichever of userState or callback they lack.
        /// </summary>
        public abstract void ReadMetadataAsync(object userState, Action<ReadMetadataCompletedEventArgs> callback);

        public void ReadMetadataAsync()
        {
            ReadMetadataAsync((Action<ReadMetadataCompletedEventArgs>)null);
        }

        public void ReadMetadataAsync(object userState)
        {
            ReadMetadataAsync(userState, (Action<ReadMetadataCompletedEventArgs>)null);
        }

        public void ReadMetadataAsync(Action<ReadMetadataCompletedEventArgs> callback)
        {
            ReadMetadataAsync(null, callback);
        }

        public void GetItemsAsync()
        {
            GetItemsAsync((Action<GetItemsCompletedEventArgs>)null);
        }

        public void GetItemsAsync(object userState)
        {
            GetItemsAsync(userState, (Action<GetItemsCompletedEventArgs>)null);
        }

        public void GetItemsAsync(Action<GetItemsCompletedEventArgs> callback)
        {
            GetItemsAsync(null, callback);
        }

        /// <summary>
        /// The AsyncOperation is created with null state only to capture the caller's
        /// synchronization context; the real userState goes straight to the core. Wrapping the
        /// callback routes the result through OnGetItemsCompleted, so the callback and then the
        /// GetItemsCompleted event both run in that context.
        /// </summary>
        public void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> callback)
        {
            AsyncOperation op = AsyncOperationManager.CreateOperation(null);
            GetItemsAsync(userState, (GetItemsCompletedEventArgs args) =>
            {
                OnGetItemsCompleted(args, callback);
            }, op.SynchronizationContext
            );
        }

        /// <summary>
        /// Takes an explicit context: the public overload passes the caller's, while the copy
        /// worker passes a FreeSynchronizationContext.
        /// </summary>
        public abstract void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> callback, SynchronizationContext context);

        /// <summary>
        /// The checks run in order (null, then empty, then the identifier test), and each failure
        /// throws at once on the calling thread.
        /// </summary>
        protected static void ValidateId(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            else if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("id cannot be empty");
            }
            else if (!ProjectServicesClient.IsValidItemIdentifier(id, true))
            {
                throw new ArgumentException("id is not valid");
            }
        }

        public void ReadItemAsync(string id)
        {
            ReadItemAsync(id, (Action<ReadItemCompletedEventArgs>)null);
        }

        public void ReadItemAsync(string id, object userState)
        {
            ReadItemAsync(id, userState, (Action<ReadItemCompletedEventArgs>)null);
        }

        public void ReadItemAsync(string id, Action<ReadItemCompletedEventArgs> callback)
        {
            ReadItemAsync(id, null, callback);
        }

        /// <summary>
        /// Follows the same pattern as GetItemsAsync: the operation captures only the caller's
        /// context, and the wrapped callback goes through OnReadItemCompleted so the
        /// ReadItemCompleted event is also raised.
        /// </summary>
        public void ReadItemAsync(string id, object userState, Action<ReadItemCompletedEventArgs> callback)
        {
            AsyncOperation op = AsyncOperationManager.CreateOperation(null);
            ReadItemAsync(id, userState, (ReadItemCompletedEventArgs args) =>
            {
                OnReadItemCompleted(args, callback);
            }, op.SynchronizationContext
            );
        }

        /// <summary>
        /// Validation happens before the core is called, so a bad id throws synchronously to the
        /// caller instead of arriving as an Error in the completion args.
        /// </summary>
        public void ReadItemAsync(string id, object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context)
        {
            if (_validateIds)
            {
                ValidateId(id);
            }
            ReadItemAsyncCore(id, userState, completedAction, context);
        }

        /// <summary>
        /// Called only after any id validation, so an implementation receives ids that passed
        /// ValidateId whenever _validateIds is true.
        /// </summary>
        public abstract void ReadItemAsyncCore(string id, object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context);

        public void ExportToZipAsync()
        {
            ExportToZipAsync((Action<ExportToZipCompletedEventArgs>)null);
        }

        public void ExportToZipAsync(object userState)
        {
            ExportToZipAsync(userState, (Action<ExportToZipCompletedEventArgs>)null);
        }

        public void ExportToZipAsync(Action<ExportToZipCompletedEventArgs> callback)
        {
            ExportToZipAsync(null, callback);
        }

        /// <summary>
        /// Unlike GetItemsAsync and ReadItemAsync, this operation carries the caller's userState,
        /// which returns through op.UserSuppliedState in the completion args.
        /// </summary>
        public void ExportToZipAsync(object userState, Action<ExportToZipCompletedEventArgs> callback)
        {
            AsyncOperation op = AsyncOperationManager.CreateOperation(userState);

            // An error result carries null zip data and false for the cancelled flag.
            Action<AsyncOperation, Exception> onError = (sender, ex) =>
                                                            {
                                                                sender.PostOperationCompleted(obj =>
                                                                    {
                                                                        OnExportToZipCompleted(
                                                                            new ExportToZipCompletedEventArgs(
                                                                                null, ex, false,
                                                                                op.UserSuppliedState),
                                                                            callback);
                                                                    },
                                                                                          null);
                                                            };

            // A success result carries the bundle bytes and a null error.
            Action<AsyncOperation, byte[]> onSuccess = (sender, zipData) =>
                                                           {
                                                               sender.PostOperationCompleted(obj =>
                                                                   {
                                                                       OnExportToZipCompleted(
                                                                           new ExportToZipCompletedEventArgs(
                                                                               zipData, null,
                                                                               false,
                                                                               op.UserSuppliedState), callback);
                                                                   },
                                                                                         null);
                                                           };
            // The bundle builder receives this provider, the operation and both actions. Whichever
            // action it calls posts the single completion to the caller's context through
            // OnExportToZipCompleted.
            Extensions.CreateProjectBundle(this, op, onSuccess, onError);
        }

        /// <summary>
        /// The callback runs before the event, so its handler sees the result first; both run on
        /// the thread the completion is delivered on.
        /// </summary>
        protected virtual void OnReadMetadataCompleted(ReadMetadataCompletedEventArgs e, Action<ReadMetadataCompletedEventArgs> callback)
        {
            if (callback != null)
            {
                callback(e);
            }
            if (ReadMetadataCompleted != null)
            {
                ReadMetadataCompleted(this, e);
            }
        }

        /// <summary>
        /// Reached only through the two-argument public GetItemsAsync; the copy worker bypasses it.
        /// </summary>
        protected virtual void OnGetItemsCompleted(GetItemsCompletedEventArgs e, Action<GetItemsCompletedEventArgs> callback)
        {
            if (callback != null)
            {
                callback(e);
            }
            if (GetItemsCompleted != null)
            {
                GetItemsCompleted(this, e);
            }
        }

        /// <summary>
        /// Reached only through the three-argument public ReadItemAsync, so reads made during a
        /// copy do not raise ReadItemCompleted.
        /// </summary>
        protected virtual void OnReadItemCompleted(ReadItemCompletedEventArgs e, Action<ReadItemCompletedEventArgs> callback)
        {
            if (callback != null)
            {
                callback(e);
            }
            if (ReadItemCompleted != null)
            {
                ReadItemCompleted(this, e);
            }
        }

        protected virtual void OnExportToZipCompleted(ExportToZipCompletedEventArgs e, Action<ExportToZipCompletedEventArgs> callback)
        {
            if (callback != null)
            {
                callback(e);
            }
            if (ExportToZipCompleted != null)
            {
                ExportToZipCompleted(this, e);
            }
        }

        /// <summary>
        /// Called once per CopyToAsync call, from the posted completion, either with the first
        /// error or with success after every item has saved.
        /// </summary>
        protected virtual void OnCopyToCompleted(CopyToCompletedEventArgs e, Action<CopyToCompletedEventArgs> callback)
        {
            if (callback != null)
            {
                callback(e);
            }
            if (CopyToCompleted != null)
            {
                CopyToCompleted(this, e);
            }
        }
    }
}
