using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using NationalInstruments.Internal;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Helper class for prompting user for the location to save the file.
    /// </summary>
    internal abstract class CreateFilePromptHelper : Disposable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of CreateFilePromptHelper.
        /// </summary>
        protected CreateFilePromptHelper(Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            Project = project;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the title to be used in the SaveFileDialog window.
        /// </summary>
        protected abstract string DialogTitle { get; }

        /// <summary>
        /// Gets the default file name to be used in the SaveFileDialog
        /// </summary>
        protected abstract string DefaultFileName { get; }

        /// <summary>
        /// Gets the description to be used when filtering on the file type.
        /// </summary>
        protected abstract string FileNameFilterDescription { get; }

        /// <summary>
        /// Gets the identifier used to persist the user's last save directory.
        /// </summary>
        /// <remarks>
        /// This is used to set the preferenceKey value in a call the PreferencesHelper.GetPreference()
        /// when determining the value of LastSaveDirectory.
        /// </remarks>
        protected abstract string LastSaveDirectoryPersistenceKey { get; }

        /// <summary>
        /// Gets the file name that the user selected to save to
        /// </summary>
        public string SelectedFilePath { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the file stream for the selected file after the user has finished saving.
        /// </summary>
        public StreamWriter SelectedFileStream { get; private set; }

        /// <summary>
        /// Gets a value indicating whether or not the helper will open a stream for the selected file.
        /// </summary>
        protected virtual bool ShouldOpenStream => true;

        /// <summary>
        /// Gets a value for the last directory that the user saved the file.
        /// </summary>
        protected virtual string LastSaveDirectory
        {
            // The preference is stored per concrete helper type and key, so subclasses sharing a
            // key still keep separate folders.
            get => PreferencesHelper.GetPreference<string>(GetType(), LastSaveDirectoryPersistenceKey, string.Empty);
            set => PreferencesHelper.SetPreference(GetType(), LastSaveDirectoryPersistenceKey, value);
        }

        /// <summary>
        /// Gets the default directory to be used if we can't initialize the value from the LastSaveDirectory property.
        /// </summary>
        protected virtual string DefaultDirectory
        {
            get
            {
                // An unsaved project has no storage path to take a folder from, so the user's
                // Documents folder is used.
                if (Project.IsNewAndUnsaved)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }

                return LongPath.GetDirectoryName(Project.StoragePath);
            }
        }

        /// <summary>
        /// Gets the initial directory that should be used when launching the SaveFileDialog.
        /// </summary>
        protected virtual string InitialDirectory
        {
            get
            {
                // A remembered folder that no longer exists falls back to the default; an empty
                // value goes to the existence check as it stands.
                bool lastDirectoryExists = LastSaveDirectory != null && Project.StorageManager.DirectoryExists(LastSaveDirectory);
                if (!lastDirectoryExists)
                {
                    return DefaultDirectory;
                }

                return LastSaveDirectory;
            }
        }

        /// <summary>
        /// Gets the project
        /// </summary>
        protected Project Project { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Show the file dialog and return the name of the file selected or null if the user cancelled.
        /// </summary>
        /// <remarks>
        /// If the user selects a valid file name, SelectedFileStream property will contain the file stream.
        /// </remarks>
        /// <returns>
        /// True if user has selected a valid file name. Selected name is accessible from SelectedFilePath property.
        /// </returns>
        public bool PromptForFilePath()
        {
            var expectedFileName = DefaultFileName;

            // Single-file save with a write stream; import and project prompts are turned off.
            var options = new PromptForStorageNameOptions(null);
            options.Title = DialogTitle;
            options.Pattern = FileNameFilterDescription;
            options.OpenStream = PromptForStorageNameOptions.OpenStreamOption.Write;
            options.MultiSelect = false;
            options.PromptForOpen = false;
            options.AllowImport = false;
            options.ForProject = false;
            options.InitialDirectory = InitialDirectory;
            options.InitialFileName = expectedFileName;

            var returnValue = ShowPromptCore(options);

            if (returnValue)
            {
                // The folder is remembered only after a file was actually chosen, so cancelling
                // leaves the stored folder unchanged.
                UpdateLastSaveDirectorySetting(SelectedFilePath);
            }

            return returnValue;
        }

        /// <summary>
        /// Implements the core logic of the prompt.
        /// </summary>
        /// <param name="options">The options to be passed to the StorageManager.PromptForStorageName method.</param>
        /// <returns>True if a file path was selected, false otherwise.</returns>
        private bool ShowPromptCore(PromptForStorageNameOptions options)
        {
            FileStreamInfo selectedFile = null;
            try
            {
                // Null when the user cancels or a storage error was already shown to the user.
                selectedFile = TryPromptForStorageName(options);
                if (string.IsNullOrEmpty(selectedFile?.StorageName))
                {
                    return false;
                }

                if (ShouldOpenStream)
                {
                    // The helper owns this writer and closes it in DisposeManagedResources.
                    SelectedFileStream = new StreamWriter(selectedFile.FileStream, Encoding.UTF8);
                }

                SelectedFilePath = selectedFile.StorageName;
            }
            finally
            {
                // If no writer took over the stream, it is closed here: on cancel, on error, or
                // when ShouldOpenStream is false.
                if (SelectedFileStream == null)
                {
                    selectedFile?.FileStream?.Dispose();
                }
            }

            // SelectedFilePath is set only on success, so this is true just when a name was
            // chosen.
            return !string.IsNullOrEmpty(SelectedFilePath);
        }

        /// <summary>
        /// Prompts the user for the storage name and shows an error message if a StorageManagerException occurs.
        /// </summary>
        /// <remarks>
        /// This method shows a message box if a <see cref="StorageManagerException"/> is thrown.
        /// </remarks>
        /// <param name="options">The options to be passed to the StorageManager.PromptForStorageName method.</param>
        /// <returns>The FileStreamInfo selected by the user.</returns>
        private FileStreamInfo TryPromptForStorageName(PromptForStorageNameOptions options)
        {
            try
            {
                return PromptForStorageName(options);
            }
            catch (StorageManagerException ex)
            {
                NIMessageBox.Show(ex.GetUserVisibleMessage(), DialogTitle);
            }
            // storage manager wrap an exception with regular exception but preserves the inner exception
            // we should catch any storage related exceptions and show a dialog with the message rather than throwing.
            catch (Exception e) when (ExceptionHelper.IsStorageException(e))
            {
                // Storage errors wrapped in other exceptions get the same message box; any other
                // exception goes to the caller.
                NIMessageBox.Show(StorageManagerException.GetUserVisibleMessage(e), DialogTitle);
            }

            return null;
        }

        /// <summary>
        /// Prompts the user for the storage name.
        /// </summary>
        /// <remarks>
        /// This method only ever returns a FileStreamInfo if the user picks a single file name.
        /// The PromptForStorageName method can technically return a collection of storage names.
        /// </remarks>
        /// <param name="options">The options to be passed to the StorageManager.PromptForStorageName method.</param>
        /// <returns>The FileStreamInfo selected by the user.</returns>
        private FileStreamInfo PromptForStorageName(PromptForStorageNameOptions options)
        {
            FileStreamInfo selectedFile = null;
            Exception promptError = null;
            // The callback runs through the empty dispatcher, so selectedFile is expected to be
            // set by the time the call returns.
            Project.StorageManager.PromptForStorageName(options, PlatformDispatcher.EmptyDispatcher, delegate (System.Collections.Generic.IEnumerable<FileStreamInfo> fileInfo, Exception error)
            {
                // On error the result stays null and the error is passed on to the caller.
                promptError = error;
                if (error == null)
                {
                    // Only the first name is used, even when several are returned.
                    selectedFile = fileInfo.FirstOrDefault();
                }
            });

            if (promptError != null)
            {
                ExceptionDispatchInfo.Capture(promptError).Throw();
            }

            return selectedFile;
        }

        /// <summary>
        /// Updates the value for LastSaveDirectory in the user preferences.
        /// </summary>
        /// <param name="selectedFilePath">The path of the selected file.</param>
        internal void UpdateLastSaveDirectorySetting(string selectedFilePath)
        {
            var lastDirectory = selectedFilePath;
            // An empty path is stored as it is, because there is no folder to take from it.
            if (!string.IsNullOrEmpty(selectedFilePath))
            {
                lastDirectory = LongPath.GetDirectoryName(selectedFilePath);
            }

            LastSaveDirectory = lastDirectory;
        }

        /// <summary>
        /// Disposes of the resources this class creates.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Setting the writer to null keeps a second dispose from closing it twice.
            SelectedFileStream?.Dispose();
            SelectedFileStream = null;
            base.DisposeManagedResources();
        }

        #endregion
    }
}
