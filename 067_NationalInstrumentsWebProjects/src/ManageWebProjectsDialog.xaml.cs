/*
 * Hosts a window that lists projects through a composed project viewer and lets the user rename,
 * export or delete the selected one, tracking asynchronous service calls in progress. After MEF
 * fills the imports, OnImportsSatisfied composes the viewer and initializes it. The viewer then
 * supplies the selected project, the service client and the chosen storage type, whose name is
 * appended to the window title. Rename and delete proceed only when no entry in OpenedProjects
 * equals the selected project's provider; they open a modal dialog whose completion callback
 * receives a ProjectState and starts the asynchronous provider calls. Each asynchronous call is
 * bracketed by NotifyAsyncOperationBegin and NotifyAsyncOperationEnd, and failures go through
 * ShowError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Composition;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Provides a dialog for manipulating WebProjects.
    /// </summary>
    public partial class ManageWebProjectsDialog : BaseWindow, INotifyPropertyChanged, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Count of asynchronous calls started and not yet finished. It is changed only through the
        /// PendingOperations setter, so both derived boolean properties are always re-announced.
        /// </summary>
        private int _pendingOperations;
        /// <summary>
        /// Title as loaded from XAML, kept so each storage type change rebuilds the title from this
        /// base instead of appending another suffix to the previous one.
        /// </summary>
        private string _baseTitle;

        #region Imports

        /// <summary>
        /// Gets or sets the WebProjectErrorHelper that provides translation from ErrorCodes to informative messages.
        /// </summary>
        [Import]
        public WebProjectErrorHelper ErrorHelper { get; set; }

        /// <summary>
        /// Gets or sets the state of the online service log in.
        /// </summary>
        [Import(AllowDefault = true)]
        public ServiceState SessionState { get; set; }

        /// <summary>
        /// Gets or sets the application feature set.
        /// </summary>
        [Import(AllowDefault = true)]
        public IApplicationFeatureSet AppPersonality { get; set; }

        /// <summary>
        /// Gets or sets the Storage Types.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany]
        public IEnumerable<Lazy<IStorageType, IStorageTypeInfo>> StorageTypes { get; set; }

        /// <summary>
        /// Gets or sets the Host object.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #endregion Imports

        #region Properties

        /// <summary>
        /// Gets the designated active IProjectProviders.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<IProjectProvider> OpenedProjects { get; private set; }

        /// <summary>
        /// Gets the currently selected project metadata.
        /// </summary>
        public ProjectMetadata SelectedProject
        {
            // Comes straight from the viewer and can be null when nothing is selected, which is
            // why every click handler checks it before use.
            get { return _projectViewer.SelectedProject; }
        }

        /// <summary>
        /// Gets the client used to communicate with the WebProject server.
        /// </summary>
        public ProjectServicesClient Client
        {
            // The viewer's client is used to create a provider from a project id, so the dialog
            // and viewer always talk to the same service.
            get { return _projectViewer.Client; }
        }

        // Represents the number of operations in progress
        private int PendingOperations
        {
            get { return _pendingOperations; }
            set
            {
                // Stores the new count and then notifies both derived properties, because neither
                // has its own backing field.
                _pendingOperations = value;
                NotifyPropertyChanged("HasPendingOperations");
                NotifyPropertyChanged("HasNoPendingOperations");
            }
        }

        /// <summary>
        /// Gets whether there are async operations in progress.
        /// </summary>
        public bool HasPendingOperations
        {
            // For example, with two calls outstanding this is true; it becomes false only after
            // both have ended and the count is back to 0.
            get { return PendingOperations > 0; }
        }

        /// <summary>
        /// Gets whether there are no async operations in progress.
        /// </summary>
        public bool HasNoPendingOperations
        {
            // The exact complement of HasPendingOperations, exposed separately so a binding can
            // use it without a value converter.
            get { return PendingOperations == 0; }
        }

        #endregion Properties

        #region Construction/Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ManageWebProjectsDialog" /> class.
        /// </summary>
        public ManageWebProjectsDialog()
        {
            // Must run first, because _projectViewer, _progressBar, the resources and the XAML
            // title all exist only after the markup is loaded.
            InitializeComponent();

            // Read after InitializeComponent, so it holds the title set in markup.
            _baseTitle = Title;

            // Watches the viewer so the title can follow the selected storage type.
            _projectViewer.PropertyChanged += _projectViewer_PropertyChanged;

            // Starts empty; rename and delete compare the selected project's provider against
            // these entries.
            OpenedProjects = new List<IProjectProvider>();
            ((BindingHelper)this.FindResource("projectContext")).Value = _projectViewer;
            ((BindingHelper)this.FindResource("self")).Value = this;

            // Hooks closing so the progress bar stops animating when the window starts to close.
            Closing += OnClosing;
        }

        void OnClosing(object sender, CancelEventArgs e)
        {
            // Turns off the indeterminate animation regardless of whether operations are still
            // pending.
            _progressBar.IsIndeterminate = false;
        }

        private void _projectViewer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a storage type change affects the title; other viewer property changes are
            // ignored.
            if (e.PropertyName == "SelectedStorageType")
            {
                var storageType = _projectViewer.SelectedStorageType;
                // The title is left unchanged when there is no selected type or it has no
                // metadata.
                if (storageType != null && storageType.Metadata != null)
                {
                    // For example, a base title "T" and a storage type named "N" give "T - N".
                    Title = _baseTitle + @" - " + storageType.Metadata.Name;
                }
            }
        }

        /// <summary>
        /// This is called by MEF when the imports are satisfied. It must be public due to the nature of composition.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Have to wait till we have the ProjectServiceClient imported before we can populate data
            AttributedModelServices.SatisfyImportsOnce(Host.CompositionContainer, _projectViewer);
            // Runs only after the viewer's own imports are satisfied on the line above, so it can
            // use them while initializing.
            _projectViewer.Initialize(null);
        }

        #endregion Construction/Destruction

        #region PropertyChanged

        /// <summary>
        /// Event raised when a property is changed after initialization.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise a PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Event Handling

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            // Closing this way also raises Closing, so OnClosing still stops the progress bar.
            Close();
        }

        #region ActiveWindow tracking

        // We capture this so we can restore the original disabled state after modal windows close.
        internal BaseWindow ActiveModalDialog { get; private set; }

        #endregion ActiveWindow tracking

        #region Rename Project

        /// <summary>
        /// Opens the rename dialog for the selected project, reading the stored zip first so the
        /// dialog can work on it when one exists.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void Rename_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedProject != null)
            {
                var metadata = SelectedProject;
                // A fresh provider for the selected id; equality with the opened providers decides
                // whether the rename may go ahead.
                var projectProvider = Client.CreateProjectProvider(metadata.Id);

                // The flag starts true and is cleared when any opened provider equals the new one,
                // and rename continues only while it stays true.
                var projectAlreadyOpen = true;
                foreach (var p in OpenedProjects)
                {
                    if (p.Equals(projectProvider))
                    {
                        projectAlreadyOpen = false;
                    }
                }

                if (projectAlreadyOpen)
                {
                    // Bundles the provider and metadata so they travel through ShowModal's state
                    // argument to OnRenameProjectComplete.
                    var renState = new ProjectState(projectProvider, metadata);

                    // Counted before the read starts; the callback ends the count as its first
                    // step, so the error branch that returns early still leaves the counter
                    // balanced.
                    NotifyAsyncOperationBegin();

                    // First try to read the saved project zip to fill up the dialog
                    renState.ProjectProvider.ReadItemAsync(
                        RalneLorStorageManager.ZipName,
                        (ReadItemCompletedEventArgs readZipArgs) =>
                        {
                            NotifyAsyncOperationEnd();
                            RenameProjectDialog dialog = null;

                            // The manager comes from the storage type currently selected in the
                            // viewer; if it is not a StorageServiceStorageManager the cast yields
                            // null and no provider is assigned.
                            var manager = _projectViewer.SelectedStorageType.StorageType.CreateStorageManager() as StorageServiceStorageManager;
                            if (manager != null)
                            {
                                manager.ProjectProvider = projectProvider;
                            }

                            // A successful read means the project is stored as a zip, so the
                            // dialog gets a ZipStorageManager loaded from it.
                            if (readZipArgs.Error == null)
                            {
                                // Note: not using a 'using' statement since this manager still needs to continue to exist for renaming the file
                                var saveManager = Host.CreateInstance<ZipStorageManager>();
                                saveManager.SetZipStorage(readZipArgs.Stream);
                                // The read stream is released here, but saveManager stays alive
                                // until OnRenameProjectComplete disposes it, on both OK and
                                // cancel.
                                readZipArgs.Stream.Dispose();

                                // Links the zip to the service manager and the zip's own name, so
                                // changes made inside the zip can be written back as the same
                                // Project.zip item.
                                saveManager.BackingStorageManager = manager;
                                saveManager.BackingStorageFilename = RalneLorStorageManager.ZipName;

                                dialog = new RenameProjectDialog(metadata.ProjectName, saveManager, Host);
                            }
                            else if ((readZipArgs.Error is ServiceException && ((ServiceException)readZipArgs.Error).ErrorCode == ErrorCode.FileNotFound)
                                  || (readZipArgs.Error is FileNotFoundException || readZipArgs.Error is IsolatedStorageException))
                            {
                                dialog = new RenameProjectDialog(metadata.ProjectName, manager, Host);
                            }
                            else
                            {
                                // Any other read error aborts the rename with no dialog shown.
                                ShowError("Rename Project Failed", readZipArgs.Error);
                                return;
                            }

                            // Recorded so the open modal dialog can be found while it is shown;
                            // the completion callback clears it.
                            ActiveModalDialog = dialog;
                            dialog.ShowModal(Host.GetExportedValue<IUserInterface>().ActiveRootVisual, OnRenameProjectComplete, renState);
                        });
                }
                else
                {
                    NIMessageBox.Show("Cannot rename - the selected project is currently open. Please close it and try again.");
                }
            }
        }

        /// <summary>
        /// Runs when the rename dialog closes, with the ProjectState passed to ShowModal as state.
        /// </summary>
        private void OnRenameProjectComplete(BaseWindow window, object state)
        {
            var renState = state as ProjectState;
            var dlg = window as RenameProjectDialog;

            // The modal dialog is gone, so the tracked reference is cleared before any branch
            // runs.
            ActiveModalDialog = null;

            if (dlg.DialogOK)
            {
                // The manager type tells the two paths apart: it is a ZipStorageManager only when
                // the zip read in Rename_Click succeeded.
                var zipManager = dlg.StorageManager as ZipStorageManager;
                if (zipManager != null)
                {
                    // First attempt to rename the zip file
                    try
                    {
                        NotifyAsyncOperationBegin();
                        // Renames the root item inside the zip; the callback runs when that save
                        // finishes.
                        zipManager.RenameItemInZip(renState.ProjectMetadata.RootItem, dlg.ProjectFileName, Dispatcher, new SaveComplete(
                                (bool success, Exception error) =>
                                {
                                    NotifyAsyncOperationEnd();
                                    // The zip manager is disposed once the save finishes, whether
                                    // it succeeded or failed.
                                    zipManager.Dispose();

                                    if (error != null)
                                    {
                                        ShowError("Rename Project Failed", error);
                                        return;
                                    }

                                    // New metadata built from the dialog's name text and file
                                    // name; it replaces the stored metadata only after the zip
                                    // rename succeeded.
                                    var metadata = new ProjectMetadata(dlg._ProjectName.Text, dlg.ProjectFileName);
                                    NotifyAsyncOperationBegin();
                                    renState.ProjectProvider.SaveMetadataAsync(metadata, (SaveMetadataCompletedEventArgs smArgs) =>
                                        {
                                            NotifyAsyncOperationEnd();
                                            if (smArgs.Error == null)
                                            {
                                                // The panel reload is passed the metadata captured
                                                // before the rename.
                                                _projectViewer.ReloadProjectPanel(renState.ProjectMetadata);
                                            }
                                            else
                                            {
                                                ShowError("Rename Project Failed", smArgs.Error);
                                            }
                                        });
                                }));
                    }
                    catch (ArgumentException e)
                    {
                        // A synchronous ArgumentException means the callback will never run, so
                        // this branch must end the count and dispose the manager itself.
                        NotifyAsyncOperationEnd();
                        zipManager.Dispose();
                        ShowError("Rename Project Failed", e);
                    }
                }
                else
                {
                    // No zip behind this project, so the root item is renamed directly through the
                    // provider.
                    RenameProjectNonZipBased(dlg, renState);
                }
            }
            else
            {
                // On cancel, the zip manager kept open since Rename_Click is disposed here.
                var cancelledZipManager = dlg.StorageManager as ZipStorageManager;
                if (cancelledZipManager != null)
                {
                    cancelledZipManager.Dispose();
                }
            }
        }

        /// <summary>
        /// Renames the project's root item through the provider, then saves metadata with the new
        /// name and file name, reloading the panel on success.
        /// </summary>
        private void RenameProjectNonZipBased(RenameProjectDialog dlg, ProjectState renState)
        {
            // Counted before the try block so that either the callback or the catch block ends it.
            NotifyAsyncOperationBegin();

            // First attempt to rename the project file
            try
            {
                renState.ProjectProvider.RenameItemAsync(
                    renState.ProjectMetadata.RootItem,
                    dlg.ProjectFileName,
                    (RenameItemCompletedEventArgs args) =>
                    {
                        // Ends the rename call's count before the metadata save starts its own.
                        NotifyAsyncOperationEnd();

                        if (args.Error == null)
                        {
                            var metadata = new ProjectMetadata(dlg._ProjectName.Text, dlg.ProjectFileName);
                            NotifyAsyncOperationBegin();
                            renState.ProjectProvider.SaveMetadataAsync(metadata, (SaveMetadataCompletedEventArgs smArgs) =>
                                {
                                    NotifyAsyncOperationEnd();
                                    if (smArgs.Error == null)
                                    {
                                        _projectViewer.ReloadProjectPanel(renState.ProjectMetadata);
                                    }
                                    else
                                    {
                                        ShowError("Rename Project Failed", smArgs.Error);
                                    }
                                });
                        }
                        else
                        {
                            // If the item rename fails, the metadata is left as it was and no save
                            // is attempted.
                            ShowError("Rename Project Failed", args.Error);
                        }
                    });
            }
            catch (ArgumentException e)
            {
                // Covers an ArgumentException thrown synchronously, when the callback will not
                // run.
                NotifyAsyncOperationEnd();
                ShowError("Rename Project Failed", e);
            }
        }

        #endregion Rename Button

        /// <summary>
        /// Shared lock so that increments and decrements from the begin and end helpers do not
        /// interleave.
        /// </summary>
        private object _pendingOperationLock = new object();

        void NotifyAsyncOperationBegin()
        {
            lock (_pendingOperationLock)
            {
                // The setter runs inside the lock, so the property change notifications are raised
                // while it is held.
                PendingOperations++;
            }
        }

        void NotifyAsyncOperationEnd()
        {
            lock (_pendingOperationLock)
            {
                PendingOperations--;
            }
        }

        /// <summary>
        /// Builds the message text from the exception and, when ErrorHelper supplies a friendly
        /// error, puts that text and its suggestions first.
        /// </summary>
        private void ShowError(string title, Exception exception)
        {
            string error = "Error: " + exception.Message;
            var friendlyError = ErrorHelper.GetErrorMessage(exception);
            if (!string.IsNullOrEmpty(friendlyError.Error))
            {
                // For example, message "X" with friendly error "E" and suggestions "S" becomes
                // "E\n\nS\n\nError: X"; an empty friendly error leaves just "Error: X".
                error = friendlyError.Error + "\n\n" + friendlyError.Suggestions + "\n\n" + error;
            }

            NIMessageBox.Show(error, title, MessageBoxButton.OK);
        }

        #region ExportButton

        /// <summary>
        /// Opens the export dialog for the selected project; unlike rename and delete, it does not
        /// check OpenedProjects.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedProject != null)
            {
                var metadata = SelectedProject;
                var projectProvider = Client.CreateProjectProvider(metadata.Id);

                var exportDlg = Host.CreateInstance<ExportProjectDialog>();
                // The export dialog receives the project's provider before it is shown.
                exportDlg.Initialize(projectProvider);

                ActiveModalDialog = exportDlg;

                // The completion callback only clears the tracked modal dialog; the export itself
                // is left to the dialog.
                exportDlg.ShowModal(Host.GetExportedValue<IUserInterface>().ActiveRootVisual, (BaseWindow win, object obj) =>
                {
                    ActiveModalDialog = null;
                }, null);
            }
        }

        #endregion ExportButton

        #region DeleteButton

        /// <summary>
        /// Asks for delete confirmation for the selected project, after the same OpenedProjects
        /// check that rename uses.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedProject != null)
            {
                var metadata = SelectedProject;
                var projectProvider = Client.CreateProjectProvider(metadata.Id);

                // The flag stays true only when no opened provider equals the new one, and only
                // then is the confirmation dialog shown.
                var projectAlreadyOpen = true;
                foreach (var p in OpenedProjects)
                {
                    if (p.Equals(projectProvider))
                    {
                        projectAlreadyOpen = false;
                    }
                }

                if (projectAlreadyOpen)
                {
                    var deleteDlg = new ConfirmProjectDeleteDialog(Host, projectProvider, metadata);
                    // Carried through ShowModal so OnDeleteProjectComplete receives the same
                    // provider and metadata.
                    var delState = new ProjectState(projectProvider, metadata);

                    ActiveModalDialog = deleteDlg;
                    deleteDlg.ShowModal(Host.GetExportedValue<IUserInterface>().ActiveRootVisual, OnDeleteProjectComplete, delState);
                }
                else
                {
                    NIMessageBox.Show("Cannot delete - the selected project is currently open. Please close it and try again.");
                }
            }
        }

        private void OnDeleteProjectComplete(BaseWindow window, object state)
        {
            var delState = state as ProjectState;
            var dlg = window as ConfirmProjectDeleteDialog;

            ActiveModalDialog = null;

            // Nothing is deleted unless the dialog was confirmed.
            if (dlg.DialogOK)
            {
                NotifyAsyncOperationBegin();
                // Passes the metadata to DeleteAsync; the completion handler reads it back from
                // e.UserState to find the entry to remove.
                delState.ProjectProvider.DeleteAsync(delState.ProjectMetadata, _projectProvider_DeleteCompleted);
            }
        }

        private void _projectProvider_DeleteCompleted(DeleteCompletedEventArgs e)
        {
            // Ends the count started in OnDeleteProjectComplete before the result is checked.
            NotifyAsyncOperationEnd();
            if (e.Error == null)
            {
                var metadata = e.UserState as ProjectMetadata;
                // On success, only the matching entry is removed from the viewer's list, and the
                // quota display is refreshed afterwards.
                _projectViewer.ProjectCollection.Remove(metadata);

                _projectViewer.ReloadQuotaInfo();
            }
            else
            {
                ShowError("Delete Failed", e.Error);
                // On failure, the panel is reloaded with null instead of a specific project.
                _projectViewer.ReloadProjectPanel(null);
            }
        }

        #endregion DeleteButton

        #region Private Helper Classes

        /// <summary>
        /// Holds a provider and metadata pair passed as the modal dialog's state object, which the
        /// completion handlers cast back with "as".
        /// </summary>
        private class ProjectState
        {
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            public ProjectState(IProjectProvider projectProvider, ProjectMetadata projectMetadata)
            {
                ProjectProvider = projectProvider;
                ProjectMetadata = projectMetadata;
            }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            public IProjectProvider ProjectProvider { get; private set; }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            public ProjectMetadata ProjectMetadata { get; private set; }
        }

        #endregion Private Helper Classes

        #endregion Event Handling

    }
}
