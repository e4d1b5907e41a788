/*
 * Keeps the active project's list of recorded data files in step with the disk and notifies
 * listeners of file and project changes. Callers report operations through HandleFileOperation and
 * ask for deletes, renames and removals. Each tracked path and its creation time is held by the
 * project's RecordedLocationManager. The folders holding those files are watched recursively by
 * FileSystemWatcher instances, whose callbacks turn created, deleted and renamed entries into
 * events. A change of the document manager's active project swaps the manager, can drop all
 * watchers, and replays the tracked files as FileAdded events.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
    using Resources = NationalInstruments.ConfigurationUI.DataFilesPane.Resources;

    /// <summary>
    /// Service to make changes on files and projects files and notify subscribers with certain <see cref="EventHandler"/>s
    /// </summary>
    [Export(typeof(FileAndProjectOperationsService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FileAndProjectOperationsService
    {
        /// <summary>
        /// Recursive watchers, one per base folder; AddFileSystemWatcher keeps them from nesting,
        /// so no folder is watched twice.
        /// </summary>
        private readonly IList<FileSystemWatcher> _fileSystemWatchers = new List<FileSystemWatcher>();
        /// <summary>
        /// Paths whose deletion was started through the public DeleteFile. The Deleted callback
        /// uses this to tell its own deletions, whose tracked entry is dropped, from outside
        /// deletions, whose entry is kept.
        /// </summary>
        private readonly IList<string> _filesBeingDeleted = new List<string>();
        /// <summary>
        /// Can be null, because GetRecordedLocationManager may return null; only some members guard
        /// against that.
        /// </summary>
        private RecordedLocationManager _recordedLocationManager;
        /// <summary>
        /// Set on the first handled notification, so later "DocumentOpened" notifications are
        /// ignored and only ActiveProject changes re-resolve the manager.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Occurs when the project path changed
        /// </summary>
        public event EventHandler<ProjectOperationEventArgs> ProjectOperationEvent;

        /// <summary>
        /// Occurs when a new file be created or an existing file be added
        /// </summary>
        public event EventHandler<FileOperationEventArgs> FileOperationEvent;

        /// <summary>
        /// Occurs when a existing file been renamed
        /// </summary>
        public event EventHandler<RenamedFileOperationEventArgs> RenamedFileOperationEvent;

        /// <summary>
        /// Gets all Filepaths and creation time know by this manager
        /// </summary>
        public IDictionary<string, DateTime> FilePathsAndCreationTime => _recordedLocationManager?.FilePathsAndCreationTime;

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public FileAndProjectOperationsService([Import] ICompositionHost host)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            // A weak handler, so the document manager's event does not keep this service alive.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(documentManager, nameof(documentManager.PropertyChanged), DocumentManager_PropertyChanged);
            // Assumes an active project exists at construction; later project switches are picked
            // up in DocumentManager_PropertyChanged.
            _recordedLocationManager = RecordedLocationManager.GetRecordedLocationManager(documentManager.ActiveProject.EnvoyManagerSettings);
        }

        /// <summary>
        /// Informs all subscriber about an current file operation.
        /// </summary>
        public void HandleFileOperation(string fullFileName, FileOperationType fileOperationType)
        {
            // Listeners are notified before the null check, so they hear about the operation even
            // when no manager is available to track the file.
            OnFileOperationEvent(fileOperationType, fullFileName);
            if (_recordedLocationManager == null)
            {
                return;
            }
            // Watching the file's folder lets later deletes and renames of this file raise events;
            // a folder already under a watched folder adds nothing.
            AddFileSystemWatcher(LongPath.GetDirectoryName(fullFileName));
            if (fileOperationType == FileOperationType.RecordingStarted || fileOperationType == FileOperationType.ExportingStarted || fileOperationType == FileOperationType.FileCaptured)
            {
                // The old entry is removed first so the dictionary ends up holding this file's
                // current creation time. Other operation types, such as OperationCompleted, only
                // notify and watch.
                if (_recordedLocationManager.FilePathsAndCreationTime.ContainsKey(fullFileName))
                {
                    _recordedLocationManager.RemoveFile(fullFileName);
                }
                _recordedLocationManager.AddFile(fullFileName, LongPathFile.GetCreationTime(fullFileName));
            }
        }
        
        /// <summary>
        /// Deletes the file located at the specified fileName, if it exists.
        /// </summary>
        /// <param name="fullFileName">Path to the file to be deleted, must be a valid absolute file path</param>
        public void DeleteFile(string fullFileName)
        {
            if (LongPathFile.Exists(fullFileName))
            {
                // Registered before the file is recycled, because the watcher's Deleted callback
                // can arrive before the call returns. On failure it is taken out again, so a later
                // outside deletion keeps the entry.
                _filesBeingDeleted.Add(fullFileName);
                if (!DeleteFile(fullFileName, true))
                {
                    _filesBeingDeleted.Remove(fullFileName);
                }
            }
        }

        /// <summary>
        /// Removes the file located at the specified fileName from the project.
        /// </summary>
        /// <param name="fullFileName">Path to the file to be removed, must be a valid absolute file path</param>
        public void RemoveFileFromProject(string fullFileName)
        {
            // Needs a non-null manager; the event is raised only for a path that was tracked.
            if (_recordedLocationManager.FilePathsAndCreationTime.ContainsKey(fullFileName))
            {
                _recordedLocationManager.RemoveFile(fullFileName);
                OnFileOperationEvent(FileOperationType.FileRemovedFromProject, fullFileName);
            }
        }

        /// <summary>
        /// Rename the file located at the <paramref name="oldFullFileName"/> to <paramref name="newFullFileName"/>. If the operation fails, the reason is shown in a message box.
        /// </summary>
        /// <param name="oldFullFileName">The old file name to be renamed, must be a valid absolute file path</param>
        /// <param name="newFullFileName">The new file name, must be a valid absolute file path</param>
        /// <returns>The operation was successful or not</returns>
        public bool RenameFile(string oldFullFileName, string newFullFileName)
        {
            // The tracked entry is not updated here; the watcher's Renamed callback moves it to
            // the new path and renames the "_index" companion.
            return RenameFile(oldFullFileName, newFullFileName, true);
        }

        /// <summary>
        /// Open the Windows Explorer and select the file
        /// </summary>
        /// <param name="path">The path of the file to be opend in the Windows Explorer, must be a valid absolute file path</param>
        public void ShowFileInFileExplorer(string path)
        {
            // Does nothing while GlobalTestingState reports test code.
            if (!GlobalTestingState.IsInTestCode)
            {
                ProjectExplorerViewModelUtilities.OpenFolderAndSelectFile(path);
            }
        }

        /// <summary>
        /// Removes all entries of registered file paths and creation time, which can not be displayed in the files pane
        /// </summary>
        public void RemoveUnsupportedFiles()
        {
            // Prunes the manager's dictionary directly, without raising any event for the removed
            // paths.
            _recordedLocationManager?.FilePathsAndCreationTime.RemoveKeysWhere(key => !DataFilesPaneFileItemFactory.HasSupportedFileExtension(key));
        }

        /// <summary>
        /// Requests an update if registered files are still available on the file system - if not <see cref="FileOperationEvent"/> with <see cref="FileOperationType.FileIsMissing"/> is triggered.
        /// </summary>
        public void RequestUpdateOnFileAvailability()
        {
            if (_recordedLocationManager == null)
            {
                return;
            }
            // Each missing file raises FileIsMissing and loses its "_index" companion, but keeps
            // its tracked entry.
            foreach (var filePath in _recordedLocationManager.FilePathsAndCreationTime)
            {
                CheckFileIsOkay(filePath.Key);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="ProjectOperationEvent"/>
        /// </summary>
        protected virtual void OnProjectOperationEvent(ProjectOperationType operationType)
        {
            ProjectOperationEvent?.Invoke(this, new ProjectOperationEventArgs(operationType));
        }

        /// <summary>
        /// Raises the <see cref="FileOperationEvent"/>
        /// </summary>
        protected virtual void OnFileOperationEvent(FileOperationType operationType, string file)
        {
            FileOperationEvent?.Invoke(this, new FileOperationEventArgs(operationType, file));
        }

        /// <summary>
        /// Raises the <see cref="FileOperationEvent"/>
        /// </summary>
        protected virtual void OnFileOperationEvent(FileOperationType operationType, string file, DateTime fileCreationTime)
        {
            FileOperationEvent?.Invoke(this, new FileOperationEventArgs(operationType, file, fileCreationTime));
        }

        /// <summary>
        /// Raises the <see cref="RenamedFileOperationEvent"/>
        /// </summary>
        protected virtual void OnRenamedFileOperationEvent(FileOperationType operationType, string oldFilePath, string newFilePath)
        {
            // The arguments are passed as new path, then old path, to match the event args
            // constructor (fileName, oldFileName).
            RenamedFileOperationEvent?.Invoke(this, new RenamedFileOperationEventArgs(operationType, newFilePath, oldFilePath));
        }

        private void DocumentManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on every ActiveProject change, and once on the first "DocumentOpened" if no
            // ActiveProject change came first.
            if (e.PropertyName == nameof(IDocumentManager.ActiveProject) || (!_isInitialized && e.PropertyName == "DocumentOpened"))
            {
                _isInitialized = true;
                var documentManager = (IDocumentManager)sender;
                var recordedLocationManager = RecordedLocationManager.GetRecordedLocationManager(documentManager.ActiveProject.EnvoyManagerSettings);
                // Switching to the default project, or to one with another manager, ends the old
                // project: listeners are told it closed and all watchers are disposed. A switch
                // that keeps the same manager keeps the existing watchers.
                if (documentManager.ActiveProject.IsDefault || recordedLocationManager != _recordedLocationManager)
                {
                    OnProjectOperationEvent(ProjectOperationType.ProjectClosed);
                    ClearAllFileSystemWatcher();
                }
                _recordedLocationManager = recordedLocationManager;
                if (_recordedLocationManager == null)
                {
                    return;
                }
                // Each base folder is watched again; folders that do not exist or sit under
                // another watched folder get no watcher of their own.
                foreach (var folderPath in _recordedLocationManager.BaseFolderPaths)
                {
                    AddFileSystemWatcher(folderPath);
                }
            }
            // Still reached after the null early return only for DocumentOpened. For ActiveProject, a
            // null manager has already returned above.
            if (e.PropertyName == nameof(IDocumentManager.ActiveProject))
            {
                // Replays every tracked file to listeners with its stored creation time, then
                // reports any file no longer on disk as missing.
                foreach (var filePathAndCreationTime in _recordedLocationManager.FilePathsAndCreationTime)
                {
                    OnFileOperationEvent(FileOperationType.FileAdded, filePathAndCreationTime.Key, filePathAndCreationTime.Value);
                    CheckFileIsOkay(filePathAndCreationTime.Key);
                }
            }
        }

        /// <summary>
        /// The flag only decides whether a message box is shown. Nothing is rethrown, and the
        /// result is true only when RecycleFile returned.
        /// </summary>
        private bool DeleteFile(string fullFileName, bool throwException)
        {
            if (LongPathFile.Exists(fullFileName))
            {
                // FileNotFoundException must be caught before IOException, from which it derives.
                // It covers a file that vanished after the Exists check, and it fails silently
                // even when notification is requested.
                try
                {
                    FileUtilities.RecycleFile(fullFileName);
                    return true;
                }
                catch (FileNotFoundException)
                {
                }
                catch (IOException)
                {
                    // I/O failures and denied access can tell the user. A missing file fails
                    // silently.
                    if (throwException)
                    {
                        NIMessageBox.Show(Resources.LocalizedStrings.CannotDeleteFileBody, Resources.LocalizedStrings.CannotDeleteFileHeader);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    if (throwException)
                    {
                        NIMessageBox.Show(Resources.LocalizedStrings.CannotDeleteFileBody, Resources.LocalizedStrings.CannotDeleteFileHeader);
                    }
                }
            }
            return false;
        }

        private bool RenameFile(string oldFullFileName, string newFullFileName, bool showNotification)
        {
            // A null path or a missing source fails silently with false. An existing target is
            // never overwritten: it shows a message when notification is on.
            if (oldFullFileName != null && newFullFileName != null && LongPathFile.Exists(oldFullFileName))
            {
                try
                {
                    if (!LongPathFile.Exists(newFullFileName))
                    {
                        return MoveFile(oldFullFileName, newFullFileName, showNotification);
                    }
                    if (showNotification)
                    {
                        NIMessageBox.Show(Resources.LocalizedStrings.CannotRenameNameAlreadyExists, Resources.LocalizedStrings.CannotRenameFileHeader);
                    }
                }
                catch (ArgumentException)
                {
                    if (showNotification)
                    {
                        NIMessageBox.Show(Resources.LocalizedStrings.CannotRenameInvalidFileName, Resources.LocalizedStrings.CannotRenameFileHeader);
                    }
                }
            }
            return false;
        }

        private bool MoveFile(string oldFullFileName, string newFullFileName, bool showNotification)
        {
            // Only a general IOException shows a message. PathTooLongException, which derives from
            // IOException and so must be caught first, as well as denied access and unsupported
            // paths, return false silently.
            try
            {
                LongPathFile.Move(oldFullFileName, newFullFileName);
                return true;
            }
            catch (PathTooLongException)
            {
            }
            catch (IOException)
            {
                if (showNotification)
                {
                    NIMessageBox.Show(Resources.LocalizedStrings.CannotRenameFileBody, Resources.LocalizedStrings.CannotRenameFileHeader);
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (NotSupportedException)
            {
            }
            return false;
        }
        
        /// <summary>
        /// True when the path equals or lies under any watched folder; IsSubFolderOf treats equal
        /// paths as sub folders.
        /// </summary>
        private bool FolderIsSubFolder(string path)
        {
            var folderPaths = _fileSystemWatchers.Select(w => w.Path);
            foreach (var basePath in folderPaths)
            {
                if (path.IsSubFolderOf(basePath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects every watched folder that lies under the given path; the result is empty, not
        /// null, when there are none.
        /// </summary>
        private bool FolderIsParentFolder(string path, out IList<string> child)
        {
            child = new List<string>();
            var folderPaths = _fileSystemWatchers.Select(w => w.Path);
            foreach (var childPath in folderPaths)
            {
                if (childPath.IsSubFolderOf(path))
                {
                    child.Add(childPath);
                }
            }
            if (child.Any())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the file and its "_index" companion are handled here; the tracked entry stays, so
        /// the file can later be reported as recovered.
        /// </summary>
        private void CheckFileIsOkay(string file)
        {
            if (!LongPathFile.Exists(file))
            {
                OnFileOperationEvent(FileOperationType.FileIsMissing, file);
                DeleteFile(file + "_index", false);
            }
        }

        /// <summary>
        /// A tracked path that appears again on disk, by creation or by a rename onto it, counts as
        /// recovered; untracked paths are ignored.
        /// </summary>
        private void CheckIfFileWasRecovered(string file)
        {
            if (_recordedLocationManager.FilePathsAndCreationTime.ContainsKey(file))
            {
                OnFileOperationEvent(FileOperationType.FileRecovered, file);
            }
        }
        
        /// <summary>
        /// Handlers are detached and the watchers are stopped and disposed.
        /// </summary>
        private void ClearAllFileSystemWatcher()
        {
            // Handlers are detached before disposal so no queued callback reaches this service for
            // the old project.
            foreach (var watcher in _fileSystemWatchers)
            {
                watcher.Created -= FileSystemWatcher_Created;
                watcher.Renamed -= FileSystemWatcher_Renamed;
                watcher.Deleted -= FileSystemWatcher_Deleted;
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            _fileSystemWatchers.Clear();
        }

        private void RemoveFileSystemWatcher(string path)
        {
            // Matches the exact, case-sensitive path string. The only caller passes paths read
            // from the watchers themselves, so a match exists.
            var watcher = _fileSystemWatchers.FirstOrDefault(w => w.Path.Equals(path));
            watcher.Created -= FileSystemWatcher_Created;
            watcher.Renamed -= FileSystemWatcher_Renamed;
            watcher.Deleted -= FileSystemWatcher_Deleted;
            _fileSystemWatchers.Remove(watcher);
            watcher.EnableRaisingEvents = false;
            watcher.Dispose();
        }

        private void AddFileSystemWatcher(string path)
        {
            // Duplicate paths are skipped by exact string comparison, before the costlier folder
            // checks.
            if (!_fileSystemWatchers.Any(w => w.Path.Equals(path)))
            {
                if (!LongPathDirectory.Exists(path))
                {
                    return;
                }
                // A watcher on an ancestor already covers this folder through
                // IncludeSubdirectories.
                if (FolderIsSubFolder(path))
                {
                    return;
                }
                // Example: with C:\Data\Run1 watched, adding C:\Data removes the Run1 watcher and
                // base folder, so that one recursive watcher on C:\Data replaces it.
                if (FolderIsParentFolder(path, out var childPath))
                {
                    foreach (var child in childPath)
                    {
                        RemoveFileSystemWatcher(child);
                        // Relies on a non-null manager; both callers of this method return early
                        // when it is null.
                        _recordedLocationManager.RemoveBaseFolder(child);
                    }
                }
                var fileWatcher = new FileSystemWatcher
                {
                    IncludeSubdirectories = true
                };
                fileWatcher.Created += FileSystemWatcher_Created;
                fileWatcher.Renamed += FileSystemWatcher_Renamed;
                fileWatcher.Deleted += FileSystemWatcher_Deleted;
                // Handlers are attached and the path set before EnableRaisingEvents, so no event
                // is missed once watching starts. With the default filter, every file under the
                // folder is reported.
                fileWatcher.Path = path;

                fileWatcher.EnableRaisingEvents = true;
                _fileSystemWatchers.Add(fileWatcher);
                // Keeps the manager's base folder list in step with the watchers, so the folder is
                // watched again when the project is reopened.
                if (!_recordedLocationManager.BaseFolderPaths.Contains(path))
                {
                    _recordedLocationManager.AddBaseFolder(path);
                }
            }
        }

        /// <summary>
        /// Fires for every new entry under any watched folder; CheckIfFileWasRecovered filters out
        /// the untracked ones.
        /// </summary>
        private void FileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            CheckIfFileWasRecovered(e.FullPath);
        }

        private void FileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // Untracked paths, including "_index" companions, are ignored.
            if (_recordedLocationManager.FilePathsAndCreationTime.ContainsKey(e.FullPath))
            {
                // Only deletions started by DeleteFile drop the tracked entry; an outside deletion
                // keeps it, so a restored file can be reported as recovered.
                if (_filesBeingDeleted.Contains(e.FullPath))
                {
                    _recordedLocationManager.RemoveFile(e.FullPath);
                    _filesBeingDeleted.Remove(e.FullPath);
                }
                OnFileOperationEvent(FileOperationType.FileDeleted, e.FullPath);
                // The companion is removed without any message box.
                DeleteFile(e.FullPath + "_index", false);
            }
        }

        private void FileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // Renaming to an extension the files pane cannot show counts as removing the old file
            // from the project; RemoveFileFromProject acts only if the old path was tracked.
            if (!DataFilesPaneFileItemFactory.HasSupportedFileExtension(e.FullPath))
            {
                RemoveFileFromProject(e.OldFullPath);
                return;
            }
            if (_recordedLocationManager.FilePathsAndCreationTime.ContainsKey(e.OldFullPath))
            {
                // The old entry goes, listeners hear of the rename, and the new path is tracked
                // with its creation time. The "_index" companion is renamed silently to follow the
                // data file.
                _recordedLocationManager.RemoveFile(e.OldFullPath);
                OnRenamedFileOperationEvent(FileOperationType.FileRenamed, e.OldFullPath, e.FullPath);
                _recordedLocationManager.AddFile(e.FullPath, LongPathFile.GetCreationTime(e.FullPath));
                RenameFile(e.OldFullPath + "_index", e.FullPath + "_index", false);
            }
            else
            {
                // An untracked old name may have been renamed onto a tracked path that was
                // missing, which then counts as recovered.
                CheckIfFileWasRecovered(e.FullPath);
            }
        }
    }
}
