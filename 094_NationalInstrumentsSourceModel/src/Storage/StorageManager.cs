using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Storage
{
    /// <summary>
    /// Base class for all storage managers.
    /// </summary>
    public abstract class StorageManager : IStorageManager, INotifyPropertyChanged
    {
        /// <summary>
        /// One pending read: the name to open, the dispatcher to report on, and the caller's
        /// callback.
        /// </summary>
        private class OpenReadStreamQueueItem
        {
            public string Name;
            public Dispatcher Dispatcher;
            public OpenStreamComplete Callback;

            public OpenReadStreamQueueItem(string n, Dispatcher d, OpenStreamComplete c)
            {
                Name = n;
                Dispatcher = d;
                Callback = c;
            }

            /// <summary>
            /// With a dispatcher the callback is queued and runs later on that dispatcher's thread.
            /// Without one it runs at once on the current thread, which is a thread pool thread
            /// when reads are asynchronous.
            /// </summary>
            public void Post(Stream stream, Exception error)
            {
                if (Dispatcher != null)
                {
                    Dispatcher.BeginInvoke(Callback, stream, error);
                }
                else
                {
                    Callback(stream, error);
                }
            }
        }
        /// <summary>
        /// Reads run one at a time, in the order they were requested. Only OpenReadStream and
        /// QueueNextOpenReadStream touch this queue.
        /// </summary>
        private Queue<OpenReadStreamQueueItem> _openReadStreamQueue = new Queue<OpenReadStreamQueueItem>();

        /// <summary>
        /// Gets the <see cref="ICompositionHost"/> that the project lives in.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IStorageType"/> that created this storage manager, if any.
        /// </summary>
        /// <value>The <see cref="IStorageType"/> that created this storage manager.</value>
        public IStorageType StorageType { get; set; }

        /// <summary>
        /// Gets the <see cref="Project"/> that this storage manager is serving.
        /// </summary>
        /// <value>The project that that this storage manager is serving.</value>
        public Project Project { get; private set; }

        /// <summary>
        /// Called when we receive a property changed event, used to indicate we need to update our UI state.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // The event is raised on the caller's thread. In asynchronous reads that is the thread
            // of Host.Dispatcher.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns the full path of the single-file zip that the project should be saved in.
        /// </summary>
        /// <value>
        /// A file name, relative or absolute, or <see langword="null"/> if the storage manager does 
        /// not initially desire to save to a single file.
        /// </value>
        /// <remarks>
        /// Returning <see langword="null"/> (the default) indicates that the storage manager does not 
        /// want to be a single file project.  
        /// </remarks>
        public virtual string SingleFileZipFilename
        {
            get
            {
                // Null means the storage manager does not ask to be a single file project.
                return null;
            }
        }

        /// <summary>
        /// Initializes this storage manager with the <see cref="Project"/> this storage manager is serving.
        /// </summary>
        /// <param name="project">The project being served by this storage manager.</param>
        public virtual void Initialize(Project project)
        {
            // Project is set only here. FileStorageManager reads Project.StoragePath in several
            // methods, so Initialize must run before they are used.
            this.Project = project;
        }

        #region Read/Write Support

        /// <summary>
        /// Gets or sets a value indicating whether synchronous IO is allowed.
        /// </summary>
        /// <value><see langword="true"/> if synchronous IO is allowed; <see langword="false"/> if not.</value>
        public bool SynchronousIO { get; set; }

        /// <summary>
        /// Opens a read stream asynchronously.
        /// </summary>
        /// <param name="name">The name of the stream to open.</param>
        /// <param name="dispatcher">The dispatcher to return the stream with.</param>
        /// <param name="openComplete">The callback used to return the stream.</param>
        public void OpenReadStream(string name, Dispatcher dispatcher, OpenStreamComplete openComplete)
        {
            var queueItem = new OpenReadStreamQueueItem(name, dispatcher, openComplete);
            // The request is always queued first, even when nothing is running, so that start
            // order stays the same as request order.
            _openReadStreamQueue.Enqueue(queueItem);

            // The count changes here whether or not the read starts now.
            OnPropertyChanged("OpenReadStreamQueueCount");

            // While a read is active, the completion of that read dequeues this item, so this
            // guard keeps at most one read in progress.
            if (!HasActiveReadOperations)
            {
                QueueNextOpenReadStream();
            }
        }

        private bool _hasActiveReadOperations;
        /// <summary>
        /// Gets whether or not this storage manager is busy with asynchronous read operations.
        /// </summary>
        /// <value><see langword="true"/> if there are read operations ongoing.</value>
        public bool HasActiveReadOperations
        {
            get
            {
                return _hasActiveReadOperations;
            }
            private set
            {
                // PropertyChanged is raised only when the value really changes.
                if (value != _hasActiveReadOperations)
                {
                    _hasActiveReadOperations = value;
                    OnPropertyChanged("HasActiveReadOperations");
                }
            }
        }

        /// <summary>
        /// Gets the number of read operations left in the queue.
        /// </summary>
        /// <value>The number of items left in the queue.</value>
        public int OpenReadStreamQueueCount
        {
            get
            {
                if (HasActiveReadOperations)
                {
                    // The item being read was already dequeued, so it is added back. For example,
                    // 2 waiting plus 1 reading gives 3.
                    return _openReadStreamQueue.Count + 1;
                }

                return _openReadStreamQueue.Count;
            }
        }

        /// <summary>
        /// Each read's completion calls this again. The chain stops when the queue is empty, and
        /// that is the only place HasActiveReadOperations goes back to false.
        /// </summary>
        private void QueueNextOpenReadStream()
        {
            OpenReadStreamQueueItem nextItem = null;

            if (_openReadStreamQueue.Count > 0)
            {
                // The flag is set before Dequeue, so the count raised below includes the item just
                // taken.
                HasActiveReadOperations = true;
                nextItem = _openReadStreamQueue.Dequeue();
            }
            else
            {
                HasActiveReadOperations = false;
            }

            OnPropertyChanged("OpenReadStreamQueueCount");

            // An empty queue ends the chain.
            if (nextItem == null)
            {
                return;
            }

            if (SynchronousIO)
            {
                // In synchronous mode the next read starts from inside this callback. Each queued
                // item therefore adds nested calls to the stack until the queue is drained.
                InternalOpenReadStream(nextItem.Name, (stream, e) =>
                {
                    // The result is posted before the next read starts, so callbacks that share
                    // one dispatcher run in request order.
                    nextItem.Post(stream, e);
                    QueueNextOpenReadStream();
                });
            }
            else
            {
                // The file is opened on a thread pool thread. The queue itself is advanced back
                // through Host.Dispatcher, not on the pool thread.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    InternalOpenReadStream(nextItem.Name, (stream, exception) =>
                    {
                        nextItem.Post(stream, exception);

                        // If the completion callback is never called, the next queued read never
                        // starts. InternalOpenReadStream must call it on both success and failure.
                        PlatformSupport.BeginInvokeBackground(Host.Dispatcher, () => QueueNextOpenReadStream());
                    });
                });
            }
        }

        /// <summary>
        /// Internal method that opens a file stream for reading.
        /// </summary>
        /// <param name="name">The name of the file to open</param>
        /// <param name="openComplete">The callback to invoke when the stream is opened.</param>
        protected abstract void InternalOpenReadStream(string name, OpenStreamComplete openComplete);

        #endregion

        #region Save support

        /// <summary>
        /// Stub for save start.
        /// </summary>
        public virtual void BeginBatchSave()
        {
        }

        /// <summary>
        /// Stub for end save.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="commitComplete">Called when the batch save completes.</param>
        public virtual void EndBatchSave(Dispatcher dispatcher, SaveComplete commitComplete)
        {
            // The default has nothing to commit, so it reports success. With a dispatcher the
            // report is asynchronous; without one it happens before this method returns.
            if (commitComplete != null)
            {
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(commitComplete, true, null);
                }
                else
                {
                    commitComplete(true, null);
                }
            }
        }

        #endregion

        #region Other Support

        /// <summary>
        /// Called to update relative paths when a project item is renamed.
        /// </summary>
        /// <param name="oldFullStoragePath">The old full storage path of the item that was renamed.</param>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="renameComplete">The callback to invoke in order to indicate success or failure.</param>
        public virtual void ProjectItemRenamed(string oldFullStoragePath, Dispatcher dispatcher, SaveComplete renameComplete)
        {
            if (renameComplete != null)
            {
                // The default reports success synchronously and ignores the dispatcher.
                renameComplete(true, null);
            }
        }

        /// <summary>
        /// Handles an error.
        /// </summary>
        /// <param name="caption">The caption to display.</param>
        /// <param name="error">The error.</param>
        public virtual void HandleError(string caption, Exception error)
        {
            // A null error shows nothing.
            if (error != null)
            {
                NIMessageBox.Show(error.Message, caption, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Returns a value indicating whether or not the storage manager in StoragePath 0 can access the
        /// location in StoragePath 1.
        /// </summary>
        /// <param name="storageManager">The storage manager to test access against.</param>
        /// <param name="storagePath">The path to the location to test.</param>
        /// <returns><see langword="true"/> if the location is accessible; <see langword="false"/> if not.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public virtual bool CanSeeLocation(IStorageManager storageManager, string storagePath)
        {
            // The default grants access to no location.
            return false;
        }

        /// <summary>
        /// Gets the directory a path points to.
        /// </summary>
        /// <param name="path">The path to evaluate.</param>
        /// <returns>The directory <paramref name="path"/> points to, if <paramref name="path"/> is a file; 
        /// <paramref name="path"/> if <paramref name="path"/> is a directory; or <see cref="string.Empty"/> if 
        /// <paramref name="path"/> does not exist or is not a valid path.</returns>
        public virtual string GetDirectory(string path)
        {
            // The default resolves no directory.
            return string.Empty;
        }

        /// <summary>
        /// Gets the file name that a path points to.
        /// </summary>
        /// <param name="storagePath">The path to evaluate.</param>
        /// <returns>The file name part of <paramref name="storagePath"/>, or <see cref="string.Empty"/> if the file 
        /// name cannot be determined.</returns>
        public virtual string GetFileName(string storagePath)
        {
            // The default treats the whole storage path as the file name.
            return storagePath;
        }

        /// <summary>
        /// Determines whether or not a file exists in the storage manager.
        /// </summary>
        /// <param name="fileName">The name of the file to check.</param>
        /// <param name="relativePathRoot">
        /// When <paramref name="fileName"/> is a relative path, this path is the root to 
        /// evaluate the relative path from.  Defaults to <see cref="string.Empty"/>, meaning the current directory.
        /// </param>
        /// <returns><see langword="true"/> if the file exists; <see langword="false"/> if not.</returns>
        public virtual bool FileExists(string fileName, string relativePathRoot)
        {
            // The default finds no file.
            return false;
        }

        /// <summary>
        /// Occurs when any root-level property on this interface is changed.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Validates a storage path.
        /// </summary>
        /// <param name="storagePath">The storage path.</param>
        public abstract StoragePathValidationResult ValidateStoragePath(string storagePath);

        /// <summary>
        /// Gets whether the storage manager supports the concept of 'paths in the UI', which
        /// would typically be the case if it supports browsing a path in a file open dialog,
        /// but if it supports a (for example) SQL-like storage scheme that doesn't support 
        /// paths in the UI, this would be <see langword="false"/>.
        /// </summary>
        public abstract bool SupportsFileBrowsing { get; }

        /// <summary>
        /// Initializes the storage do the respective control for the storage manager.
        /// </summary>
        /// <param name="dispatcher">The dispatcher the callback should be called with</param>
        /// <param name="initializeComplete">Called with the error if one occurs.</param>
        public abstract void InitializeStorage(Dispatcher dispatcher, Action<Exception> initializeComplete);

        /// <summary>
        /// Creates a storage appropriate path from a fully resolved path; the storage manager must make this path relative if possible.
        /// </summary>
        /// <param name="fullStoragePath">The fully resolved path.</param>
        /// <returns>The storage appropriate path.</returns>
        public abstract string CreateRelativeStoragePath(string fullStoragePath);

        /// <summary>
        /// Resolves a relative storage path relative to the passed in full storage path into a full storage path.
        /// </summary>
        /// <param name="fullStoragePath">The fully resolved path of an item relative to <paramref name="relativePath"/></param>
        /// <param name="relativePath">The path, either relative or fully resolved, to resolve.</param>
        /// <returns>The resolved path.</returns>
        public abstract string ResolveLocation(string fullStoragePath, string relativePath);

        /// <summary>
        /// Makes a full storage path from the passed in storage path.
        /// </summary>
        /// <param name="storagePath">The storage path; really could be a file name, path, URL, etc depending on the <see cref="StorageManager"/>.</param>
        /// <returns>The resolved full storage path; defaults to <paramref name="storagePath"/></returns>
        public abstract string MakeFullStoragePath(string storagePath);

        /// <summary>
        /// Prompts for a name the eventually save the working document.
        /// </summary>
        /// <param name="options">The options to use when prompting.</param>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="promptComplete">The callback.</param>
        public abstract void PromptForStorageName(PromptForStorageNameOptions options, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete);

        /// <summary>
        /// Begins a save of an element to storage.
        /// </summary>
        /// <param name="forWho">The <see cref="Element"/> that is to be saved.</param>
        /// <param name="name">The name of the item being saved; could be a file name, definition name, etc.</param>
        /// <returns>The stream to use for saving, and maybe in the future for populating markers and other things important when saving.</returns>
        /// <remarks>This will not return until the whole save is complete, making it different than the read/load functions.  
        /// The reason there is no dispatcher/callback used is that this method should have a completely synchronous contract.</remarks>
        public abstract Stream BeginSave(Element forWho, string name);

        /// <summary>
        /// Ends a save of an element to storage.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="saveComplete">The callback to use to indicate success or failure.</param>
        /// <param name="commitComplete">The callback to use to indicate success or failure in committing any changes made during the sessions.</param>
        /// <param name="saveStream">The stream to close.</param>
        public abstract void EndSave(Stream saveStream, Dispatcher dispatcher, SaveComplete saveComplete, SaveComplete commitComplete);

        /// <summary>
        /// Deletes a file from storage.
        /// </summary>
        /// <param name="item">The <see cref="Envoy"/> to let the storage manager get the full storage path from.</param>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="deleteComplete">The callback to use to indicate success or failure.</param>
        /// <remarks>We don't necessarily want to delete external files we may not own, it would be good to prompt the user whether it's okay to delete it first when they're initiating the action.</remarks>
        public abstract void DeleteProjectItem(Envoy item, Dispatcher dispatcher, SaveComplete deleteComplete);
    }
}
