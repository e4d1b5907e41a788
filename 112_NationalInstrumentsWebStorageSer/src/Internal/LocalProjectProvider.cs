/*
 * Keeps one project in isolated storage by passing each operation to a shared LocalProjectService,
 * using paths built from ProjectID. Each operation first calls ValidateProjectDirectoryExists on
 * the caller's thread, so that check runs before any work is queued. The storage call then runs on
 * a thread-pool thread. IsolatedStorageException, and for item reads and renames
 * FileNotFoundException, is caught and carried in the completion arguments. Results come back
 * through an AsyncOperation captured when the call starts, or through the SynchronizationContext
 * the caller passes in.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Threading;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal class LocalProjectProvider : ProjectProviderBase
    {
        /// <summary>
        /// Joined to ProjectID by ProjectMetadataPath, so project "p1" keeps its metadata at "p1"
        /// plus the platform separator plus this name.
        /// </summary>
        public const string ProjectMetadataFileName = "ProjectMetadata.xml";

        /// <summary>
        /// Not null-checked in the constructor; a null service fails with NullReferenceException on
        /// the first validation call of any operation.
        /// </summary>
        private LocalProjectService _projectService;

        public LocalProjectProvider(string projectID, LocalProjectService projectService)
            : base(projectID)
        {
            _projectService = projectService;
        }

        public override StorageType StorageType
        {
            get { return StorageType.LocalStorage; }
        }

        public string ProjectMetadataPath
        {
            get { return Path.Combine(this.ProjectID, ProjectMetadataFileName); }
        }

        public override void ReadMetadataAsync(object userState, Action<ReadMetadataCompletedEventArgs> callback)
        {
            _projectService.ValidateProjectDirectoryExists(this.ProjectID);

            // CreateOperation captures the SynchronizationContext current at call time, so
            // PostOperationCompleted later runs the completion on the starting thread. With no
            // context set, the default posts to the thread pool.
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception exception = null;

                ProjectMetadata metadata = null;

                try
                {
                    // If this throws IsolatedStorageException, metadata stays null and the
                    // exception travels in the completion arguments.
                    metadata = _projectService.ReadMetadata(this.ProjectMetadataPath);
                }
                catch (IsolatedStorageException ise)
                {
                    exception = ise;
                }

                // Post back to the current (UI) thread
                operation.PostOperationCompleted(postState =>
                {
                    // Runs on the captured context, not on the worker thread, so handlers may
                    // touch objects bound to the calling thread.
                    OnReadMetadataCompleted(new ReadMetadataCompletedEventArgs(metadata, exception, false, userState), callback);
                }, null);
            });
        }

        public override void SaveMetadataAsync(ProjectMetadata metadata, object userState, Action<SaveMetadataCompletedEventArgs> callback)
        {
            // Checked before directory validation and queuing, so a null argument throws
            // synchronously on the caller's thread.
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            _projectService.ValidateProjectDirectoryExists(this.ProjectID);

            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception exception = null;

                try
                {
                    // Writes to the same ProjectMetadataPath that ReadMetadataAsync reads, so a
                    // completed save is what a later read returns.
                    _projectService.SaveMetadata(this.ProjectMetadataPath, metadata);
                }
                catch (IsolatedStorageException ise)
                {
                    exception = ise;
                }

                // Post back to the current (UI) thread
                operation.PostOperationCompleted(postState =>
                {
                    // OnSaveMetadataCompleted invokes the callback first, when it is non-null, and
                    // then raises SaveMetadataCompleted with the same arguments.
                    OnSaveMetadataCompleted(new SaveMetadataCompletedEventArgs(exception, false, userState), callback);
                }, null);
            });
        }

        public override void DeleteAsync(object userState, Action<DeleteCompletedEventArgs> callback)
        {
            _projectService.ValidateProjectDirectoryExists(this.ProjectID);

            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception exception = null;

                try
                {
                    // Receives the bare ProjectID rather than a file path, because the whole
                    // project is removed, not one file.
                    _projectService.DeleteAll(this.ProjectID);
                }
                catch (IsolatedStorageException ise)
                {
                    exception = ise;
                }

                // Post back to the current (UI) thread
                operation.PostOperationCompleted(postState =>
                {
                    OnDeleteCompleted(new DeleteCompletedEventArgs(exception, false, userState), callback);
                }, null);
            }
            );
        }

        /// <summary>
        /// Unlike the AsyncOperation-based methods, this posts to the caller-supplied context. Both
        /// context and completedAction must be non-null, because context.Post and the action are
        /// invoked without checks.
        /// </summary>
        public override void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> completedAction, SynchronizationContext context)
        {
            _projectService.ValidateProjectDirectoryExists(this.ProjectID);

            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception exception = null;
                ProjectItemMetadata[] items = null;

                try
                {
                    items = _projectService.GetItems(this.ProjectID);
                }
                catch (IsolatedStorageException ise)
                {
                    exception = ise;
                }

                // Posted even on failure, with items null and exception set, so the caller always
                // receives a completion for caught errors.
                context.Post(postState => completedAction(new GetItemsCompletedEventArgs(items, exception, false, userState))
                    , null);
            });
        }

        public override void ReadItemAsyncCore(string id, object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context)
        {
            _projectService.ValidateProjectDirectoryExists(this.ProjectID);

            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception exception = null;

                Stream stream = null;

                try
                {
                    // Item ids are resolved relative to the project directory. A missing item
                    // arrives as FileNotFoundException with stream left null.
                    stream = _projectService.ReadItem(Path.Combine(this.ProjectID, id));
                }
                catch (IsolatedStorageException ise)
                {
                    exception = ise;
                }
                catch (FileNotFoundException fnfe)
                {
                    exception = fnfe;
                }

                context.Post(postState => completedAction(new ReadItemCompletedEventArgs(stream, exception, false, userState))
                    , null);
            });
        }

        /// <summary>
        /// Synchronous: the saveable comes straight from the service and no thread-pool work or
        /// completion posting happens here.
        /// </summary>
        public override IProjectItemSaveable BeginSaveItemCore(string id, object userState)
        {
            this._projectService.ValidateProjectDirectoryExists(this.ProjectID);

            return this._projectService.BeginSaveItem(Path.Combine(this.ProjectID, id), userState);
        }

        public override void DeleteItemAsyncCore(string id, object userState, Action<DeleteItemCompletedEventArgs> callback)
        {
            _projectService.ValidateProjectDirectoryExists(this.ProjectID);

            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception exception = null;

                try
                {
                    // Only IsolatedStorageException is captured here. Unlike read and rename, a
                    // FileNotFoundException is not turned into a completion error.
                    _projectService.DeleteItem(Path.Combine(this.ProjectID, id));
                }
                catch (IsolatedStorageException ise)
                {
                    exception = ise;
                }

                // Post back to the current (UI) thread
                operation.PostOperationCompleted(postState =>
                    {
                        OnDeleteItemCompleted(new DeleteItemCompletedEventArgs(exception, false, userState), callback);
                    }, null);
            });
        }

        public override void RenameItemAsyncCore(string srcId, string destId, object userState, Action<RenameItemCompletedEventArgs> callback)
        {
            _projectService.ValidateProjectDirectoryExists(this.ProjectID);

            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(state =>
            {
                Exception exception = null;

                try
                {
                    // Both ids are combined with ProjectID, so source and destination are resolved
                    // against the same project directory.
                    _projectService.RenameItem(
                        Path.Combine(this.ProjectID, srcId),
                        Path.Combine(this.ProjectID, destId));
                }
                catch (IsolatedStorageException ise)
                {
                    exception = ise;
                }
                catch (FileNotFoundException fnfe)
                {
                    exception = fnfe;
                }

                //Post back to the current (UI) thread
                operation.PostOperationCompleted(postState =>
                {
                    // Carries no payload beyond the exception and userState. Success is signalled
                    // by a null exception.
                    OnRenameItemCompleted(new RenameItemCompletedEventArgs(exception, false, userState), callback);
                }, null);
            });
        }
    }
}
