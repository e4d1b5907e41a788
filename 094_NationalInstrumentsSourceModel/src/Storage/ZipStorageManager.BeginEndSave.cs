using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.Core.Platform;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
namespace NationalInstruments.SourceModel.Storage
{
    public partial class ZipStorageManager
    {
        /// <summary>
        /// These three fields are guarded by _batchSaveLock. While the flag is set, commit
        /// callbacks are queued and the backing-store write is put off until EndBatchSave.
        /// </summary>
        bool _hasBatchSaveInProgress = false;
        object _batchSaveLock = new object();
        Queue<BatchCommitCompleteDelegate> _batchCommitCompleteQueue = new Queue<BatchCommitCompleteDelegate>();

        /// <summary>
        /// This holds one deferred commit callback together with the dispatcher it must be raised
        /// on.
        /// </summary>
        private class BatchCommitCompleteDelegate
        {
            public BatchCommitCompleteDelegate(Dispatcher dispatcher, SaveComplete commitComplete)
            {
                _dispatcher = dispatcher;
                _commitComplete = commitComplete;
            }

            public void Post(bool success, Exception error)
            {
                // A null callback makes Post do nothing.
                if (_commitComplete != null)
                {
                    if (_dispatcher != null)
                    {
                        // With a dispatcher, the callback is marshalled and runs asynchronously on
                        // that dispatcher's thread; without one it runs inline on the caller's
                        // thread.
                        _dispatcher.BeginInvoke(_commitComplete, success, error);
                    }
                    else
                    {
                        _commitComplete(success, error);
                    }
                }
            }

            SaveComplete _commitComplete;
            Dispatcher _dispatcher;
        }

        /// <summary>
        /// Memory stream that remembers the name of the file it is written for
        /// </summary>
        private class NamedMemoryStream : MemoryStream
        {
            public NamedMemoryStream(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }

        /// <summary>
        /// Saves the in-memory zip file to the backing storage manager, if appropriate
        /// </summary>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events</param>
        /// <param name="saveComplete">Called when the operation is finished</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage", Justification = "TODO")]
        private void SaveZip(Dispatcher dispatcher, SaveComplete saveComplete)
        {
            // This check has an empty body, so it has no effect at present.
            AssertPermissionToWriteToBackingStorage();
            // Only save if we have actual zip data stored in memory
            if (_zipStream != null)
            {
                // Without a backing manager or filename, or during a memory-only save, the archive
                // stays in memory and the save is still reported as successful.
                if (BackingStorageManager != null && !string.IsNullOrEmpty(BackingStorageFilename)
                    && !SavingToMemoryOnlyInProgress)
                {
                    // A null stream from the backing manager is reported as a failure with no
                    // exception.
                    System.IO.Stream outputStream = BackingStorageManager.BeginSave(null,
                        BackingStorageFilename);
                    if (outputStream != null)
                    {
                        // Copy our zip stream out to the destination
                        _zipStream.Position = 0;
                        _zipStream.CopyTo(outputStream);
                        // The backing manager's EndSave raises saveComplete as the commit
                        // callback.
                        BackingStorageManager.EndSave(outputStream, dispatcher, null, saveComplete);
                    }
                    else
                    {
                        if (saveComplete != null)
                        {
                            // This failure path calls back synchronously, even when a dispatcher
                            // was given.
                            saveComplete(false, null);
                        }
                    }
                }
                else
                {

                    if (saveComplete != null)
                    {
                        if (dispatcher != null)
                        {
                            dispatcher.BeginInvoke(saveComplete, true, null);
                        }
                        else
                        {
                            saveComplete(true, null);
                        }
                    }
                }
            }
            else
            {
                // SaveZip throws when no archive has been loaded.
                throw new InvalidOperationException(
                    "ZIP file not initialized (SetZipStorage has not been called)");
            }
        }

        /// <summary>
        /// Starts a batch save; commits are queued until the batch save ends.
        /// </summary>
        public override void BeginBatchSave()
        {
            AssertPermissionToWriteToBackingStorage();
            lock (_batchSaveLock)
            {
                // Only a flag is set, and calls are not counted. A nested Begin followed by an End
                // closes the whole batch.
                _hasBatchSaveInProgress = true;
            }
        }

        /// <summary>
        /// Ends a batch save, writes the zip to the backing storage and notifies all queued commits.
        /// </summary>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events</param>
        /// <param name="commitComplete">Called when the commit is completed</param>
        public override void EndBatchSave(Dispatcher dispatcher, SaveComplete commitComplete)
        {
            BatchCommitCompleteDelegate[] queuedCommits;
            lock (_batchSaveLock)
            {
                // The batch ends before the write starts, so commits made while it is still
                // pending save on their own rather than joining this batch.
                queuedCommits = _batchCommitCompleteQueue.ToArray();
                _batchCommitCompleteQueue.Clear();
                _hasBatchSaveInProgress = false;
            }
            // SaveZip runs with a null dispatcher, so this lambda runs on whichever thread the
            // backing manager completes on. Dispatching is therefore done here for each callback.
            SaveZip(null, (success, error) =>
            {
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
                // Every queued commit receives the same result as the single combined write.
                foreach (BatchCommitCompleteDelegate queuedCommit in queuedCommits)
                {
                    queuedCommit.Post(success, error);
                }
            });
        }
        
        #region Idioms that tests are taking advantage of
        /// <summary>
        /// Gets or sets a value indicating whether a user initiated save operation is in progress.
        /// </summary>
        /// <value>
        /// <c>true</c> if a user initiated save operation is in progress; otherwise, <c>false</c>.
        /// </value>
        public bool UserInitiatedSaveInProgress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [saving to memory only in progress].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [saving to memory only in progress]; otherwise, <c>false</c>.
        /// </value>
        public bool SavingToMemoryOnlyInProgress { get; set; }

        private void AssertPermissionToWriteToBackingStorage()
        {
            // The body is empty, so this check never blocks a write.
            if (!FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled && !UserInitiatedSaveInProgress && !SavingToMemoryOnlyInProgress)
            {
            }
        }
        #endregion

        /// <summary>
        /// Begins the save operation.
        /// </summary>
        /// <param name="forWho">Name of the document storage element.</param>
        /// <param name="name">The filename to save to.</param>
        /// <returns>A save stream to write to</returns>
        public override Stream BeginSave(Element forWho, string name)
        {
            // If we don't have ZIP save privileges because of idioms...
            if (!FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled && !UserInitiatedSaveInProgress
                && !SavingToMemoryOnlyInProgress)
            {
            }

            // Nothing is stored until EndSave is called with this same stream.
            return new NamedMemoryStream(name);
        }

        /// <summary>
        /// Ends saving and writes the backing data.
        /// </summary>
        /// <param name="saveStream">The save stream to commit (re-usals will cause unhandled exceptions). </param>
        /// <param name="dispatcher">Dispatcher to raise completion events on, if needed.</param>
        /// <param name="saveComplete">Called when the save operation is completed</param>
        /// <param name="commitComplete">Called when the commit is completed</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage", Justification = "TODO")]
        public override void EndSave(Stream saveStream, Dispatcher dispatcher, SaveComplete saveComplete, SaveComplete commitComplete)
        {
            if (_zipFile != null)
            {
                // Only streams created by BeginSave are accepted.
                NamedMemoryStream namedMemoryStream = saveStream as NamedMemoryStream;
                if (namedMemoryStream == null)
                {
                    throw new ArgumentException("Invalid stream passed to EndSave", "saveStream");
                }

                Exception exception = null;
                try
                {
                    _zipFile.BeginUpdate();
                    // FindEntry ignores case, so an entry whose name differs only in case is
                    // replaced.
                    int existingIndex = _zipFile.FindEntry(namedMemoryStream.Name, true);
                    bool performingUpdate = (existingIndex > -1);
                    if (performingUpdate)
                    {
                        // If we have an existing file to replace, remove it first
                        _zipFile.Delete(_zipFile[existingIndex]);
                    }
                    bool encrypted = true;
                    _zipFile.Add(new InMemoryStaticDataSource(
                        namedMemoryStream.ToArray()),
                        namedMemoryStream.Name,
                        CompressionMethod.Deflated,
                        encrypted);
                    // Only a ZipException is caught. Any other exception reaches the caller, and
                    // no callbacks run.
                    _zipFile.CommitUpdate();
                }
                catch (ZipException e)
                {
                    exception = e;
                }
                finally
                {
                    // The save stream is disposed whether or not the update succeeded, so it
                    // cannot be used again.
                    namedMemoryStream.Dispose();
                }
            
                bool result = (exception == null);
                Action playLocalUpdate = () =>
                {
                    // Only a successful update reaches the backing store. A failure goes straight
                    // to commitComplete with the exception.
                    if (result && FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
                    {
                        bool doSave = true;
                        lock (_batchSaveLock)
                        {
                            if (_hasBatchSaveInProgress)
                            {
                                // During a batch, this commit's callback waits until EndBatchSave
                                // has written the archive.
                                _batchCommitCompleteQueue.Enqueue(new BatchCommitCompleteDelegate(dispatcher, commitComplete));
                                doSave = false;
                            }
                        }
                        if (doSave)
                        {
                            SaveZip(dispatcher, commitComplete);
                        }
                    }
                    else
                    {
                        if (commitComplete != null)
                        {
                            if (dispatcher != null)
                            {
                                dispatcher.BeginInvoke(commitComplete, result, exception);
                            }
                            else
                            {
                                commitComplete(result, exception);
                            }
                        }
                    }

                    // saveComplete covers only the in-memory update and is raised regardless of
                    // the backing write.
                    if (saveComplete != null)
                    {
                        if (dispatcher != null)
                        {
                            dispatcher.BeginInvoke(saveComplete, result, exception);
                        }
                        else
                        {
                            saveComplete(result, exception);
                        }
                    }
                };

                playLocalUpdate();
            }
            else
            {
                throw new InvalidOperationException(
                    "ZIP file not initialized (SetZipStorage has not been called)");
            }
        }
        #region hack to cache writes so we can use a native XBA’s contents properly in a single zip file
        /// <summary>
        /// Opens read stream synchronously.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="openComplete">The open complete.</param>
        public void OpenReadStreamSynchronously(string name, OpenStreamComplete openComplete)
        {
            // This just forwards to InternalOpenReadStream, which calls openComplete before it
            // returns.
            InternalOpenReadStream(name, openComplete);
        }

        /// <summary>
        /// Opens an input stream to the contents of the given filename in storage
        /// </summary>
        /// <param name="name">File to read</param>
        /// <param name="openComplete">Callback to be invoked when the data is available</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage", Justification = "TODO")]
        protected override void InternalOpenReadStream(string name, OpenStreamComplete openComplete)
        {
            if (_zipFile != null)
            {
                Exception ioException = null;
                Stream outputStream = null;
                ZipEntry fileToRead = _zipFile.GetEntry(name);
                if (fileToRead != null)
                {
                    // The stream is read straight from the in-memory archive.
                    outputStream = _zipFile.GetInputStream(fileToRead);
                }
                else
                {
                    // A missing entry is reported through the callback with a null stream; no
                    // exception is thrown.
                    ioException = new System.IO.IOException("Couldn't read file: " + name);
                }
                if (openComplete != null)
                {
                    openComplete(outputStream, ioException);
                }
            }
            else
            {
                throw new InvalidOperationException(
                    "ZIP file not initialized (SetZipStorage has not been called)");
            }
        }

        #endregion
        /// <summary>
        /// Deletes the project item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events.</param>
        /// <param name="deleteComplete">The delete complete.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage", Justification = "TODO")]
        public override void DeleteProjectItem(Envoy item, Dispatcher dispatcher, SaveComplete deleteComplete)
        {
            IReferencedFileProjectItem referencedFile = item as IReferencedFileProjectItem;
            if (referencedFile != null)
            {
                // Referenced files are stored under StoragePath, while other items are matched by
                // name.
                DeleteFileFromZip(referencedFile.StoragePath, dispatcher, deleteComplete);
            }
            else if (item.DocumentTypeIdentifier == "NationalInstruments.ExternalFileSupport.Modeling.ExternalFileType")
            {
                //External file items are FileLinks in the project and thus need to be manually deleted out of our ZIP.
                DeleteFileFromZip(item.Name.ToString(), dispatcher, deleteComplete);
            }
        }

        /// <summary>
        /// Deletes a file from the project’s ZIP.
        /// </summary>
        /// <param name="storagePath">storage path.</param>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events.</param>
        /// <param name="deleteComplete">The delete complete.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage", Justification = "TODO")]
        public void DeleteFileFromZip(string storagePath, Dispatcher dispatcher, SaveComplete deleteComplete)
        {
            if (_zipFile != null)
            {
                if (!string.IsNullOrEmpty(storagePath))
                {
                    Exception caughtException = null;

                    try
                    {
                        _zipFile.BeginUpdate();
                        // Deleting a name that is not in the archive is expected to raise a
                        // ZipException, which is then reported through deleteComplete.
                        _zipFile.Delete(storagePath);
                        _zipFile.CommitUpdate();
                    }
                    catch (ZipException e)
                    {
                        caughtException = e;
                    }

                    bool result = caughtException == null;
                    if (result && FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
                    {
                        bool doSave = true;
                        lock (_batchSaveLock)
                        {
                            if (_hasBatchSaveInProgress)
                            {
                                _batchCommitCompleteQueue.Enqueue(new BatchCommitCompleteDelegate(dispatcher, deleteComplete));
                                doSave = false;
                            }
                        }
                        if (doSave)
                        {
                            SaveZip(dispatcher, deleteComplete);
                        }
                    }
                    else
                    {
                        if (deleteComplete != null)
                        {
                            if (dispatcher != null)
                            {
                                dispatcher.BeginInvoke(deleteComplete, result, caughtException);
                            }
                            else
                            {
                                deleteComplete(result, caughtException);
                            }
                        }
                    }
                }
                else
                {
                    if (deleteComplete != null)
                    {
                        // An empty path counts as a successful delete and is reported
                        // synchronously, without the dispatcher.
                        deleteComplete(true, null);
                    }
                }

            }
            else
            {
                throw new InvalidOperationException("ZIP file not initialized (SetZipStorage has not been called)");
            }
        }

        /// <summary>
        /// Projects the item renamed.
        /// </summary>
        /// <param name="oldFullStoragePath">old full storage path.</param>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events.</param>
        /// <param name="renameComplete">The rename complete.</param>
        public override void ProjectItemRenamed(string oldFullStoragePath, Dispatcher dispatcher, SaveComplete renameComplete)
        {
            // A rename only deletes the old entry; the new one is expected to be written through a
            // normal save.
            DeleteFileFromZip(oldFullStoragePath, dispatcher, renameComplete);
        }
        #region GetAndCacheCustomDlg related method implementation
        /// <summary>
        /// Files the exists.
        /// </summary>
        /// <param name="fileName">File to check for existence.</param>
        /// <param name="relativePathRoot">The relative path root.</param>
        /// <returns>True if the file name is found in our ZIP.</returns>
        public override bool FileExists(string fileName, string relativePathRoot)
        {
            if (string.IsNullOrEmpty(fileName) || _zipFile == null)
            {
                return false;
            }

            // A match is either the exact name or the name combined with relativePathRoot, and
            // both comparisons are case-sensitive.
            return Filenames.Where(s => s == fileName
                    || (relativePathRoot != null && s == System.IO.Path.Combine(relativePathRoot, fileName))).Count() > 0;
        }

        /// <summary>
        /// Gets the directory.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>Directory based on path.</returns>
        public override string GetDirectory(string path)
        {
            //Return a system.io directory
            return System.IO.Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="storagePath">The path.</param>
        /// <returns>Name of the file.</returns>
        public override string GetFileName(string storagePath)
        {
            //Return a system.io file name.
            return System.IO.Path.GetFileName(storagePath);
        }
        #endregion
        /// <summary>
        /// Renames the item in zip.
        /// </summary>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name to use.</param>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events.</param>
        /// <param name="renameComplete">The rename complete.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SetZipStorage", Justification = "TODO")]
        public void RenameItemInZip(string oldName, string newName, Dispatcher dispatcher, SaveComplete renameComplete)
        {
            if (_zipFile != null)
            {
                // If oldName is missing, the throw happens before any update is begun.
                ZipEntry fileToRename = _zipFile.GetEntry(oldName);
                if (fileToRename == null)
                {
                    throw new ArgumentException("File to rename does not exist in ZIP", "oldName");
                }
                _zipFile.BeginUpdate();
                Stream inputStream = _zipFile.GetInputStream(fileToRename);
                // The entry's contents are copied out before Delete, because the entry can no
                // longer be read after it is removed.
                using (MemoryStream zipStream = GetMemoryStream(inputStream))
                {
                    _zipFile.Delete(oldName);
                    bool encrypted = true;
                    _zipFile.Add(new InMemoryStaticDataSource(
                        zipStream.ToArray()),
                        newName,
                        CompressionMethod.Deflated,
                        encrypted);
                    _zipFile.CommitUpdate();
                }

                // Unlike EndSave and delete, rename and update call back synchronously when the
                // backing write is skipped.
                if (FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
                {
                    bool doSave = true;
                    lock (_batchSaveLock)
                    {
                        if (_hasBatchSaveInProgress)
                        {
                            _batchCommitCompleteQueue.Enqueue(new BatchCommitCompleteDelegate(dispatcher, renameComplete));
                            doSave = false;
                        }
                    }
                    if (doSave)
                    {
                        SaveZip(dispatcher, renameComplete);
                    }
                }
                else
                {
                    if (renameComplete != null)
                    {
                        renameComplete(true, null);
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("ZIP file not initialized (SetZipStorage has not been called)");
            }
        }

        /// <summary>
        /// Updates the item in zip.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="dispatcher">Optional dispatcher on which to raise completion events.</param>
        /// <param name="operationComplete">Change complete event that was received.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "SetZipStorage", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public void UpdateItemInZip(string name, MemoryStream stream, Dispatcher dispatcher, SaveComplete operationComplete)
        {
            if (_zipFile != null)
            {
                _zipFile.BeginUpdate();
                ZipEntry itemToUpdate = _zipFile.GetEntry(name);
                if (itemToUpdate != null)
                {
                    // The new data replaces any existing entry; if none exists, a new entry is
                    // simply added.
                    _zipFile.Delete(name);
                }
                bool encrypted = true;
                // ToArray copies the whole stream no matter where its position is.
                _zipFile.Add(new InMemoryStaticDataSource(
                    stream.ToArray()),
                    name,
                    CompressionMethod.Deflated,
                    encrypted);
                _zipFile.CommitUpdate();

                if (FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
                {
                    bool doSave = true;
                    lock (_batchSaveLock)
                    {
                        if (_hasBatchSaveInProgress)
                        {
                            _batchCommitCompleteQueue.Enqueue(new BatchCommitCompleteDelegate(dispatcher, operationComplete));
                            doSave = false;
                        }
                    }
                    if (doSave)
                    {
                        SaveZip(dispatcher, operationComplete);
                    }
                }
                else
                {
                    if (operationComplete != null)
                    {
                        operationComplete(true, null);
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("ZIP file not initialized (SetZipStorage has not been called)");
            }
        }

    }
}
