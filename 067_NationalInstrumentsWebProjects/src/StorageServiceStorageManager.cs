using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.Web.StorageServices;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Abstract Storage Manager class for Storage Manager's that are backed by 
    /// the Projects Storage Services
    /// </summary>
    public abstract class StorageServiceStorageManager : StorageManager
    {
        /// <summary>
        /// Used as the item to read when the selected project reports no root item, so opening a
        /// project always names some item.
        /// </summary>
        private const string DefaultProjectFilename = "Project.lvprojx";

        /// Helper class that stores info from state for different UserState callbacks
        /// during PromptForStorageName
        protected class PromptForStorageNameState
        {
            /// <summary>
            /// Gets or sets the project state.
            /// </summary>
            /// <value>The project state.</value>
            public IProjectProvider ProjectProvider { get; set; }

            /// <summary>
            /// Gets or sets the name of the item.
            /// </summary>
            /// <value>The name of the item.</value>
            public string ItemId { get; set; }

            /// <summary>
            /// Gets or sets the dispatcher.
            /// </summary>
            /// <value>The dispatcher.</value>
            public Dispatcher Dispatcher { get; private set; }

            /// <summary>
            /// Gets or sets the on complete.
            /// </summary>
            /// <value>The on complete.</value>
            public PromptForStorageNameComplete OnComplete { get; private set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="PromptForStorageNameState"/> class.
            /// </summary>
            /// <param name="itemId">The item id.</param>
            /// <param name="dispatcher">The dispatcher.</param>
            /// <param name="onComplete">The on complete.</param>
            public PromptForStorageNameState(string itemId, Dispatcher dispatcher, PromptForStorageNameComplete onComplete)
            {
                ItemId = itemId;
                Dispatcher = dispatcher;
                OnComplete = onComplete;
            }
        }

        /// <summary>
        /// Max length of the entire relative path
        /// </summary>
        protected abstract int MaxPathLength { get; }

        /// <summary>
        /// Creates the project services client.
        /// </summary>
        /// <returns></returns>
        public abstract ProjectServicesClient CreateProjectServicesClient();

        /// <summary>
        /// The client is shared between initialization and the open dialog, and replaced only in
        /// InitializeStorage.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        internal ProjectServicesClient Client;

        /// <summary>
        /// Gets or sets the project state.
        /// </summary>
        /// <value>The project state.</value>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "IProjectProvider", Justification = "TODO")]
        public IProjectProvider ProjectProvider
        {
            get { return _projectProvider; }
            set
            {
                // The provider can be set only once. A second assignment throws, even with the
                // same instance or null, so a manager stays bound to one project. Creating or
                // opening a second project through the same instance fails here.
                if (_projectProvider == null)
                {
                    _projectProvider = value;
                }
                else
                {
                    // This is reached both from creating a project and from the open dialog, so
                    // those paths cannot both succeed on one manager.
                    throw new InvalidOperationException("Cannot change IProjectProvider after initializing it");
                }
            }
        }
        IProjectProvider _projectProvider;

        /// <summary>
        /// Gets or sets the error helper to use for friendlifying error messages
        /// </summary>
        [Import]
        public WebProjectErrorHelper WebProjectErrorHelper { get; set; }

        /// <summary>
        /// Gets a value indicating whether [supports file browsing].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [supports file browsing]; otherwise, <c>false</c>.
        /// </value>
        public override bool SupportsFileBrowsing { get { return false; } }

        /// <summary>
        /// Creates a relative URI from the given URI
        /// </summary>
        /// <param name="fullStoragePath">Full storage path</param>
        /// <returns>Relative URI</returns>
        public override string CreateRelativeStoragePath(string fullStoragePath)
        {
            // Storage paths are already absolute item names, so no relative form exists.
            return fullStoragePath;
        }

        /// <summary>
        /// Resolves the location.
        /// </summary>
        /// <param name="fullStoragePath">The full storage path.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <returns></returns>
        public override string ResolveLocation(string fullStoragePath, string relativePath)
        {
            // The relative path is ignored, because items are not resolved against a folder.
            return fullStoragePath;
        }

        /// <summary>
        /// Returns the given storage path unchanged, since storage service paths
        /// are already complete
        /// </summary>
        /// <param name="storagePath">The storage path to resolve.</param>
        /// <returns>Resolved URI</returns>
        public override string MakeFullStoragePath(string storagePath)
        {
            return storagePath;
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Validates the location.
        /// </summary>
        /// <param name="storagePath">The storage path.</param>
        /// <returns></returns>
        public override StoragePathValidationResult ValidateStoragePath(string storagePath)
        {
            // A path is rejected when it is empty, fails the client's item-identifier check, or
            // contains "/". Storage paths are flat item names, so nested folders are refused. The
            // character check runs before the length check, so a long path with bad characters
            // reports InvalidPath.
            if (string.IsNullOrEmpty(storagePath) || !ProjectServicesClient.IsValidItemIdentifier(storagePath, true) || storagePath.Contains("/"))
            {
                return StoragePathValidationResult.InvalidPath;
            }

            // MaxPathLength is compared against the whole string, so a path exactly MaxPathLength
            // characters long is still valid.
            if (storagePath.Length > MaxPathLength)
            {
                return StoragePathValidationResult.PathTooLong;
            }

            return StoragePathValidationResult.NoError;
        }

        /// <summary>
        /// Initializes the storage by creating a new project with the storage
        /// service for the current project's storage path.
        /// </summary>
        /// <param name="dispatcher">command dispatcher to use to initialize storage
        /// with.</param>
        /// <param name="initializeComplete">The initialize complete.</param>
        public override void InitializeStorage(Dispatcher dispatcher, Action<Exception> initializeComplete)
        {
            Client = this.CreateProjectServicesClient();
            // When no client can be created, initializeComplete is never called.
            if (Client != null)
            {
                // This reads Project.StoragePath without a null check, so the project must already
                // have a storage path when storage is initialized.
                string storagePath = Project.StoragePath;
                // The project name is the storage path up to its last period. For example,
                // "Demo.lvprojx" gives "Demo", "a.b.lvprojx" gives "a.b", and a path with no
                // period is used whole.
                int periodIndex = storagePath.LastIndexOf('.');
                if (periodIndex > -1)
                {
                    storagePath = storagePath.Substring(0, periodIndex);
                }
                // The stripped name becomes the project name, and the full storage path is passed
                // with it to the metadata.
                ProjectMetadata metadata = new ProjectMetadata(storagePath, Project.StoragePath);
                // The callback captures the client, metadata, dispatcher and completion action, so
                // a later CreateProjectServicesClient call that replaces Client does not affect
                // this callback.
                Client.CreateProjectAsync(metadata, null, (e) => this.OnProjectStateComplete(e, Client, metadata, dispatcher, initializeComplete));
            }
        }

        /// <summary>
        /// Shows the a friendlified error message for a web service failure
        /// </summary>
        /// <param name="title">Title of the service message</param>
        /// <param name="error">Root cause of the failure</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        protected void ShowServiceError(string title, WebProjectError error)
        {
            // The message has the title, then the friendly error, then the suggestions, each
            // separated by a blank line.
            NIMessageBox.Show(
                title + ":\n\n" +
                error.Error + "\n\n" +
                error.Suggestions + "\n\n" +
                "",
            title,
            MessageBoxButton.OK);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "metadata", Justification = "TODO")]
        private void OnProjectStateComplete(CreateProjectCompletedEventArgs e, ProjectServicesClient client, ProjectMetadata metadata, Dispatcher dispatcher, Action<Exception> setComplete)
        {
            if (e.Error == null)
            {
                // The provider is set only on success. On failure it stays null, so every later
                // read, save or delete reports that the provider is not initialized.
                ProjectProvider = client.CreateProjectProvider(e.ProjectId);
            }
            else
            {
                // The error dialog is shown before the completion callback, so callers learn of
                // the failure after the user has seen it.
                this.ShowServiceError("Create Project failed", this.WebProjectErrorHelper.GetErrorMessage(e.Error));
            }

            // Completion runs through the dispatcher when one is given, so the caller resumes on
            // that dispatcher's thread. Without one it runs directly on the service callback's
            // thread.
            if (dispatcher != null)
            {
                dispatcher.BeginInvoke(() => setComplete(e.Error));
            }
            else
            {
                setComplete(e.Error);
            }
        }

        /// <summary>
        /// This is non-null only while a dialog this manager opened is showing.
        /// </summary>
        internal BaseWindow ActiveModalDialog { get; private set; }

        private void ShowOpenProject(Dispatcher dispatcher, PromptForStorageNameComplete promptComplete)
        {
            var storageState = new PromptForStorageNameState(null, dispatcher, promptComplete);

            // An existing client is reused, and one is created only when none exists yet.
            if (Client == null)
            {
                Client = this.CreateProjectServicesClient();
            }

            OpenWebProjectDialog dlg = Host.CreateInstance<OpenWebProjectDialog>();
            dlg.Initialize(StorageType);
            // The dialog is kept while it is open and cleared when it closes, so other code can
            // find the modal dialog currently shown.
            ActiveModalDialog = dlg;

            dlg.ShowModal(
                Host.GetExportedValue<IUserInterface>().ActiveRootVisual,
                OnOpenProjectComplete,
                storageState);
        }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        protected virtual string GetProjectFilename(ProjectMetadata project)
        {
            return project.RootItem;
        }

        private void OnOpenProjectComplete(BaseWindow window, object state)
        {
            // Both casts must succeed. Otherwise the close is ignored, ActiveModalDialog stays set
            // and the prompt callback is never called.
            var storageState = state as PromptForStorageNameState;
            var dlg = window as OpenWebProjectDialog;
            if (storageState != null && dlg != null)
            {
                ActiveModalDialog = null;
                // When the user cancels, or no project or client is available, OnComplete is never
                // called.
                if (dlg.DialogOK)
                {
                    ProjectMetadata selectedProject = dlg.SelectedProject;
                    if (selectedProject != null && dlg.Client != null)
                    {
                        // The provider comes from the dialog's client, which may be a different
                        // instance from this manager's Client field.
                        var projectProvider = dlg.Client.CreateProjectProvider(selectedProject.Id);
                        ProjectProvider = projectProvider;
                        // The root item from the project's metadata is the item that gets read.
                        // Subclasses may override GetProjectFilename to choose another.
                        storageState.ItemId = GetProjectFilename(selectedProject);

                        if (string.IsNullOrEmpty(storageState.ItemId))
                        {
                            storageState.ItemId = DefaultProjectFilename;
                        }

                        // The provider is set on the manager before the read, because
                        // InternalOpenReadStream reads through the manager's provider.
                        storageState.ProjectProvider = projectProvider;
                        this.InternalOpenReadStream(storageState.ItemId, (stream, error) =>
                        {
                            // On a read error the user sees a message, and the completion still
                            // runs. It receives an entry whose stream is null, together with the
                            // error.
                            if (error != null)
                            {
                                NIMessageBox.Show("Could not load project file.", "Error loading project", MessageBoxButton.OK);
                            }
                            var fileInfo = new List<FileStreamInfo> { new FileStreamInfo(storageState.ItemId, storageState.ItemId, stream) };
                            if (storageState.Dispatcher != null)
                            {
                                storageState.Dispatcher.BeginInvoke(() =>
                                                                    storageState.OnComplete(fileInfo, error));
                            }
                            else
                            {
                                storageState.OnComplete(fileInfo, error);
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Prompts for storage name.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="promptComplete">The prompt complete delegate.</param>
        public override void PromptForStorageName(PromptForStorageNameOptions options, Dispatcher dispatcher,
                                                  PromptForStorageNameComplete promptComplete)
        {
            // With no target element, only a project can be chosen, by opening an existing one.
            // Browsing for loose files is not supported.
            if (options.ForWho == null)
            {
                if (options.ForProject)
                {
                    ShowOpenProject(dispatcher, promptComplete);
                }
                else
                {
                    throw new NotImplementedException("Cannot browse for files with Storage Service backed project");
                }
            }
            else
            {
                // A stream can only be opened against an existing project. A prompt that asks only
                // for a name needs no provider.
                if (ProjectProvider == null && options.OpenStream)
                {
                    throw new InvalidOperationException("Project State must be initialized before saving");
                }

                if (options.ForWho is SourceFileReference)
                {
                    this.ShowSaveDocument((SourceFileReference)options.ForWho, options.Pattern, options.OpenStream, dispatcher, promptComplete);
                }
                else if (options.ForWho is Project)
                {
                    // Saving a project asks only for a name. The entry passed back carries a null
                    // stream, and cancelling reports (null, null). This callback runs directly,
                    // not through the dispatcher.
                    var dlg = new SaveDataDialog(string.Empty, options.Pattern, this, Project);
                    ActiveModalDialog = dlg;
                    dlg.ShowModal(
                                  Host.GetExportedValue<IUserInterface>().ActiveRootVisual, 
                                  (window, userState) =>
                                  {
                                      ActiveModalDialog = null;
                                      if (dlg.DialogOK)
                                      {
                                          var fileStreamInfo = new FileStreamInfo(dlg.FullFilename, dlg.FullFilename, null);
                                          promptComplete(new[] { fileStreamInfo }, null);
                                      }
                                      else
                                      {
                                          promptComplete(null, null);
                                      }
                                  },
                                  null
                        );
                }
            }
        }

        private void ShowSaveDocument(SourceFileReference item, string pattern, bool openStream, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete)
        {
            // The current element name is the suggested name in the save dialog.
            var dlg = new SaveDataDialog(item.Name.ToString(), pattern, this, Project);
            // The dialog's completion delegate carries all the arguments, so OnPromptClose only
            // needs to pass back the OK state and the chosen name.
            dlg.PromptComplete = (ok, s) => PromptComplete(ok, item, s, openStream, dispatcher, promptComplete);
            var docManager = Host.GetExportedValue<IDocumentManager>();
            Document doc = docManager.BindDocument(item);

            // When the element has no bound document, no dialog is shown.
            if (doc != null)
            {
                DependencyObject root = null;
                // The dialog is anchored to the first editor of the document that has an edit
                // site, and falls back to the application's root visual.
                foreach (DocumentEditControl ctrl in doc.Editors)
                {
                    if (DocumentEditSite.GetEditSite(ctrl) != null)
                    {
                        root = ctrl;
                        break;
                    }
                }

                ActiveModalDialog = dlg;
                dlg.ShowModal(
                    root ?? Host.GetExportedValue<IUserInterface>().ActiveRootVisual,
                    OnPromptClose,
                    item);
            }
        }

        private void PromptComplete(bool isOK, Element forWho, string storageName, bool openStream, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete)
        {
            // Cancelling reports (null, null), which callers read as "no name chosen".
            if (!isOK)
            {
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(() => promptComplete(null, null));
                }
                else
                {
                    promptComplete(null, null);
                }
                return;
            }

            Stream stream = null;
            // When openStream is set and an element is given, a save stream is opened under the
            // chosen name. Without an element, the named item is read instead.
            if (openStream)
            {
                if (forWho != null)
                {
                    // BeginSave may return null when there is no provider or isolated storage
                    // fails. That null is passed on in the entry rather than reported as an error.
                    stream = this.BeginSave(forWho, storageName);
                    // With no callback, the save stream is still opened, but nothing receives it.
                    if (promptComplete != null)
                    {
                        var fileInfo = new List<FileStreamInfo> { new FileStreamInfo(storageName, storageName, stream) };
                        if (dispatcher != null)
                        {
                            dispatcher.BeginInvoke(() => promptComplete(fileInfo, null));    
                        }
                        else
                        {
                            promptComplete(fileInfo, null);    
                        }
                        return;
                    }
                }
                else
                {
                    // The read path passes the dispatcher to OpenReadStream, so the lambda does
                    // not marshal again. Any read error goes to promptComplete together with a
                    // null stream.
                    this.OpenReadStream(storageName, dispatcher, (s, e) =>
                    {
                        var fileInfo = new List<FileStreamInfo> { new FileStreamInfo(storageName, storageName, s) };
                        promptComplete(fileInfo, e);
                    });
                }
            } 
            else if (promptComplete != null)
            {
                // A request for a name only returns the name with a null stream.
                var fileInfo = new List<FileStreamInfo> { new FileStreamInfo(storageName, storageName, stream) };
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(() => promptComplete(fileInfo, null));    
                }
                else
                {
                    promptComplete(fileInfo, null);    
                }
            }
        }

        private void OnPromptClose(BaseWindow who, object userState)
        {
            var dlg = who as SaveDataDialog;
            // The user state is the SourceFileReference passed to ShowModal, so the cast to Envoy
            // succeeds for it.
            var item = userState as Envoy;
            if (dlg != null && item != null)
            {
                ActiveModalDialog = null;
                // This invokes the delegate set in ShowSaveDocument, which routes the result to
                // PromptComplete.
                dlg.PromptComplete(dlg.DialogOK, dlg.FullFilename);
            }
        }

        /// <summary>
        /// Begins open read stream
        /// </summary>
        /// <param name="name">Name of item to be loaded</param>
        /// <param name="openComplete">Callback when stream is created or error occurs</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ProjectProvider", Justification = "TODO")]
        protected override void InternalOpenReadStream(string name, OpenStreamComplete openComplete)
        {
            if (ProjectProvider != null)
            {
                ProjectProvider.ReadItemAsync(name, null,
                    (args) =>
                    {
                        // The stream is handed over only on success. On failure the callback gets
                        // null and the error.
                        Stream stream = null;
                        if (args.Error == null)
                        {
                            stream = args.Stream;
                        }
                        if (openComplete != null)
                        {
                            openComplete(stream, args.Error);
                        }
                    });
            }
            else if (openComplete != null)
            {
                // Without a provider, the failure is reported synchronously on the caller's
                // thread, not through the service.
                openComplete(null, new InvalidOperationException("ProjectProvider not initialized"));
            }
        }

        /// <summary>
        /// Begins save.
        /// </summary>
        /// <param name="forWho">For who.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public override Stream BeginSave(Element forWho, string name)
        {
            if (ProjectProvider != null)
            {
                IProjectItemSaveable saveable = null;
                // An isolated storage failure while starting the save produces a null stream
                // instead of an exception. Other exceptions propagate.
                try
                {
                    saveable = ProjectProvider.BeginSaveItem(name);
                }
                catch (IsolatedStorageException)
                {
                    return null;
                }
                // The wrapper keeps the saveable so that EndSave can commit it. Only streams from
                // this method are accepted by EndSave.
                var stream = new WebItemSaveStream(saveable, this);
                return stream;
            }
            return null;
        }

        /// <summary>
        /// Ends save
        /// </summary>
        /// <param name="saveStream">Stream previously created with BeginSave</param>
        /// <param name="dispatcher">Callback dispatcher</param>
        /// <param name="saveComplete">Callback when stream has been saved</param>
        /// <param name="commitComplete">Callback when stream has been saved and committed</param>
        public override void EndSave(Stream saveStream, Dispatcher dispatcher, SaveComplete saveComplete, SaveComplete commitComplete)
        {
            // Save and commit completions both receive the same result, because one service save
            // performs both. Each goes through the dispatcher when one is given.
            SaveComplete cbacks = (success, error) =>
            {
                if (saveComplete != null)
                {
                    if (dispatcher != null)
                    {
                        dispatcher.BeginInvoke(saveComplete, success, error);
                    }
                    else
                    {
                        saveComplete(success, error);
                    }
                }
                if (commitComplete != null)
                {
                    if (dispatcher != null)
                    {
                        dispatcher.BeginInvoke(commitComplete, success, error);
                    }
                    else
                    {
                        commitComplete(success, error);
                    }
                }
            };
            var hasCompleted = false;
            if (ProjectProvider != null)
            {
                var itemStream = saveStream as WebItemSaveStream;
                if (itemStream != null)
                {
                    // SaveAsync gets no dispatcher, so marshalling happens only once, inside the
                    // callbacks.
                    itemStream.SaveAsync(null, cbacks);
                    hasCompleted = true;
                }
            }
            // A missing provider, or a stream that did not come from BeginSave, reports failure
            // with a null error. Callers must treat false as failure even when the error is null.
            if (!hasCompleted)
            {
                cbacks(false, null);
            }
        }

        /// <summary>
        /// Deletes the project item
        /// </summary>
        /// <param name="projectItem">Project item to be deleted.</param>
        /// <param name="dispatcher">The dispatcher to callback to.</param>
        /// <param name="deleteComplete">Callback for when project item is deleted successfully or not</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ProjectProvider", Justification = "TODO")]
        public override void DeleteProjectItem(Envoy projectItem, Dispatcher dispatcher, SaveComplete deleteComplete)
        {
            if (ProjectProvider != null)
            {
                var envoy = projectItem as IReferencedFileProjectItem;
                // Items without a stored path, or that are not referenced files, have nothing in
                // storage to delete, so they count as deleted.
                if (envoy != null && !string.IsNullOrEmpty(envoy.StoragePath))
                {
                    ProjectProvider.DeleteItemAsync(envoy.StoragePath, null,
                    (args) =>
                        {
                            if (deleteComplete != null)
                            {
                                // Success means that no error was returned.
                                var success = args.Error == null;
                                if (dispatcher != null)
                                {
                                    dispatcher.BeginInvoke(deleteComplete, success, args.Error);
                                }
                                else
                                {
                                    deleteComplete(success, args.Error);
                                }
                            }
                        });
                }
                else if (deleteComplete != null)
                {
                    // This success is reported synchronously, without the dispatcher.
                    deleteComplete(true, null);
                }
            }
            else if (deleteComplete != null)
            {
                // Without a provider, the failure is reported synchronously, without the
                // dispatcher.
                deleteComplete(false, new InvalidOperationException("ProjectProvider not initialized"));
            }
        }

        /// <summary>
        /// Helper function used to handle (process and display) an IO Exception.
        /// </summary>
        /// <param name="caption">text to append to the error message that describes what error occurred. This should be localized and try to help the end user understand what the error actually means</param>
        /// <param name="error">Exception to be handled, could be null if no error</param>
        public override void HandleError(string caption, Exception error)
        {
            // The exception's Message, when an exception is given, is appended to the message box
            // text.
            var message = this.WebProjectErrorHelper.GetErrorMessage(error);
            NIMessageBox.Show(
                caption + ":\n\n" +
                message.Error + "\n\n" +
                message.Suggestions + "\n\n" +
                (error != null ? error.Message : string.Empty),
            caption,
            MessageBoxButton.OK);
        }

        /// <summary>
        /// Wrapped stream that allows for saving. Client will know when stream is saved
        /// </summary>
        internal class WebItemSaveStream : Stream
        {
            private Stream _wrappedStream;
            private IProjectItemSaveable _itemSaveable;
            private StorageServiceStorageManager _storageManager;

            /// <summary>
            /// Gets the item saveable.
            /// </summary>
            /// <value>The item saveable.</value>
            public IProjectItemSaveable ItemSaveable
            {
                get { return _itemSaveable; }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="WebItemSaveStream"/> class.
            /// </summary>
            /// <param name="itemSaveable">The item saveable.</param>
            /// <param name="storageManager">The storage manager.</param>
            public WebItemSaveStream(IProjectItemSaveable itemSaveable, StorageServiceStorageManager storageManager)
            {
                _storageManager = storageManager;
                _itemSaveable = itemSaveable;
                // The stream is taken from the saveable once. Writes go to it until SaveAsync
                // releases it.
                _wrappedStream = itemSaveable.Stream;
            }

            /// <summary>
            /// Saves the async.
            /// </summary>
            /// <param name="dispatcher">The dispatcher.</param>
            /// <param name="saveComplete">The save complete.</param>
            public void SaveAsync(Dispatcher dispatcher, SaveComplete saveComplete)
            {
                // Each wrapper saves only once. After the first save completes, both fields are
                // null and a second call throws.
                if (_wrappedStream == null || _itemSaveable == null)
                {
                    throw new InvalidOperationException("Already saved");
                }

                // The stream is closed and released before the callback runs, so the callback sees
                // storage that is no longer held open. After this, any use of the wrapper's stream
                // members throws.
                var projectState = _storageManager.ProjectProvider;
                _itemSaveable.SaveAsync(
                    (args) =>
                        {
                            _wrappedStream.Close();
                            _wrappedStream.Dispose();
                            _wrappedStream = null;

                            _itemSaveable.Dispose();
                            _itemSaveable = null;

                            if (saveComplete != null)
                            {
                                // A cancelled save counts as failure even when no error is given.
                                var success = !args.Cancelled && args.Error == null;
                                if (dispatcher != null)
                                {
                                    dispatcher.BeginInvoke(saveComplete, success, args.Error);
                                }
                                else
                                {
                                    saveComplete(success, args.Error);
                                }
    
                            }
                        });
            }

            #region Stream Implementation

            /// <summary>
            /// Begins the read.
            /// </summary>
            /// <param name="buffer">The buffer.</param>
            /// <param name="offset">The offset.</param>
            /// <param name="count">The count.</param>
            /// <param name="callback">The callback.</param>
            /// <param name="state">The state.</param>
            /// <returns></returns>
            public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                return _wrappedStream.BeginRead(buffer, offset, count, callback, state);
            }

            /// <summary>
            /// Begins the write.
            /// </summary>
            /// <param name="buffer">The buffer.</param>
            /// <param name="offset">The offset.</param>
            /// <param name="count">The count.</param>
            /// <param name="callback">The callback.</param>
            /// <param name="state">The state.</param>
            /// <returns></returns>
            public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                return _wrappedStream.BeginWrite(buffer, offset, count, callback, state);
            }

            /// <summary>
            /// Disposes the memory stream.
            /// </summary>
            public void Dispose()
            {
                // This drops the wrapped stream without closing it and disposes the saveable, if
                // it is still held.
                _wrappedStream = null;
                if (_itemSaveable != null)
                {
                    _itemSaveable.Dispose();
                }
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Ends the read.
            /// </summary>
            /// <param name="asyncResult">The async result.</param>
            /// <returns></returns>
            public override int EndRead(IAsyncResult asyncResult)
            {
                return _wrappedStream.EndRead(asyncResult);
            }

            /// <summary>
            /// Gets the can timeout.
            /// </summary>
            /// <value>The can timeout.</value>
            public override bool CanTimeout
            {
                get { return _wrappedStream.CanTimeout; }
            }

            /// <summary>
            /// Closes the memory stream.
            /// </summary>
            public override void Close()
            {
                // The stream is null after a save or Dispose, and then Close does nothing.
                if (_wrappedStream != null)
                {
                    _wrappedStream.Close();
                }
            }

            /// <summary>
            /// Ends the write.
            /// </summary>
            /// <param name="asyncResult">The async result.</param>
            public override void EndWrite(IAsyncResult asyncResult)
            {
                _wrappedStream.EndWrite(asyncResult);
            }

            /// <summary>
            /// Reads the byte.
            /// </summary>
            /// <returns></returns>
            public override int ReadByte()
            {
                return _wrappedStream.ReadByte();
            }

            /// <summary>
            /// When overridden in a derived class, gets or sets the number of milliseconds before a time-out occurs when a read operation does not finish.
            /// </summary>
            /// <returns>A value, in miliseconds, that determines how long the stream will attempt to read before timing out.</returns>
            public override int ReadTimeout
            {
                get
                {
                    return _wrappedStream.ReadTimeout;
                }
                set
                {
                    _wrappedStream.ReadTimeout = value;
                }
            }

            /// <summary>
            /// Writes the byte.
            /// </summary>
            /// <param name="value">The value.</param>
            public override void WriteByte(byte value)
            {
                _wrappedStream.WriteByte(value);
            }

            /// <summary>
            /// When overridden in a derived class, gets or sets the number of milliseconds before a time-out occurs when a write operation does not finish.
            /// </summary>
            /// <returns>A value, in miliseconds, that determines how long the stream will attempt to write before timing out.</returns>
            public override int WriteTimeout
            {
                get
                {
                    return _wrappedStream.WriteTimeout;
                }
                set
                {
                    _wrappedStream.WriteTimeout = value;
                }
            }

            /// <summary>
            /// Gets the can read.
            /// </summary>
            /// <value>The can read.</value>
            public override bool CanRead
            {
                get { return _wrappedStream.CanRead; }
            }

            /// <summary>
            /// Gets the can seek.
            /// </summary>
            /// <value>The can seek.</value>
            public override bool CanSeek
            {
                get { return _wrappedStream.CanSeek; }
            }

            /// <summary>
            /// Gets the can write.
            /// </summary>
            /// <value>The can write.</value>
            public override bool CanWrite
            {
                get { return _wrappedStream.CanWrite; }
            }

            /// <summary>
            /// Flushes the memory stream.
            /// </summary>
            public override void Flush()
            {
                _wrappedStream.Flush();
            }

            /// <summary>
            /// Gets the length.
            /// </summary>
            /// <value>The length.</value>
            public override long Length
            {
                get { return _wrappedStream.Length; }
            }

            /// <summary>
            /// Gets or sets the position.
            /// </summary>
            /// <value>The position.</value>
            public override long Position
            {
                get
                {
                    return _wrappedStream.Position;
                }
                set
                {
                    _wrappedStream.Position = value;
                }
            }

            /// <summary>
            /// Reads from the stream to the byte array
            /// </summary>
            /// <param name="buffer">Byte array to be read to</param>
            /// <param name="offset">Offset from the current position to start from</param>
            /// <param name="count">The max number of bytes to read</param>
            /// <returns>The number of bytes read</returns>
            public override int Read(byte[] buffer, int offset, int count)
            {
                return _wrappedStream.Read(buffer, offset, count);
            }

            /// <summary>
            /// Seeks the specified offset.
            /// </summary>
            /// <param name="offset">The offset.</param>
            /// <param name="origin">The origin.</param>
            /// <returns></returns>
            public override long Seek(long offset, SeekOrigin origin)
            {
                return _wrappedStream.Seek(offset, origin);
            }

            /// <summary>
            /// Sets the length.
            /// </summary>
            /// <param name="value">The value.</param>
            public override void SetLength(long value)
            {
                _wrappedStream.SetLength(value);
            }

            /// <summary>
            /// Writes the specified buffer.
            /// </summary>
            /// <param name="buffer">The buffer.</param>
            /// <param name="offset">The offset.</param>
            /// <param name="count">The count.</param>
            public override void Write(byte[] buffer, int offset, int count)
            {
                _wrappedStream.Write(buffer, offset, count);
            }
            #endregion
        }
    }
}
