using System;
using NationalInstruments.SourceModel.Modeling;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using NationalInstruments.SourceModel.Resources;
using NationalInstruments.X3.Shared;
using System.ComponentModel.Composition;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Represents a reference to a file that can be in the project.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(SourceFileReference))]
    public sealed class SourceFileReference : DefinitionReference, IReferencedFileProjectItem
    {
        private SourceFile _referencedFile;
        private bool _loading;
        private string _fullStoragePath;
        private string _relativePath;
        private QualifiedName _streamName;
        /// <summary>
        /// Callers waiting on the load in progress. It is null when nobody waits and is reset to
        /// null once all of them have been notified.
        /// </summary>
        private List<LoadCompleteDelegate> _loadCompleteDelegates;

        /// <summary>
        /// Gets or sets the async transaction avoider.
        /// </summary>
        /// <value>The async transaction avoider.</value>
        [Import]
        public AsyncTransactionAvoider AsyncTransactionAvoider { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SourceFileReference()
            : base()
        {
            // New references are saved with the project by default. Temporary files must set this
            // to false to stay out of saving and dirty tracking.
            Persistent = true;
            _referencedFile = null;
        }

        internal override void InitializationComplete()
        {
            base.InitializationComplete();
            UpdateReferencedFileName();
        }

        /// <summary>
        /// The relative path is only replaced when one is given, so a value set earlier survives an
        /// empty argument. A non-null stream is parsed right away, so the file is available before
        /// the name and relative path are worked out.
        /// </summary>
        internal void InitializeToPath(string storagePath, string relativeStoragePath, Stream stream)
        {
            _fullStoragePath = storagePath;
            if (!string.IsNullOrEmpty(relativeStoragePath))
            {
                _relativePath = relativeStoragePath;
            }
            if (stream != null)
            {
                LoadStreamComplete(DetermineModelDefinitionName(), stream, null);
            }

            // Passing false means the file is not marked dirty just because a path was assigned
            // during setup.
            FullStoragePathChanged(false);
            UpdateReferencedFileName();
        }

        internal void InitializeToStream(Stream readStream, QualifiedName name)
        {
            _streamName = name;
            LoadStreamComplete(DetermineModelDefinitionName(), readStream, null);
            // Stream loading is synchronous here, so a parse failure is rethrown to the caller
            // instead of being reported through a callback.
            if (LastLoadFailed)
            {
                throw LastLoadException;
            }

            // A missing name falls back to the name held inside the loaded document. Any name that
            // is used is made unique within the project's storage names.
            if (name == null || string.IsNullOrEmpty(name.ToString()))
            {
                name = Definition.Name;
            }
            if (name != null && Name != name)
            {
                Name = new QualifiedName(Project.GetUniqueStorageName(name.ToString()));
            }

            if (Name == null || string.IsNullOrEmpty(Name.ToString()))
            {
                Name = new QualifiedName(Project.GetUniqueStorageName(FileStorageManager.UntitledDocument));
            }
            // Runs as a NonUser transaction so that the renaming is not offered to the user as an
            // undo step.
            using (var transaction = Definition.TransactionManager.BeginTransaction("Set Name", TransactionPurpose.NonUser))
            {
                if (Definition.Name != Name)
                {
                    Definition.Name = Name;
                }
                // Assumes the loaded file has at least one namespace. The first one is renamed to
                // match the owning project.
                ReferencedFile.Namespaces[0].Name = Project.Name;
                transaction.Commit();
            }
            UpdateReferencedFileName();
            //Do not make this user editable; newly created windows have data only in memory, so they are dirty and need to be saved without any actions from the user
            ReferencedFile.TransactionManager.DefaultDirtyState = true;
        }

        internal override void AddEnvoyKeywords()
        {
            base.AddEnvoyKeywords();
            AddBindingKeywords("SourceFileReference", false);
        }

        /// <summary>
        /// Called when the element's root scope has been changed.
        /// </summary>
        /// <param name="oldRootScope">Root Scope name</param>
        protected internal override void OnRootScopeChanged(RootScope oldRootScope)
        {
            base.OnRootScopeChanged(oldRootScope);
            // The loaded file lives under the same root scope as this reference, so a move has to
            // re-parent it as well.
            if (RootScope != null && _referencedFile != null)
                RootScope.Children.Add(_referencedFile);
            if (oldRootScope != null && _referencedFile != null)
                oldRootScope.Children.Remove(_referencedFile);
        }

        /// <summary>
        /// Unless force is set, an existing relative path is kept. A changed value marks persistent
        /// items dirty so that the new location gets saved.
        /// </summary>
        internal void UpdateRelativeStoragePath(bool force)
        {
            if (!force && !string.IsNullOrEmpty(_relativePath)) return;
            if (Project != null && Project.StorageManager != null)
            {
                string relativePath = Project.StorageManager.CreateRelativeStoragePath(FullStoragePath);
                if (relativePath != _relativePath)
                {
                    _relativePath = relativePath;
                    if (TransactionManager != null && Persistent)
                    {
                        TransactionManager.DefaultDirtyState = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fires when a <see cref="Element"/>'s parent changes. 
        /// </summary>
        /// <remarks>
        /// This event is notifying that the <see cref="Element.Parent"/>'s reference has
        /// changed, this does not mean the direct children of the <see cref="Element"/>
        /// have changed.
        /// </remarks>
        /// <param name="oldParent">The <see cref="Element"/>'s previous parent.</param>
        protected internal override void OnParentChanged(Element oldParent)
        {
            base.OnParentChanged(oldParent);
            // A relative path can only be computed once the item sits under a project with a
            // storage manager, so it is filled in lazily when the parent changes.
            UpdateRelativeStoragePath(false);

            if (ReferencedFileLoaded && Parent != null)
            {
                PrepImmediateServices();
            }
        }

        /// <summary>
        /// Postparse hook.
        /// </summary>
        /// <param name="oldState">ContentState oldState</param>
        protected override void OnParse(ContentState oldState)
        {
            base.OnParse(oldState);
            FullStoragePathChanged(false);
        }

        /// <summary>
        /// Gets the relative path from the project root to the storage location for this item
        /// </summary>
        public string RelativeStoragePath
        {
            // This getter can change state: it may compute the relative path and mark the item
            // dirty.
            get
            {
                UpdateRelativeStoragePath(false);
                return _relativePath;
            }
        }

        /// <summary>
        /// Gets or sets where this project item is located in storage.
        /// </summary>
        public string FullStoragePath
        {
            get
            {
                return _fullStoragePath;
            }
            // The backing field is set before enlisting because enlisting triggers the batch rule,
            // which calls FullStoragePathChanged and reads _fullStoragePath. Undo and redo only
            // reset the field, with no extra side effects.
            set
            {
                string newPath;
                if (Project != null && Project.StorageManager != null && value != null)
                    newPath = Project.StorageManager.MakeFullStoragePath(value);
                else
                    newPath = value;
                var oldPath = _fullStoragePath;
                _fullStoragePath = newPath;
                //EnlistPropertyItem will also call FullStoragePathChanged which will get us into trouble
                TransactionRecruiter.EnlistPropertyItem(this, "FullStoragePath", oldPath, newPath, (v, reason) => _fullStoragePath = v, TransactionHints.None);
                TransactionRecruiter.EnlistPropertyChanged(this, "StoragePath");
                TransactionRecruiter.EnlistPropertyChanged(this, "RelativeStoragePath");
            }
        }

        /// <summary>
        /// Called when full storage path changed.
        /// </summary>
        /// <param name="wasPreviouslySaved">true if the storage path is changed and file was saved.</param>
        public void FullStoragePathChanged(bool wasPreviouslySaved)
        {
            // The reference is always renamed to the file-name part of the path. For example, a
            // path ending in "Folder/Main.gvi" gives the Name "Main.gvi".
            if (_fullStoragePath != null)
            {
                var newStorageName = new QualifiedName(Path.GetFileName(_fullStoragePath));
                if (Name != newStorageName)
                {
                    Name = newStorageName;
                    UpdateReferencedFileName();
                }
                // A file that was already saved and then moved has to be saved again at its new
                // location.
                if (wasPreviouslySaved && _referencedFile != null && Persistent)
                    _referencedFile.TransactionManager.DefaultDirtyState = true;
            }
            // Forced, because the old relative path no longer matches the new full path.
            UpdateRelativeStoragePath(true);
        }

        /// <summary>
        /// Called when full storage path changed
        /// </summary>
        /// <param name="oldValue"><see cref="FullStoragePath"/> that has been overwritten with newValue</param>
        /// <param name="newValue"><see cref="FullStoragePath"/> the property has been set to</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            MessageId = "newValue",
            Justification = "No")]
        internal void FullStoragePathChanged(string oldValue, string newValue)
        {
            // Called from the batch rule after a committed path change, so the file counts as
            // previously saved and is marked dirty.
            FullStoragePathChanged(true);
            if (!string.IsNullOrEmpty(StoragePath) && Project.StorageManager != null)
            {
                Project.StorageManager.ProjectItemRenamed(oldValue, null, null);
            }
        }

        /// <summary>
        /// Gets the storage location where the sourcefilereference is stored.
        /// </summary>
        public string StoragePath
        {
            get
            {
                // The relative path takes priority and is resolved against the full path by the
                // storage manager. With no storage manager, the raw full path is used. With
                // nothing set, an empty string is returned, never null.
                if (Project != null && Project.StorageManager != null && !string.IsNullOrEmpty(RelativeStoragePath))
                {
                    return Project.StorageManager.ResolveLocation(FullStoragePath, RelativeStoragePath);
                }
                else if (!string.IsNullOrEmpty(FullStoragePath))
                {
                    return FullStoragePath;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Determines whether the storage location where the sourcefilereference is stored is the same as the given storage location.
        /// </summary>
        /// <param name="storagePath">storage path of the file to check against</param>
        /// <returns>true if the storage locations are the same, false if not</returns>
        public bool MatchesStoragePath(string storagePath)
        {
            // Only the file-name parts are compared, ignoring case. Two files with the same name
            // in different folders therefore match.
            var filename1 = Project.StorageManager.GetFileName(StoragePath);
            var filename2 = Project.StorageManager.GetFileName(storagePath);
            return string.Compare(filename1, filename2, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Updates the referenced file name and updates the Name property accordingly.
        /// </summary>
        private void UpdateReferencedFileName()
        {
            if (_referencedFile != null)
            {
                if (Definition != null && Definition.Name != Name)
                {
                    // The rename is committed and then discarded unsafely, so it neither shows up
                    // as an undo step nor lingers to break a later reload.
                    using (var transaction = _referencedFile.TransactionManager.BeginTransaction("Name change due to save or load.", TransactionPurpose.User))
                    {
                        Definition.Name = Name;
                        transaction.Commit();
                    }
                    //Just incase the file is reloaded this would break.
                    _referencedFile.TransactionManager.DiscardUnsafelyLastCommittedUserTransaction();
                }
            }
        }

        /// <summary>
        /// Begins loading the source file, when get complete will invoke getComplete callback.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to invoke on, null for any thread</param>
        /// <param name="getComplete">action to invoke GetComplete on</param>
        public void BeginGetSourceFile(Dispatcher dispatcher, Action<SourceFile, Exception> getComplete)
        {
            // When a path is set, the callback is delivered through the asynchronous load.
            // Otherwise an empty in-memory file is created and handed over right away.
            if (_referencedFile == null)
            {
                if (!string.IsNullOrEmpty(StoragePath))
                {
                    BeginLoad(getComplete, dispatcher);
                    return;
                }
                else
                {
                    CreateReferencedFile();
                }
            }
            if (getComplete != null)
            {
                if (dispatcher != null)
                    dispatcher.BeginInvoke(() => getComplete(_referencedFile, null));
                else
                    getComplete(_referencedFile, null);
            }
        }

        internal override void StorageManagerChanging(IStorageManager newStorageManager)
        {
            if (string.IsNullOrEmpty(StoragePath))
                return;

            // When the new storage manager cannot see this location, the path is dropped. An
            // unloaded file is loaded first, so its contents stay in memory once the path is gone.
            if (newStorageManager == null || !newStorageManager.CanSeeLocation(Project.StorageManager, StoragePath))
            {
                //With a background compile, we can reverse lookups are expensive.  If empty for any reason at all, just load in the file in the background so that we don't cause an annoying UI pause on code paths where this is being evaluated for validity of debugging.
                if (!ReferencedFileLoaded)
                {
                    BeginLoad((s, e) => FullStoragePath = null, Host.Dispatcher);
                }
                else
                    FullStoragePath = null;
            }
        }

        /// <summary>
        /// Closes the referenced file if it exists and was saved to disk.
        /// Referenced file will not be saved.
        /// </summary>
        public void CloseReferencedFileIfSaved()
        {
            if (Project == null || Project.IsClosed)
            {
                CloseReferencedFile();
            }
            else if (string.IsNullOrEmpty(StoragePath) || Project.StorageManager == null)
            {
                // A newly imported file has no stored copy to reload. Its edits are rolled back
                // and its history discarded instead of closing it, which keeps the in-memory
                // document.
                if (NewlyImported)
                {
                    while (ReferencedFile.TransactionManager.HasUndoableTransactions)
                        ReferencedFile.TransactionManager.RollbackLastCommittedUserTransaction();

                    ReferencedFile.TransactionManager.DiscardAllTransactions();
                }
                else
                {
                    CloseReferencedFile();
                }
            }
            else
            {
                CloseReferencedFile();
            }
        }

        /// <summary>
        /// Closes the referenced file if it exists.
        /// Referenced file will not be saved.
        /// </summary>
        public void CloseReferencedFile()
        {
            if (_referencedFile != null)
            {
                // Allow services to cleanup first.
                ClearServices();

                // Notify the transaction manager that the referenced file is going away so it can cleanly
                // close all the transactions.
                if (_referencedFile.TransactionManager != null)
                {
                    // The transaction manager is told the file is leaving before it is removed, so
                    // its transactions can be closed cleanly.
                    _referencedFile.TransactionManager.NotifySourceFileLeaving();
                }
                _referencedFile.Remove();
                _referencedFile = null;
                OnPropertyChanged("ReferencedFile");
                // The file is reopened in the background right away, so pending immediate compile
                // requests can be served.
                if (Project != null && !Project.IsClosed && !IsDeleted && !string.IsNullOrEmpty(StoragePath))
                {
                    //Flush for any pending immedate compile requests.
                    BeginGetSourceFile(null, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the last load operation failed.
        /// </summary>
        public bool LastLoadFailed
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets exception from the last load operation, null if load was successful.
        /// </summary>
        public Exception LastLoadException
        {
            get;
            set;
        }

        #region IReferencedFileProjectItem Members

        string IReferencedFileProjectItem.StoragePath
        {
            get
            {
                return FullStoragePath;
            }
            set
            {
                FullStoragePath = value;
            }
        }

        /// <summary>
        /// Gets whether the <see cref="ReferencedFile"/> is loaded.
        /// </summary>
        public bool ReferencedFileLoaded
        {
            get { return !(_referencedFile == null); }
        }

        /// <summary>
        /// Returns true if the file is dirty otherwise false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // An unloaded file is never dirty, because any unsaved changes would have to live
                // in memory.
                if (ReferencedFileLoaded && ReferencedFile.TransactionManager.IsDirty) return true;

                return false;
            }
        }

        /// <summary>
        /// Returns the name of the file.
        /// </summary>
        string IReferencedFileProjectItem.Name
        {
            get { return Name.ToString(); }
        }

        /// <summary>
        /// Returns true if the file should be saved when the project is saved.
        /// If this file is a temporary file then false should be returned.
        /// </summary>
        public bool Persistent { get; set; }

        /// <summary>
        /// Returns true if the file was newly imported or created, otherwise false.
        /// </summary>
        public bool NewlyImported
        {
            get
            {
                if (!ReferencedFileLoaded) return false;
                // DefaultDirtyState is used as the marker for new files. InitializeToStream sets
                // it to true, and a successful save clears it.
                if (ReferencedFile.TransactionManager.DefaultDirtyState) return true;
                return false;
            }
        }

        /// <summary>
        /// Gets the source file for this project item, blocking on load as necessary.
        /// </summary>
        public override SourceFile ReferencedFile
        {
            get
            {
                // A file backed by storage must have been loaded with BeginLoad first. Only files
                // without a path are created on demand here.
                if (_referencedFile != null) return _referencedFile;
                if (!string.IsNullOrEmpty(StoragePath))
                {
                    throw new InvalidOperationException("Must Async load source file before getting it.");
                }
                CreateReferencedFile();
                return _referencedFile;
            }
        }
        private void CreateReferencedFile()
        {
            _referencedFile = Host.CreateInstance<SourceFile>();
            if (RootScope != null)
                RootScope.Children.Add(_referencedFile);
            _referencedFile.Envoy = this;
            OnPropertyChanged("ReferencedFile");
        }

        /// <summary>
        /// Begins loading the source file asynchronously.
        /// </summary>
        /// <param name="loadComplete">Action to invoke when loadComplete</param>
        /// <param name="dispatcher">Dispatcher to invoke </param>
        /// <exception cref="InvalidOperationException">Thrown if no Project or StorageManager is found.</exception>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA2204:Literalsshouldbespelledcorrectly",
            MessageId = "StorageManager",
            Justification = "TODO")]
        public override void BeginLoad(Action<SourceFile, Exception> loadComplete, Dispatcher dispatcher)
        {          
            // UI thread only: it guards _loading and the callback list, which are not locked.
            if (!Host.CheckAccess())
                throw new InvalidOperationException("Begin Load must be called from the UI thread");
            // When the file is already loaded, the callback runs at once on the calling thread and
            // the dispatcher argument is ignored.
            if (ReferencedFileLoaded)
            {
                if (loadComplete != null)
                {
                    loadComplete(Definition.File, null);
                }
                return;
            }

            //To make sure asynchronous loading works
            InitializeMainThreadDependencies();
           
            if (loadComplete != null)
            {
                if (_loadCompleteDelegates == null)
                {
                    _loadCompleteDelegates = new List<LoadCompleteDelegate>();
                }
                _loadCompleteDelegates.Add(new LoadCompleteDelegate(dispatcher, loadComplete));
            }
            // Only the first caller starts a read. Later callers made while loading is in progress
            // just queue their callback.
            if (!_loading)
            {
                _loading = true;
                // Files inside an embedded folder-loader project are read through that loader's
                // service. Single() throws unless exactly one such service exists.
                var embedded = this.Parent as EmbeddedProjectReference;
                if (embedded != null && embedded.Definition is FolderLoaderDefinition)
                {
                    var services = embedded.QueryService<ILoaderDefinitionService>().OfType<FolderLoaderDefinitionService>();
                    var service = services.Single();

                    string name = DetermineModelDefinitionName();
                    service.OpenReadStream(StoragePath, null, (s, e) => LoadStreamComplete(name, s, e));
                }
                else if (Project != null && Project.StorageManager != null)
                {
                    string name = DetermineModelDefinitionName();
                    Project.StorageManager.OpenReadStream(StoragePath, null, (s, e) => LoadStreamComplete(name, s, e));
                }
                else
                {
                    // With no storage manager, failure is reported through the normal completion
                    // path, so queued callers still get called.
                    LoadStreamComplete(string.Empty, null, new InvalidOperationException("Cannot load - no project StorageManager available"));
                }
            }
        }

        /// <summary>
        /// Initializes main thread dependencies the asynchronous loading of the file.
        /// </summary>
        private void InitializeMainThreadDependencies()
        {
            //This only works if we already have a cache, otherwise worker thread tries to make one and ovearwrites UI threads update
            // It does not block on background thread command

            // We need an XamlElementFactory so the ModelDefinition can load asynchronously
            Host.GetExportedValue<XamlElementFactory>();
        }

        private string DetermineModelDefinitionName()
        {
            string name = Path.GetFileName(_fullStoragePath);

            if (name == null && !string.IsNullOrEmpty(_relativePath))
            {
                name = _relativePath;
            }
            else if (name == null && _streamName != null)
            {
                name = _streamName.ToString();
            }

            return name;
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "We are passing the exception through the delegate")]
        private void LoadStreamComplete(string name, Stream stream, Exception e)
        {
            // This is set again here because InitializeToPath and InitializeToStream call in
            // directly without going through BeginLoad.
            _loading = true;

            SourceFile loadedFile = null;
            if (stream != null)
            {
                try
                {
                    // The stream is always disposed here, whether parsing succeeds or fails. A
                    // parse error replaces the incoming exception.
                    using (var stream2 = stream)
                    {
                        loadedFile = Host.CreateInstance<SourceFile>();
                        loadedFile.Load(stream2, new ModelParserOptions() {Name = name});
                    }
                }
                catch (Exception exception)
                {
                    e = exception;
                    loadedFile = null;
                }
            }

            // The storage manager may call back on a worker thread, so the rest of the work is
            // moved onto the UI dispatcher.
            if (Host.CheckAccess())
            {
                UIThreadFinishLoadStringComplete(loadedFile, e);
            }
            else
            {
                Host.BeginInvoke(() => UIThreadFinishLoadStringComplete(loadedFile, e));
            }
        }

        private void UIThreadFinishLoadStringComplete(SourceFile loadedFile, Exception e)
        {
            //If we are executing in BeginInvoke, we might need more code in order to avoid calling a webservice incorrectly
            //also we may need to use PlatformBeginInvokeBackground, but I would rather wait for a need to be demonstrated.
            AsyncTransactionAvoider.DoActionWhenSafe(() => UIThreadFinishLoadStringCompleteCore(loadedFile, e));
        }

        private void UIThreadFinishLoadStringCompleteCore(SourceFile loadedFile, Exception e)
        {
            X3Log.DebugLog.Assert(_referencedFile == null, "Referenced file should be null");

            if (!(e == null))
            {
                X3Log.DebugLog.ReportError(
                    e, "Exception loading file: " + (Name != null ? Name.ToString() : "null"));
            }

            // A file loaded after its project has closed, or while this reference has no root
            // scope, is dropped and counted as a failure.
            if (loadedFile != null && Project != null && !Project.IsClosed)
            {
                DocumentTypeIdentifier = loadedFile.MainDefinition.DocumentTypeIdentifier;
                SetOverridingModelDefinitionType(loadedFile.MainDefinition.OverridingModelDefinitionType);
                loadedFile.NotifyBackgroundLoadComplete();
                if (RootScope != null)
                {
                    _referencedFile = loadedFile;
                    _referencedFile.Envoy = this;
                    RootScope.Children.Add(loadedFile);
                    // Dependencies are copied with ToList and then loaded in the background, so
                    // that files this one refers to are available.
                    foreach (var dependency in loadedFile.MainDefinition.GetExternalDependencies(QualifiedDependentDepths.All).ToList())
                    {
                        //Instantiate files that we depend on now.
                        Target.BeginLoad(dependency.Name, null, Host.Dispatcher);
                    }
                    LastLoadFailed = false;
                    LastLoadException = null;
                    OnPropertyChanged("ReferencedFile");
                    if (Project != null)
                    {
                        PrepImmediateServices();
                    }
                }
                else
                {
                    LastLoadFailed = true;
                    LastLoadException = e ?? new InvalidOperationException("Cannot load - no root scope available");
                }
            }
            else
            {
                LastLoadFailed = true;
                // LastLoadException is set on every load: null after a success, otherwise the
                // failure that occurred.
                LastLoadException = e;
            }
            _loading = false;
            // _loading is cleared before any callbacks run, so a callback may start a new load.
            // The list is cleared afterwards, so each callback fires once.
            if (_loadCompleteDelegates != null)
            {
                foreach (LoadCompleteDelegate del in _loadCompleteDelegates)
                {
                    if (del.Dispatcher != null)
                    {
                        LoadCompleteDelegate localComplete = del;
                        // The loop variable is copied into a local so the lambda captures the
                        // current callback. Callbacks read _referencedFile when they run, not when
                        // they were queued.
                        localComplete.Dispatcher.BeginInvoke(() => localComplete.Action(_referencedFile, e));
                    }
                    else
                    {
                        del.Action(_referencedFile, e);
                    }
                }

                _loadCompleteDelegates = null;
            }
        }

        /// <summary>
        /// Saves memory <see cref="ReferencedFile"/> to <see cref="IReferencedFileProjectItem.StoragePath"/>, where the storagePath was previously
        /// returned by <see cref="IProjectItem.GetAvailableSaveLocation"/>.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to invoke on, null for any thread</param>
        /// <param name="saveComplete">Callback to be called when finished.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Allexceptionsarepassedtocaller")]
        public void WriteToStorage(Dispatcher dispatcher, SaveComplete saveComplete)
        {
            // Throws before anything is serialized. Errors raised after this point go to
            // saveComplete instead of being thrown.
            if (string.IsNullOrEmpty(StoragePath))
            {
                throw new InvalidOperationException("Storage Path must be set before saving.");
            }

            try
            {
                // Assumes the file is loaded. A missing file causes an exception here, which is
                // then reported through the catch below.
                var fileData = _referencedFile.Save();
                Stream writeStream = Project.StorageManager.BeginSave(this, StoragePath);
                if (writeStream != null)
                {
                    try
                    {
                        writeStream.Write(fileData, 0, fileData.Length);
                    }
                    catch
                    {
                        writeStream.Dispose();
                        throw;
                    }
                }
                Project.StorageManager.EndSave(writeStream, dispatcher, saveComplete, ((s, e) =>
                {
                    // The save marker and the new-file flag are only updated on success, so a
                    // failed save leaves the file dirty.
                    if(s && _referencedFile != null)
                    {
                        _referencedFile.TransactionManager.SetLastUserTransactionAsSaveMarker();
                        _referencedFile.TransactionManager.DefaultDirtyState = false;
                    }
                }));
            }
            catch (Exception exception)
            {
                if (saveComplete != null)
                {
                    if (dispatcher != null)
                        dispatcher.BeginInvoke(() => saveComplete(false, exception));
                    else
                        saveComplete(false, exception);
                }
            }
        }

        /// <summary>
        /// Removes the project item from the project.
        /// </summary>
        public override void RemoveFromProject()
        {
            if (Project != null)
            {
                // Removing a temporary file is a NonUser action, so it cannot be undone.
                var purpose = Persistent ? TransactionPurpose.User : TransactionPurpose.NonUser;
                // A transaction is only opened when none is already in progress. Otherwise the
                // removal joins the outer one, and CheckNullCommit accepts the null.
                using (var transaction = Project.TransactionManager.ShouldBeginTransaction() ==
                                         BeginTransactionState.ShouldBeginTransaction
                                             ? Project.TransactionManager.BeginTransaction("Remove Project Item", purpose)
                                             : null)
                {
                    base.RemoveFromProject();
                    transaction.CheckNullCommit();
                }
            }
        }

        /// <summary>
        /// Deletes the referenced file.
        /// </summary>
        public void DeleteReferencedFile()
        {
            if ((Persistent && !string.IsNullOrEmpty(StoragePath) && Project.StorageManager != null))
            {
                Project.StorageManager.DeleteProjectItem(this, null, null);
            }
        }

        /// <summary>
        /// Called when an element is deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            //Dispose of referenced file so that proceeding loading of another project type such this one won't type conflict
            if (_referencedFile != null)
            {
                // Same rule as above: a transaction is only opened when none is in progress.
                using (var deleteTransaction = _referencedFile.TransactionManager != null && _referencedFile.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction ? _referencedFile.TransactionManager.BeginTransaction("Refresh VILib", TransactionPurpose.NonUser) : null)
                {
                    _referencedFile.Delete();
                    if(deleteTransaction != null)
                    deleteTransaction.Commit();

                }
            }
        }

        /// <summary>
        /// Gets the <see cref="Definition"/> of the referenced file.
        /// </summary>
        public override Definition Definition
        {
            get
            {
                if (_referencedFile != null)
                {
                    // Null until the file is loaded or created.
                    return _referencedFile.MainDefinition;
                }

                return null;
            }
        }
        #endregion
        private class LoadCompleteDelegate
        {
            public LoadCompleteDelegate(Dispatcher dispatcher, Action<SourceFile, Exception> action)
            {
                Dispatcher = dispatcher;
                Action = action;
            }

            public Dispatcher Dispatcher
            {
                get;
                set;
            }

            public Action<SourceFile, Exception> Action
            {
                get;
                set;
            }
        }
    }
}
