using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport
{
    /// <summary>
    /// A factory to create a service for a file that is outside the boundary of the owning project,
    /// but is considered part of the project because it has been added to it.
    /// </summary>
    [ExportProjectServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType")]
    public class ExternalFileProjectServiceFactory : ProjectServiceFactory
    {
        /// <summary>
        /// Create an IProjectItemInfo service for a file that is outside the boundary of the owning project,
        /// but considered part of the project because it has been added to it.
        /// </summary>
        /// <returns>The IProjectItemInfo service for the file outside the project boundary.</returns>
        protected override IProjectService CreateService()
        {
            return Host.CreateInstance<ExternalFileProjectService>();
        }
    }

    /// <summary>
    /// A service that uses source model to get an item that is outside the owning project's boundary,
    /// to get its project explorer information.
    /// </summary>
    public class ExternalFileProjectService : ProjectItemInfoSourceFileReferenceDefaultService, IDisposable
    {
        /// <summary>
        /// The Win32 error code reported when the user cancelled the operation.
        /// </summary>
        private const int ErrorCancelled = 1223;

        /// <summary>
        /// The lock on the source file for this external file.
        /// </summary>
        private IDisposable _lockedSourceFile;

        /// <summary>
        /// Whether the definition file has been set.
        /// </summary>
        /// <returns>Whether the definition file has been set.</returns>
        private bool IsDefinitionLoaded()
        {
            // The reference definition appears only after BeginLoad completes, so null means the
            // file has not loaded yet.
            return AssociatedItem.ReferenceDefinition != null;
        }

        /// <summary>
        /// Returns the ExternalFileType for this document envoy.
        /// </summary>
        private ExternalFileType ExternalFileType => AssociatedItem.ReferenceDefinition as ExternalFileType;

        /// <summary>
        /// The event that gets fires when the source file load completes.
        /// </summary>
        /// <param name="lockedSourceFile">The loaded source file.</param>
        /// <param name="exception">An exception, if one occurred during the source file load.</param>
        internal void LoadComplete(ILockedSourceFile lockedSourceFile, Exception exception)
        {
            // Project item views won't refresh by themselves. We need to trigger a refresh.
            if (!IsDefinitionLoaded())
            {
                // Nothing to refresh until the definition exists; a later DisplayName read will
                // start another load.
                return;
            }
            
            // Every project item bound to this file is refreshed, not only the one whose view
            // requested the load.
            foreach (var projectElement in AllAssociatedProjectItems)
            {
                // Make sure the display and icon is in sync in case they are changed during deserialization.
                projectElement.RefreshDisplayName();
                projectElement.RefreshIcon();
                projectElement.RefreshFullPath();
            }
        }

        /// <summary>
        /// Returns the full file path of the container if loaded.
        /// </summary>
        private string FullFilePath => IsDefinitionLoaded() ? ExternalFileType.StoragePath : string.Empty;

        /// <summary>
        /// Occurs when a project is being saved.
        /// </summary>
        public override async Task OnProjectSaveAsync()
        {
            // The base save runs first so the relative path is computed against the saved project
            // location.
            await base.OnProjectSaveAsync();

            if (AssociatedProjectItemViewModel == null)
            {
                return;
            }

            // Call RefreshIcon in case the extension changed during the save as operation.
            AssociatedProjectItemViewModel.RefreshIcon();
            
            // Storing the path relative to the project keeps the reference valid when the project
            // is saved elsewhere.
            if (AssociatedItem.ReferenceDefinition is ExternalFileType fileType)
            {
                var relativePath = AssociatedProjectItemViewModel.CalculateRelativeProjectPath();
                fileType.WriteToStorage(relativePath);
            }
        }

        #region IProjectItemInfo

        /// <summary>
        /// Property that gets a flag indicating whether the item is displayed in the project expplorer
        /// or is hidden. Hidden items are still logically part of the project, but the user interface
        /// should not display them. This should be named IsVisible or DisplayInProjectExplorer.
        /// </summary>
        public override bool Hidden => AssociatedItem.EnvoyManager.ReferencingEnvoy != null && AssociatedItem.EnvoyManager.ReferencingEnvoy.IsByReferenceRoot();

        /// <summary>
        /// Retrieves the icon that will be displayed for this item.  Return null if no icon exists.
        /// </summary>
        public override PlatformImage Icon => ResourceHelpers.LoadBitmapImage(typeof(ExternalFileProjectService), "ProjectExplorer/Images/ExternalDocument_16x16.png");

        /// <summary>
        /// The name used for display in the project explorer.
        /// </summary>
        public override string DisplayName
        {
            // Each read before loading finishes starts BeginLoad again and replaces the held lock;
            // LoadComplete triggers the refresh that shows the real name.
            get
            {
                if (!IsDefinitionLoaded())
                {
                    //Call begin load if we have not finished loading the external file document.
                    var previousLock = _lockedSourceFile;
                    _lockedSourceFile = AssociatedItem.BeginLoad(LoadComplete, AssociatedItem.Host.Dispatcher);
                    previousLock?.Dispose();
                    // Empty until loaded; the view fills in once LoadComplete refreshes the
                    // display name.
                    return string.Empty;
                }

                // Without a storage path the item's own last name segment is shown instead of a
                // file name.
                return string.IsNullOrEmpty(FullFilePath) 
                    ? AssociatedItem.Name.Last 
                    : AssociatedItem.Project.StorageManager.GetFileName(FullFilePath);
            }
        }

        /// <summary>
        /// Called when the EditDocument command is selected.
        /// </summary>
        /// <param name="info">Edit info.</param>
        [ExcludeFromCodeCoverage]
        public override void EditDocument(EditInfo info)
        {
            if (!IsDefinitionLoaded())
            {
                return;
            }

            // A real file is opened directly only when the storage supports browsing; otherwise
            // content is read as a stream into a temp copy.
            if (!string.IsNullOrEmpty(FullFilePath) && AssociatedItem.Project.StorageManager.SupportsFileBrowsing)
            {
                // If the file exists and the StorageManager supports file browsing, open the file for edit.
                OpenFileForEdit(FullFilePath);
            }
            else
            {
                // A temporary stream takes precedence over reading from storage, so in-memory
                // content is opened before any stored copy.
                var stream = ExternalFileType.TemporaryStorageStream;

                // If the temporary filestream exists, open that.
                if (stream != null)
                {
                    OpenStreamForEdit(stream);
                }
                else
                {
                    // Otherwise if the file doesn't exists and StorageManager does not support file browsing (Team Foundation),
                    // Open a stream to edit.
                    AssociatedItem.Project.StorageManager.OpenReadStream(
                        FullFilePath,
                        AsyncTaskPriority.UIFeedback,
                        PlatformDispatcher.UIDispatcher,
                        (s, e) =>
                        {
                            // The error path reads e.Message, so it assumes a null stream comes
                            // with an exception.
                            if (s != null && e == null)
                            {
                                OpenStreamForEdit(s);
                                // The stream is closed here because the temp copy has already been
                                // written from it.
                                s.Close();
                            }
                            else
                            {
                                NIMessageBox.Show($"{string.Format(CultureInfo.InvariantCulture, ProjectExplorerStrings.Error_CannotOpenFile, AssociatedProjectItemViewModel.FileName)} {e.Message}", ProjectExplorerStrings.DialogTitle_EditError);
                            }
                        });
                }
            }
        }

        /// <summary>
        /// This occurs when the file exists and the source control supports file browsing.
        /// Opens the existing file in read only mode.
        /// </summary>
        /// <param name="backingFilePath">Path to the file in which the documents gets written to.</param>
        [ExcludeFromCodeCoverage]
        private void OpenFileForEdit(string backingFilePath)
        {
            // Shell-executing the path opens the file with its associated application.
            using (var startInfo = new Process())
            {
                var processSucceeded = true;
                int win32ErrorCode = 0;

                // Attempt to start up with out process information. Win32 security for UNC paths.
                startInfo.EnableRaisingEvents = false;
                startInfo.StartInfo.FileName = backingFilePath;

                try
                {
                    startInfo.Start();
                }
                catch (Win32Exception e)
                {
                    NIMessageBox.Show(e.Message, ProjectExplorerStrings.DialogTitle_EditError);
                    processSucceeded = false;
                    // The native code decides below whether the failure was a user cancel or a
                    // missing application.
                    win32ErrorCode = e.NativeErrorCode;
                }
                
                if (processSucceeded)
                {
                    AssociatedProjectItemViewModel.UpdateAllState(ProjectItemState.Good);
                }
                else if (win32ErrorCode != ErrorCancelled)
                {
                    // The external application doesn't exist anymore, so let the item goto a missing state.
                    // But first check to see if the error isn't that they cancelled the open.
                    AssociatedProjectItemViewModel.UpdateAllState(ProjectItemState.Missing);
                }
            }
        }

        /// <summary>
        /// Opens a temporary read only document.
        /// </summary>
        /// <param name="stream">The temporary source file stream.</param>
        [ExcludeFromCodeCoverage]
        private void OpenStreamForEdit(Stream stream)
        {
            string errorText = null;

            var fileName = Path.GetFileNameWithoutExtension(AssociatedProjectItemViewModel.FileName);
            var extension = Path.GetExtension(AssociatedProjectItemViewModel.FileName);
            
            // The temp name combines the file name, the read-only suffix and the original
            // extension, so the associated application still matches.
            var newTempFilePath = Path.Combine(TempFileManagement.TempDirectoryPath, fileName + ProjectExplorerStrings.ReadOnlySuffix + extension);
            
            // Same tempPath exists, calc another.
            for (int i = 1; File.Exists(newTempFilePath); i++)
            {
                // Numbers are tried from 1 upward until a free name is found, e.g. "name 1" then
                // "name 2" before the suffix and extension.
                newTempFilePath = Path.Combine(TempFileManagement.TempDirectoryPath, fileName + " " + i + ProjectExplorerStrings.ReadOnlySuffix + extension);
            }

            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(newTempFilePath));
                
                using (var fs = new FileStream(newTempFilePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    // The stream may already have been read, so it is rewound to copy the whole
                    // content.
                    stream.Position = 0;
                    stream.CopyTo(fs); // Copy to new file.
                    fs.Flush(true); //Write to file buffer
                }
                
                // Make readonly since we are just creating a copy.
                var readonlyfile = new FileInfo(newTempFilePath);
                // Marked read-only because edits to the copy never reach the project item.
                readonlyfile.IsReadOnly = true;

                // Open for edit on unique file path.
                OpenFileForEdit(newTempFilePath);
            }
            catch (IOException e)
            {
                errorText = e.Message;
            }
            catch (UnauthorizedAccessException e)
            {
                errorText = e.Message;
            }

            // IO and access failures are reported together in one dialog naming the item's file.
            if (!string.IsNullOrEmpty(errorText))
            {
                NIMessageBox.Show($"{string.Format(CultureInfo.InvariantCulture, ProjectExplorerStrings.Error_CannotOpenFile, AssociatedProjectItemViewModel.FileName)} {errorText}", ProjectExplorerStrings.DialogTitle_EditError);
            }
        }
        #endregion

        #region IProjectItemHoldingContextMenu

        /// <summary>
        /// Property to get the item's context menu.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<ShellCommandInstance> ContextMenuItems => null;
        #endregion

        #region IDisposable

        /// <summary>
        /// Implementation of IDisposable.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = ".NET Framework Design Guildlines for implementing IDisposable")]
        public void Dispose()
        {
            // Releases the lock taken by the most recent BeginLoad; locks replaced by earlier
            // DisplayName reads were released when they were replaced.
            if (_lockedSourceFile != null)
            {
                _lockedSourceFile.Dispose();
            }

            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
