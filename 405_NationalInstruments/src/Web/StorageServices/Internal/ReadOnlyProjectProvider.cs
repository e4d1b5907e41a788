/*
 * Provides the shared asynchronous plumbing for a read-only project store, where concrete
 * subclasses supply metadata reads, item listing and single-item reads. Public overloads fill in
 * null user state and callbacks and capture the caller's SynchronizationContext through
 * AsyncOperationManager. Each result then goes through a protected On...Completed method, which
 * calls the per-call callback and then raises the matching event. CopyToAsync chains these pieces
 * on a thread-pool thread: it lists the items, reads each one, writes its bytes into a saveable
 * from the target provider and saves it, counting completions under a lock. Item ids are checked
 * before every read unless validation was turned off in the constructor.
 */
using System;
using System.IO;
using System.Threading;
using System.ComponentModel;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Internal class for ReadOnlyProjectProvider, to be extended
    /// </summary>
    internal abstract class ReadOnlyProjectProvider : IReadOnlyProjectProvider
    {
        /// <summary>
        /// Runs every posted or sent callback at once on the calling thread. The chained CopyTo
        /// callbacks therefore continue on whichever thread the provider completed on, instead of
        /// being marshalled to another context.
        /// </summary>
        private class FreeSynchronizationContext : SynchronizationContext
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

        private String _projectId;

        /// <summary>
        /// When true, ReadItemAsync passes each id through ValidateId before reaching
        /// ReadItemAsyncCore; the one-argument constructor sets it to true.
        /// </summary>
        private bool _validateIds;

        public abstract void ReadMetadataAsync(object userState, Action<ReadMetadataCompletedEventArgs> callback);

        /// <summary>
        /// The context argument decides where completedAction runs: the public overloads pass the
        /// caller's captured context, and CopyTo passes a FreeSynchronizationContext.
        /// </summary>
        public abstract void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> callback, SynchronizationContext context);

        /// <summary>
        /// Receives ids only after the optional validation in ReadItemAsync; the same two kinds of
        /// context are passed here as for GetItemsAsync.
        /// </summary>
        public abstract void ReadItemAsyncCore(String id, object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context);

        public ReadOnlyProjectProvider(String projectID) : this(projectID, true)
        {}

        public ReadOnlyProjectProvider(String projectID, bool validateIds)
        {
            // A null id gets ArgumentNullException here, so the IsNullOrEmpty check below only
            // ever rejects the empty string.
            if (projectID == null)
            {
                throw new ArgumentNullException("projectID");
            }

            if (String.IsNullOrEmpty(projectID))
            {
                throw new ArgumentException("projectID cannot be empty");
            }

            _projectId = projectID;
            _validateIds = validateIds;
        }

        public event EventHandler<ReadMetadataCompletedEventArgs> ReadMetadataCompleted;

        public event EventHandler<ExportToZipCompletedEventArgs> ExportToZipCompleted;

        public event EventHandler<GetItemsCompletedEventArgs> GetItemsCompleted;

        public event EventHandler<ReadItemCompletedEventArgs> ReadItemCompleted;

        public event EventHandler<CopyToCompletedEventArgs> CopyToCompleted;

        public String ProjectID
        {
            get { return _projectId; }
        }

        public void CopyToAsync(IProjectProvider provider)
        {
            CopyToAsync(provider, null);
        }

        public void CopyToAsync(IProjectProvider provider, object userState)
        {
            CopyToAsync(provider, userState, null);
        }

        public void CopyToAsync(IProjectProvider provider, Action<CopyToCompletedEventArgs> callback)
        {
            CopyToAsync(provider, null, callback);
        }

        public void CopyToAsync(IProjectProvider provider, object userState, Action<CopyToCompletedEventArgs> callback)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            // The operation captures the caller's SynchronizationContext and user state, so the
            // callback and CopyToCompleted run in that context. PostOperationCompleted ends the
            // operation and may be called only once, which is why the worker guards error
            // reporting with hadError.
            AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);

            Action<AsyncOperation, Exception> onError =
            (AsyncOperation op, Exception err) =>
            {
                // Failure carries the exception, with cancelled always false and the user state
                // taken from the operation; the success args below differ only in having a null
                // error.
                op.PostOperationCompleted(obj => OnCopyToCompleted(new CopyToCompletedEventArgs(err, false, operation.UserSuppliedState), callback), null);
            };

            Action<AsyncOperation> onSuccess = (AsyncOperation op) =>
            {
                op.PostOperationCompleted(obj => OnCopyToCompleted(new CopyToCompletedEventArgs(null, false, operation.UserSuppliedState), callback), null);
            };

            CopyToAsync(provider, operation, onSuccess, onError);
        }

        /// <summary>
        /// Does the copy away from the caller's thread. Listing and reads use
        /// FreeSynchronizationContext, so their callbacks run inline on whatever thread completes
        /// them, and only onSuccess or onError hop back through the operation.
        /// </summary>
        private void CopyToAsync(IProjectProvider provider, AsyncOperation operation, Action<AsyncOperation> onSuccess, Action<AsyncOperation, Exception> onError)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(obj =>
            {
                // Calls the abstract overload directly, so this listing skips OnGetItemsCompleted
                // and raises no GetItemsCompleted event.
                GetItemsAsync(null, args =>
                {
                    if (args.Error != null)
                    {
                        onError(operation, args.Error);
                        return;
                    }

                    ProjectItemMetadata[] items = args.GetItems();
                    int itemCount = items.Length;
                    // An empty project completes successfully at once, without creating any
                    // saveable on the target.
                    if (itemCount == 0)
                    {
                        onSuccess(operation);
                        return;
                    }

                    // The lock and the hadError flag are shared by all per-item callbacks, which
                    // may run at the same time on different threads; itemCount is changed only
                    // under the same lock.
                    Object lockObject = new Object();
                    bool hadError = false;
                    foreach (ProjectItemMetadata item in items)
                    {
                        // The item id is also passed as the user state, so the read result carries
                        // the id that the target item is saved under. This overload skips
                        // OnReadItemCompleted, so no ReadItemCompleted event fires during a copy.
                        ReadItemAsync(item.Id, item.Id, itemArgs =>
                        {
                            lock (lockObject)
                            {
                                // After the first failure, reads that finish later are dropped
                                // without saving and without decrementing itemCount.
                                if (hadError)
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

                            // The target item is created under the source id recovered from the
                            // read's user state.
                            IProjectItemSaveable saveable = provider.BeginSaveItem(itemArgs.UserState.ToString());
                            // The item's bytes are copied into an array sized from the read
                            // stream's Length before being written to the target stream.
                            byte[] data = new byte[itemArgs.Stream.Length];
                            itemArgs.Stream.Read(data, 0, data.Length);
                            Exception writeExcep = null;
                            // Only an IOException from the write becomes a copy error; other
                            // exception types are not caught here.
                            try
                            {
                                saveable.Stream.Write(data, 0, data.Length);
                            }
                            catch (IOException excep)
                            {
                                writeExcep = excep;
                            }

                            if (writeExcep != null)
                            {
                                lock (lockObject)
                                {
                                    if (!hadError)
                                    {
                                        hadError = true;
                                        onError(operation, writeExcep);
                                    }
                                }
                                return;
                            }

                            // An item counts as copied only after the target reports its save as
                            // complete.
                            saveable.SaveAsync(saveArgs =>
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

                                // itemCount reaches zero only if every item saved, because a
                                // failed item returns before decrementing, so onSuccess and
                                // onError never both run. For three items the count goes 3, 2, 1,
                                // 0, and only the last save calls onSuccess.
                                lock (lockObject)
                                {
                                    --itemCount;
                                    if (itemCount == 0)
                                    {
                                        onSuccess(operation);
                                    }
                                }
                            });
                        }, new FreeSynchronizationContext());
                    }
                }, new FreeSynchronizationContext());
            });
        }

        public void ReadMetadataAsync()
        {
            ReadMetadataAsync(null);
        }

        public void ReadMetadataAsync(object userState)
        {
            ReadMetadataAsync(userState, null);
        }

        public void ReadMetadataAsync(Action<ReadMetadataCompletedEventArgs> callback)
        {
            ReadMetadataAsync(null, callback);
        }

        public void GetItemsAsync()
        {
            GetItemsAsync(null, null);
        }

        public void GetItemsAsync(object userState)
        {
            GetItemsAsync(userState, null);
        }

        public void GetItemsAsync(Action<GetItemsCompletedEventArgs> callback)
        {
            GetItemsAsync(null, callback);
        }

        public void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> callback)
        {
            // The operation is created only to capture the caller's SynchronizationContext.
            // userState is handed to the abstract overload instead of being stored in the
            // operation.
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);
            GetItemsAsync(userState, args =>
            {
                OnGetItemsCompleted(args, callback);
            }, asyncOp.SynchronizationContext);
        }

        /// <summary>
        /// Rejects null with ArgumentNullException, the empty string with ArgumentException, and
        /// any id that ProjectServicesClient.IsValidItemIdentifier refuses, also with
        /// ArgumentException.
        /// </summary>
        protected static void ValidateId(String id)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("id cannot be empty");
            }

            if (!ProjectServicesClient.IsValidItemIdentifier(id, true))
            {
                throw new ArgumentException("id is not valid");
            }
        }

        public void ReadItemAsync(String id)
        {
            ReadItemAsync(id, null);
        }

        public void ReadItemAsync(String id, object userState)
        {
            ReadItemAsync(id, userState, null);
        }

        public void ReadItemAsync(String id, Action<ReadItemCompletedEventArgs> callback)
        {
            ReadItemAsync(id, null, callback);
        }

        public void ReadItemAsync(String id, object userState, Action<ReadItemCompletedEventArgs> callback)
        {
            // As in GetItemsAsync, the operation only supplies the caller's context for the
            // completion, and the result then passes through OnReadItemCompleted.
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);
            ReadItemAsync(id, userState, args =>
            {
                OnReadItemCompleted(args, callback);
            }, asyncOp.SynchronizationContext);
        }

        /// <summary>
        /// Shared entry for every read. When validation is on, it throws synchronously on the
        /// calling thread before the derived read starts.
        /// </summary>
        public void ReadItemAsync(string id, object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context)
        {
            if (_validateIds)
            {
                ValidateId(id);
            }
            ReadItemAsyncCore(id, userState, completedAction, context);
        }

        public void ExportToZipAsync()
        {
            ExportToZipAsync(null);
        }

        public void ExportToZipAsync(object userState)
        {
            ExportToZipAsync(userState, null);
        }

        public void ExportToZipAsync(Action<ExportToZipCompletedEventArgs> callback)
        {
            ExportToZipAsync(null, callback);
        }

        public void ExportToZipAsync(object userState, Action<ExportToZipCompletedEventArgs> callback)
        {
            // The operation keeps the user state and caller context. onError builds args with no
            // zip data, onSuccess passes the bundle bytes, and either one posts the completion
            // through OnExportToZipCompleted.
            AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);

            Action<AsyncOperation, Exception> onError =
            (AsyncOperation op, Exception err) =>
            {
                op.PostOperationCompleted(obj => OnExportToZipCompleted(new ExportToZipCompletedEventArgs(null, err, false, operation.UserSuppliedState), callback), null);
            };

            Action<AsyncOperation, byte[]> onSuccess =
            (AsyncOperation op, byte[] zipData) =>
            {
                op.PostOperationCompleted(obj => OnExportToZipCompleted(new ExportToZipCompletedEventArgs(zipData, null, false, operation.UserSuppliedState), callback), null);
            };

            // CreateProjectBundle is reached through the IReadOnlyProjectProvider reference rather
            // than through a member declared in this class.
            IReadOnlyProjectProvider provider = this;
            provider.CreateProjectBundle(operation, onSuccess, onError);
        }

        // Protected methods to raise each event. Potentially useful in derived types.
        protected virtual void OnReadMetadataCompleted(ReadMetadataCompletedEventArgs e, Action<ReadMetadataCompletedEventArgs> callback)
        {
            // The per-call callback runs before the event's subscribers, and both receive the same
            // args object; the other On...Completed methods follow the same order.
            if (callback != null)
            {
                callback(e);
            }

            if (ReadMetadataCompleted != null)
            {
                ReadMetadataCompleted(this, e);
            }
        }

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
        /// For CopyTo this is reached from the operation's posted completion, so it runs in the
        /// context captured when CopyToAsync was called.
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
