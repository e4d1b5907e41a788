using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using PlatformDirectory = NationalInstruments.Core.PlatformDirectory;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using System.Linq;

namespace NationalInstruments.SourceModel.Storage
{
    /// <summary>
    /// A storage manager for interacting with disk storage.
    /// </summary>
    public class FileStorageManager : StorageManager
    {
        /// <summary>
        /// Gets or sets the default initial directory as stored in <see cref="IPreferences"/>.
        /// </summary>
        /// <value>The default initial directory.</value>
        public static string LastDefaultInitialDirectory
        {
            get
            {
                // The value is persisted through the preferences helper. When it was never set,
                // the result is an empty string.
                return PreferencesHelper.GetPreference(typeof(FileStorageManager), "DefaultInitialDirectory", string.Empty);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(FileStorageManager), "DefaultInitialDirectory", value);
            }
        }

        /// <summary>
        /// Gets the initial directory to use in file dialogs viewing file paths.
        /// </summary>
        /// <value>The directory to use in file dialogs.</value>
        public static string DefaultInitialDirectory
        {
            get
            {
                // A stored directory is used only while it still exists. Otherwise My Documents is
                // used.
                if (!string.IsNullOrEmpty(LastDefaultInitialDirectory)
                    && Directory.Exists(LastDefaultInitialDirectory))
                {
                    return LastDefaultInitialDirectory;
                }

                // If the folder query throws SecurityException, the result is an empty string.
                // Path.Combine with an empty first part returns the second part unchanged, so
                // callers end up with a relative path.
                try
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }
                catch (System.Security.SecurityException)
                {
                    return string.Empty;
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Stream OpenWriteStream(string filePath)
        {
            // For a bare file name the directory name is empty, and directory creation is skipped.
            string dirname = Path.GetDirectoryName(filePath);

            if (!string.IsNullOrEmpty(dirname))
            {
                // CreateDirectory creates every missing level and does nothing if the directory
                // already exists.
                Directory.CreateDirectory(dirname);
            }

            PlatformDirectory.SetCurrentDirectory(dirname);
            // FileMode.Create truncates an existing file.
            Stream stream = new FileStream(filePath, FileMode.Create);
            return stream;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Stream OpenReadStream(string filePath)
        {
            string dirname = filePath;

            string fileDirname = dirname;
            // Read sharing lets other readers open the file at the same time, but refuses writers
            // while this stream is open.
            Stream stream = new FileStream(fileDirname, FileMode.Open, FileAccess.Read, FileShare.Read);
            return stream;
        }

        /// <summary>
        /// Validates a storage path.
        /// </summary>
        /// <param name="storagePath">The storage path.</param>
        public override StoragePathValidationResult ValidateStoragePath(string storagePath)
        {
            // Null, empty, or containing characters that Path reports as invalid.
            if (string.IsNullOrEmpty(storagePath)
                || storagePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return StoragePathValidationResult.InvalidPath;
            }

            // A rooted path must lie under My Documents. The check is a case-insensitive string
            // prefix match.
            string userDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            if (Path.IsPathRooted(storagePath))
            {
                if (!storagePath.StartsWith(userDir, StringComparison.OrdinalIgnoreCase))
                {
                    return StoragePathValidationResult.InvalidLocation;
                }

                // The limit is measured on the full rooted path.
                if (storagePath.Length > 260)
                {
                    return StoragePathValidationResult.PathTooLong;
                }

                // Passing this satisfies the storage type check in CanSeeLocation, so what remains
                // is the My Documents prefix test on the parent directory.
                if (!CanSeeLocation(this, Path.GetDirectoryName(storagePath)))
                {
                    return StoragePathValidationResult.InvalidLocation;
                }
            }
            else if (Path.Combine(GetCurrentDirectory(), storagePath).Length > 260)
            {
                // A relative path is measured after joining it to the current directory. For
                // example, a 250-character directory plus a separator plus a 15-character name
                // gives 266, which is over 260.
                return StoragePathValidationResult.PathTooLong;
            }

            return StoragePathValidationResult.NoError;
        }

        /// <summary>
        /// Initializes the storage do the respective control for the storage manager.
        /// </summary>
        /// <param name="dispatcher">The dispatcher the callback should be called with</param>
        /// <param name="initializeComplete">Called with the error if one occurs.</param>
        public override void InitializeStorage(Dispatcher dispatcher, Action<Exception> initializeComplete)
        {
            // Nothing needs setting up, so success is reported with a null exception. The cast
            // makes the params array hold one null argument; without it the array itself would be
            // null.
            if (dispatcher != null)
            {
                dispatcher.BeginInvoke(initializeComplete, (Exception)null);
            }
            else
            {
                initializeComplete(null);
            }
        }

        /// <summary>
        /// Creates a storage appropriate path from a fully resolved path; the storage manager must make this path relative if possible.
        /// </summary>
        /// <param name="fullStoragePath">The fully resolved path.</param>
        /// <returns>The storage appropriate path.</returns>
        public override string CreateRelativeStoragePath(string fullStoragePath)
        {
            // Example: project C:\Docs\Proj\a.proj and file C:\Docs\Lib\x.vi share C: and Docs.
            // That gives one ".." plus Lib, so the result is ..\Lib\x.vi.
            if (string.IsNullOrEmpty(fullStoragePath))
            {
                return string.Empty;
            }

            string projectPath = string.Empty;

            // Project must be set, through Initialize, before this is called.
            if (!string.IsNullOrEmpty(Project.StoragePath))
            {
                projectPath = Path.GetDirectoryName(Project.StoragePath);
            }
            
            char[] splitter = new char[] { Path.DirectorySeparatorChar };
            string filename = Path.GetFileName(fullStoragePath);
            string fullDirectory = Path.GetDirectoryName(fullStoragePath);

            // Only DirectorySeparatorChar splits segments, so both paths must use it for the
            // segments to line up.
            string[] projectParts = projectPath.Split(splitter);
            string[] fileParts = fullDirectory.Split(splitter);

            // if the project has never been saved, it can be nowhere near the full storage path
            if (string.IsNullOrEmpty(projectPath))
            {
                // For an unsaved project the directory is dropped and only the file name is kept.
                return filename;
            }

            // cannot make fullStoragePath relative if it is not rooted
            if (!Path.IsPathRooted(fullDirectory))
            {
                return fullStoragePath;
            }

            int matchingLevels = 0;

            // Segments are compared case-insensitively from the root, stopping at the first
            // difference.
            for (int i = 0; i < projectParts.GetLength(0) && i < fileParts.GetLength(0); i++)
            {
                if (string.Compare(projectParts[i], fileParts[i], StringComparison.OrdinalIgnoreCase) != 0)
                {
                    break;
                }

                matchingLevels++;
            }

            // cannot make fullStoragePath relative if the drives are different
            if (matchingLevels == 0)
            {
                // The first segment, the drive, differs, so the full path is kept.
                return fullStoragePath;
            }

            if (matchingLevels == fileParts.GetLength(0) && matchingLevels == projectParts.GetLength(0))
            {
                // This is reached when the file's directory and the project directory are the
                // same.
                return filename;
            }

            string temp = string.Empty;

            // path needs to go up some levels from project path
            for (int i = matchingLevels; i < projectParts.GetLength(0); i++)
            {
                // One ".." is added for each project segment below the common ancestor.
                temp = Path.Combine(temp, "..");
            }

            // path needs to go down some levels from common ancestor path
            for (int i = matchingLevels; i < fileParts.GetLength(0); i++)
            {
                // Then the file's own segments below the common ancestor are added.
                temp = Path.Combine(temp, fileParts[i]);
            }

            temp = Path.Combine(temp, filename);

            return temp;
        }

        /// <summary>
        /// Resolves a relative storage path relative to the passed in full storage path into a full storage path.
        /// </summary>
        /// <param name="fullStoragePath">The fully resolved path of an item relative to <paramref name="relativePath"/></param>
        /// <param name="relativePath">The path, either relative or fully resolved, to resolve.</param>
        /// <returns>The resolved path.</returns>
        public override string ResolveLocation(string fullStoragePath, string relativePath)
        {
            // With no saved project or no relative path, the stored full path is returned.
            if (string.IsNullOrEmpty(Project.StoragePath) || string.IsNullOrEmpty(relativePath))
            {
                return fullStoragePath;
            }

            // The relative path is resolved against the project's directory, not against
            // fullStoragePath. A rooted relativePath replaces that directory in Path.Combine.
            string combined = Path.Combine(Path.GetDirectoryName(Project.StoragePath), relativePath);

            // The resolved path is used only if a file exists there. Otherwise the stored full
            // path is kept.
            if (File.Exists(combined))
            {
                return combined;
            }

            return fullStoragePath;
        }

        /// <summary>
        /// Makes a full storage path from the passed in storage path.
        /// </summary>
        /// <param name="storagePath">The storage path; really could be a file name, path, URL, etc depending on the <see cref="StorageManager"/>.</param>
        /// <returns>The resolved full storage path; defaults to <paramref name="storagePath"/></returns>
        public override string MakeFullStoragePath(string storagePath)
        {
            if (string.IsNullOrEmpty(storagePath))
            {
                return string.Empty;
            }

            // A rooted path is returned unchanged.
            if (Path.IsPathRooted(storagePath))
            {
                return storagePath;
            }

            if (Project == null || string.IsNullOrEmpty(Project.StoragePath))
            {
                // Without a saved project the default directory is used. If that is empty, the
                // relative path comes back unchanged.
                return Path.Combine(DefaultInitialDirectory, storagePath);
            }

            return Path.Combine(Path.GetDirectoryName(Project.StoragePath), storagePath);
        }

        /// <summary>
        /// Gets whether the storage manager supports the concept of 'paths in the UI', which
        /// would typically be the case if it supports browsing a path in a file open dialog,
        /// but if it supports a (for example) SQL-like storage scheme that doesn't support 
        /// paths in the UI, this would be <see langword="false"/>.
        /// </summary>
        public override bool SupportsFileBrowsing
        {
            get { return true; }
        }

        /// <summary>
        /// Prompts for a name the eventually save the working document.
        /// </summary>
        /// <param name="options">The options to use when prompting.</param>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="promptComplete">The callback.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is passed to caller through parameter")]
        public override void PromptForStorageName(PromptForStorageNameOptions options, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete)
        {
            // Both dialogs set success inside their ShowModal callbacks.
            bool? success = false;
            var fileInfoList = new List<FileStreamInfo>();

            if (options.PromptForOpen)
            {
                if (options.AllowImport)
                {
                    // The import path uses the standard OpenFileDialog and finishes on its own.
                    // FinishPromptForStorageName is not used there.
                    ShowStandardOpenDialog(options, dispatcher, promptComplete);
                }
                else
                {
                    var dialog = 
                        new MyDocumentsOpenFileDialog
                        {
                            Multiselect = options.MultiSelect,
                        };

                    if (!string.IsNullOrEmpty(options.InitialDirectory))
                    {
                        dialog.InitialDirectory = options.InitialDirectory;
                    }

                    if (string.IsNullOrEmpty(options.Pattern))
                    {
                        dialog.Filter = "All Files|*.*";
                    }
                    else
                    {
                        dialog.Filter = options.Pattern;
                    }

                    if (!string.IsNullOrEmpty(options.Title))
                    {
                        dialog.Title = options.Title;
                    }

                    // promptComplete is reached only from this callback. IUserInterface must be
                    // exported from Host.
                    dialog.ShowModal(Host.GetExportedValue<IUserInterface>().ActiveRootVisual, (w, result) =>
                    {
                        success = !dialog.Canceled;

                        if (success.HasValue
                            && success.Value)
                        {
                            if (options.OpenStream)
                            {
                                // The streams are not closed here. They pass to promptComplete
                                // together with their file info.
                                var openedStreams = new List<Stream>();
                                try
                                {
                                    foreach (string fileName in dialog.Files)
                                    {
                                        Stream stream = OpenReadStream(fileName);
                                        openedStreams.Add(stream);
                                        fileInfoList.Add(new FileStreamInfo(fileName, GetFileName(fileName), stream));
                                    }
                                }
                                catch (Exception err)
                                {
                                    foreach (Stream opened in openedStreams)
                                    {
                                        opened.Dispose();
                                    }

                                    if (dispatcher != null)
                                    {
                                        dispatcher.BeginInvoke(() => promptComplete(null, err));
                                    }
                                    else
                                    {
                                        promptComplete(null, err);
                                    }

                                    return;
                                }
                            }
                            else
                            {
                                foreach (string fileName in dialog.Files)
                                {
                                    fileInfoList.Add(new FileStreamInfo(fileName, GetFileName(fileName), null));
                                }
                            }
                        }

                        FinishPromptForStorageName(success, dispatcher, promptComplete, fileInfoList);
                    }, null);
                }
            }
            else
            {
                var dialog = new MyDocumentsSaveFileDialog();

                if (string.IsNullOrEmpty(options.Pattern))
                {
                    dialog.Filter = "All Files|*.*";
                }
                else
                {
                    dialog.Filter = options.Pattern;
                }

                if (!string.IsNullOrEmpty(options.InitialDirectory))
                {
                    dialog.InitialDirectory = options.InitialDirectory;
                }

                if (!string.IsNullOrEmpty(options.Title))
                {
                    dialog.Title = options.Title;
                }

                dialog.ShowModal(Host.GetExportedValue<IUserInterface>().ActiveRootVisual, (w, result) =>
                {
                    success = !dialog.Canceled;

                    if (success.HasValue
                        && success.Value)
                    {
                        if (options.OpenStream)
                        {
                            // This creates any missing directories and truncates an existing file
                            // at the chosen path.
                            Stream stream = OpenWriteStream(dialog.FullFileName);
                            fileInfoList.Add(new FileStreamInfo(dialog.FullFileName, GetFileName(dialog.FullFileName), stream));
                        }
                        else
                        {
                            fileInfoList.Add(new FileStreamInfo(dialog.FullFileName, GetFileName(dialog.FullFileName), null));
                        }
                    }

                    FinishPromptForStorageName(success, dispatcher, promptComplete, fileInfoList);
                }, null);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void FinishPromptForStorageName(bool? success, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete, List<FileStreamInfo> fileInfoList)
        {
            // Both false and null are treated as a cancel, and the callback receives a null list.
            if (!success.HasValue || !success.Value)
            {
                // success == false means the user cancelled - we handle that
                // success == null is undocumented aside from Silverlight's docs says nothing in OpenFileDialog about what NOT checking does...
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(() => promptComplete(null, null));
                }
                else
                {
                    promptComplete(null, null);
                }
            }
            else
            {
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(() => promptComplete(fileInfoList, null));
                }
                else
                {
                    promptComplete(fileInfoList, null);
                }
            }
        }

        private void ShowStandardOpenDialog(PromptForStorageNameOptions options, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete)
        {
            var dialog = new OpenFileDialog()
                {
                    Multiselect = options.MultiSelect,
                };

            if (string.IsNullOrEmpty(options.Pattern))
            {
                dialog.Filter = "All Files|*.*";
            }
            else
            {
                dialog.Filter = options.Pattern;
            }

            // Silverlight allows ShowDialog only from a user-initiated event and throws otherwise.
            // The call blocks until the dialog closes.
            bool? dialogResult = dialog.ShowDialog();

            // dialogReuslt == false means the user CANCELLED - If it's not reported, the user
            // didn't cancel, so continue to next step of restore.
            // This logic is a little odd and if in the future QA discovers a scenario where the 
            // dialog result is false, we should re-examine this case.
            if (!dialogResult.GetValueOrDefault() && dialogResult != null)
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
            
            var fileInfoList = new List<FileStreamInfo>();

            if (options.OpenStream)
            {
                foreach (FileInfo fileInfo in dialog.FileNames.Select(name => new FileInfo(name)))
                {
                    // No directory info means the file was opened from the Isolated Storage at SL
                    string canonicalName = string.Empty;
                    string resolvedCanonicalName = string.Empty;

                    // The directory is asked for only when there is no target manager or the
                    // target has this same storage type, compared by reference.
                    if (options.TargetStorageManager == null
                        || options.TargetStorageManager.StorageType == StorageType)
                    {
                        try
                        {
                            // Reading DirectoryName can throw SecurityException. The name then
                            // stays empty.
                            canonicalName = fileInfo.DirectoryName;
                        }
                        catch (System.Security.SecurityException)
                        {
                            // Directory info failure is allowed.
                        }
                    }

                    if (!string.IsNullOrEmpty(canonicalName))
                    {
                        // The full path is kept only under My Documents. Otherwise the name is
                        // emptied, but the stream is still opened.
                        string safeString = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                        resolvedCanonicalName = Path.Combine(canonicalName, fileInfo.Name);

                        if (!resolvedCanonicalName.StartsWith(safeString, StringComparison.OrdinalIgnoreCase))
                        {
                            resolvedCanonicalName = string.Empty;
                        }
                    }

                    // OpenRead returns a stream whether or not the canonical path was kept. If it
                    // fails, the streams opened for earlier files are closed and the error is passed on.
                    Stream stream;
                    try
                    {
                        stream = fileInfo.OpenRead();
                    }
                    catch (Exception err)
                    {
                        fileInfoList.ForEach(opened => opened.FileStream.Dispose());
                        if (dispatcher != null)
                        {
                            dispatcher.BeginInvoke(() => promptComplete(null, err));
                        }
                        else
                        {
                            promptComplete(null, err);
                        }

                        return;
                    }

                    fileInfoList.Add(new FileStreamInfo(resolvedCanonicalName, fileInfo.Name, stream));
                }
            }
            else
            {
                // This dialog path supports only OpenStream. Without it, this throws.
                throw new InvalidOperationException();
            }

            if (dispatcher != null)
            {
                dispatcher.BeginInvoke(() => promptComplete(fileInfoList, null));
            }
            else
            {
                promptComplete(fileInfoList, null);
            }
        }

        /// <summary>
        /// Internal method that opens a file stream for reading.
        /// </summary>
        /// <param name="name">The name of the file to open</param>
        /// <param name="openComplete">The callback to invoke when the stream is opened.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is passed to caller through parameter")]
        protected override void InternalOpenReadStream(string name, OpenStreamComplete openComplete)
        {
            // Failures go to openComplete instead of propagating. Without this, an exception on a
            // pool thread would skip the completion, and the read queue would stall.
            try
            {
                Stream stream = OpenReadStream(name);
                openComplete(stream, null);
            }
            catch (Exception err)
            {
                openComplete(null, err);
            }
        }

        /// <summary>
        /// Begins a save of an element to storage.
        /// </summary>
        /// <param name="forWho">The <see cref="Element"/> that is to be saved.</param>
        /// <param name="name">The name of the item being saved; could be a file name, definition name, etc.</param>
        /// <returns>The stream to use for saving, and maybe in the future for populating markers and other things important when saving.</returns>
        /// <remarks>This will not return until the whole save is complete, making it different than the read/load functions.  
        /// The reason there is no dispatcher/callback used is that this method should have a completely synchronous contract.</remarks>
        public override Stream BeginSave(Element forWho, string name)
        {
            try
            {
                // Only UnauthorizedAccessException becomes null, and EndSave treats null as
                // failure. Other IO errors propagate to the caller.
                Stream stream = OpenWriteStream(name);
                return stream;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// Ends a save of an element to storage.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="saveComplete">The callback to use to indicate success or failure.</param>
        /// <param name="commitComplete">The callback to use to indicate success or failure in committing any changes made during the sessions.</param>
        /// <param name="saveStream">The stream to close.</param>
        public override void EndSave(Stream saveStream, Dispatcher dispatcher, SaveComplete saveComplete, SaveComplete commitComplete)
        {
            // Disposing the stream flushes and closes it.
            if (saveStream != null)
            {
                saveStream.Dispose();
            }

            // Success only means a stream was passed in. It is false when BeginSave returned null.
            bool success = saveStream != null;
            
            if (saveComplete != null)
            {
                if (dispatcher != null)
                {
                    // saveComplete is posted before commitComplete, so on one dispatcher they run
                    // in that order with the same result.
                    dispatcher.BeginInvoke(saveComplete, success, null);
                }
                else
                {
                    saveComplete(success, null);
                }
            }

            if (commitComplete != null)
            {
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(commitComplete, success, null);
                }
                else
                {
                    commitComplete(success, null);
                }
            }
        }

        /// <summary>
        /// Deletes a file from storage.
        /// </summary>
        /// <param name="item">The <see cref="Envoy"/> to let the storage manager get the full storage path from.</param>
        /// <param name="dispatcher">The dispatcher to callback into.</param>
        /// <param name="deleteComplete">The callback to use to indicate success or failure.</param>
        /// <remarks>We don't necessarily want to delete external files we may not own, it would be good to prompt the user whether it's okay to delete it first when they're initiating the action.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any error is an error")]
        public override void DeleteProjectItem(Envoy item, Dispatcher dispatcher, SaveComplete deleteComplete)
        {
            // Only SourceFileReference items are deleted. Other envoys are left alone.
            var sourceFileReference = item as SourceFileReference;
            bool success = true;
            Exception error = null;

            if (sourceFileReference != null)
            {
                try
                {
                    // File.Delete does not throw when the file is missing.
                    File.Delete(sourceFileReference.StoragePath);
                }
                catch (Exception err)
                {
                    // Any error is an error - so no need to examine what went wrong
                    success = false;
                    error = err;
                }
            }

            if (deleteComplete != null)
            {
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(deleteComplete, success, error);
                }
                else
                {
                    deleteComplete(success, error);
                }
            }
        }

        /// <summary>
        /// Returns a value indicating whether or not the storage manager in StoragePath 0 can access the
        /// location in StoragePath 1.
        /// </summary>
        /// <param name="storageManager">The storage manager to test access against.</param>
        /// <param name="storagePath">The path to the location to test.</param>
        /// <returns><see langword="true"/> if the location is accessible; <see langword="false"/> if not.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any error is an error")]
        public override bool CanSeeLocation(IStorageManager storageManager, string storagePath)
        {
            // A null manager or one of the same storage type, compared by reference, gets the
            // prefix test. Any other manager gets false.
            if (storageManager == null
                || storageManager.StorageType == StorageType)
            {
                // normal FileDialog allows the user to pick a path somewhere else in the FS, or even a network path 
                // (maybe even hay disk), when throwing a relative location relative to our, we need to check to see if that's valid
                string safeString = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                // The test is a case-insensitive string prefix match against My Documents.
                if (storagePath.StartsWith(safeString, StringComparison.OrdinalIgnoreCase))
                {
                    // location is relative to this storage manager
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Gets the current directory from this storage manager.
        /// </summary>
        /// <returns>The default initial directory.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public string GetCurrentDirectory()
        {
            // This is the same as DefaultInitialDirectory, so it can be empty.
            return DefaultInitialDirectory;
        }

        /// <summary>
        /// Gets the directory a path points to.
        /// </summary>
        /// <param name="path">The path to evaluate.</param>
        /// <returns>The directory <paramref name="path"/> points to, if <paramref name="path"/> is a file; 
        /// <paramref name="path"/> if <paramref name="path"/> is a directory; or <see cref="string.Empty"/> if 
        /// <paramref name="path"/> does not exist or is not a valid path.</returns>
        public override string GetDirectory(string path)
        {
            // Only paths under My Documents give a directory. Any other path gives an empty
            // string.
            if (CanSeeLocation(this, path))
            {
                return Path.GetDirectoryName(path); 
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the file name that a path points to.
        /// </summary>
        /// <param name="storagePath">The path to evaluate.</param>
        /// <returns>The file name part of <paramref name="storagePath"/>, or <see cref="string.Empty"/> if the file 
        /// name cannot be determined.</returns>
        public override string GetFileName(string storagePath)
        {
            // A path ending in a separator gives an empty name.
            return Path.GetFileName(storagePath);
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
        public override bool FileExists(string fileName, string relativePathRoot)
        {
            // A rooted name is checked as given. A relative name is joined to relativePathRoot, or
            // to the current directory when that is empty.
            if (!Path.IsPathRooted(fileName))
            {
                if (!string.IsNullOrEmpty(relativePathRoot))
                {
                    fileName = Path.Combine(relativePathRoot, fileName);
                }
                else
                {
                    fileName = Path.Combine(GetCurrentDirectory(), fileName);
                }
            }

            // File.Exists returns false, without throwing, for a null name, a directory, or a path
            // that cannot be read.
            return File.Exists(fileName);
        }
    }
}
