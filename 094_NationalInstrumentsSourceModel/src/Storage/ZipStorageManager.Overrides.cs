using System;
using System.Windows.Threading;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments;
using System.Linq;
using NationalInstruments.SourceModel.Shell;
namespace NationalInstruments.SourceModel.Storage
{
    public partial class ZipStorageManager
    {
        /// <summary>
        /// Validates the storage path for suitability
        /// </summary>
        /// <param name="storagePath">Path to validate</param>
        /// <returns>Calculated validity of the path</returns>
        public override StoragePathValidationResult ValidateStoragePath(string storagePath)
        {
            // Paths longer than 255 characters are rejected before any other check.
            if (storagePath != null && storagePath.Length > 255)
            {
                return StoragePathValidationResult.PathTooLong;
            }

            // A null or empty path, or one that starts with a space, is invalid.
            if (string.IsNullOrEmpty(storagePath) || storagePath.StartsWith(" ", StringComparison.Ordinal))
            {
                return StoragePathValidationResult.InvalidPath;
            }

            if (storagePath.IndexOfAny(System.IO.Path.GetInvalidPathChars()) > -1)
            {
                return StoragePathValidationResult.InvalidPath;
            }

            string directoryPath = null;
            try
            {
                // GetDirectoryName can still throw on some malformed paths that pass the character
                // check.
                directoryPath = System.IO.Path.GetDirectoryName(storagePath);
            }
            catch (ArgumentException)
            {
                return StoragePathValidationResult.InvalidPath;
            }

            // Entries must be relative paths with no ':', '*' or '?' and no '.' in any folder
            // part. For example, "a/b.txt" passes, but "a.b/c.txt" is rejected.
            if (System.IO.Path.IsPathRooted(storagePath) || storagePath.IndexOfAny(@":*?".ToCharArray()) > -1 || directoryPath.IndexOf('.') > -1)
            {
                return StoragePathValidationResult.InvalidPath;
            }
 
            return StoragePathValidationResult.NoError;
        }

        /// <summary>
        /// Indicates whether this storage manager supports the base method FileBrowse. If false, FileBrowse will throw.
        /// </summary>
        public override bool SupportsFileBrowsing
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Initializes the storage manager to a valid state
        /// </summary>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events.</param>
        /// <param name="initializeComplete">Callback to invoke on completion</param>
        public override void InitializeStorage(Dispatcher dispatcher, Action<Exception> initializeComplete)
        {
            // If we haven't been initialized with an existing ZIP, make a new one
            if (_zipFile == null)
            {
                // An archive loaded earlier is kept; a new empty one is created only if none
                // exists.
                SetZipStorage(null);
            }
            if (dispatcher != null)
            {
                // The null argument is wrapped in an array so that it reaches the callback as a
                // single null, not as a null parameter array.
                dispatcher.BeginInvoke(initializeComplete, new object[] { null });
            }
            else
            {
                initializeComplete(null);
            }
        }

        /// <summary>
        /// Creates a relative path from a root folder to a full storage path
        /// In zips, data is stored at the root, so the path is returned as is
        /// </summary>
        /// <param name="fullStoragePath">Fully qualified storage path</param>
        /// <returns>A path pointing uniquely to the given element, namespaced to the current folder.</returns>
        public override string CreateRelativeStoragePath(string fullStoragePath)
        {
            // Entries live at the archive root, so relative and full paths are the same. Null maps
            // to an empty string.
            return fullStoragePath ?? string.Empty;
        }


        ///<summary>
        /// Given a path relative to our working directory, return a full absolute path
        ///</summary>
        /// <param name="relativePath">Relative path to resolve</param>
        public override string ResolveLocation(string fullStoragePath, string relativePath)
        {
            // The relative path is ignored and the full storage path is returned.
            return fullStoragePath ?? string.Empty;
        }

        ///<summary>
        /// Given a relative path from this Project’s root, return a full path from the root of the file system..
        ///</summary>
        ///<param name="storagePath">Path to make full</param>
        ///<returns>storage path</returns>
        public override string MakeFullStoragePath(string storagePath)
        {
            return storagePath ?? string.Empty;
        }

        /// <summary>
        /// Handle a user request to load or save a project
        /// </summary>
        /// <param name="options">Options on what to prompt from</param>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events.</param>
        /// <param name="promptComplete">Called when the prompt has completed</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "BeginSave", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "EndSave", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ZipStorageManager", Justification = "TODO")]
        public override void PromptForStorageName(PromptForStorageNameOptions options, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete)
        {
            // We don't support loading in a Zip manager - just saving.
            if (options.PromptForOpen)
            {
                // Opening is refused: browsing for a project is not supported and browsing for a
                // file is not implemented.
                if (options.ForProject)
                {
                    throw new NotSupportedException("Cannot browse to load a project - already in the context of a project ZIP.");
                }
                else
                {
                    throw new NotImplementedException("Cannot currently browse for specific files in a ZipStorageManager");
                }
            }

            if (options.OpenStream)
            {
                // Writes must go through BeginSave and EndSave so that they end up in the archive.
                throw new NotSupportedException("Cannot open a stream for write without going through BeginSave / EndSave");
            }

            var dlg = new SaveDataDialog(string.Empty, options.Pattern, this, Project);
            dlg.ShowModal(Host.GetExportedValue<IUserInterface>().ActiveRootVisual, (window, state) =>
            {
                if (dlg.DialogOK)
                {
                    // The same full filename is used for both fields.
                    FileStreamInfo fileStreamInfo = new FileStreamInfo(dlg.FullFilename,
                                                                       dlg.FullFilename, null);
                    promptComplete(new FileStreamInfo[] { fileStreamInfo }, null);

                }
                else
                {
                    // A cancelled dialog is reported with a null result and no error.
                    promptComplete(null, null);
                }
            }, null);

        }
    }
}
