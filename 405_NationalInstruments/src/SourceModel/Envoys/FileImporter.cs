using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Imports existing files under a parent envoy: each file is copied into the parent's folder where it stands
    /// elsewhere (or was handed over as a stream), then added as an envoy of its file type. What fails is recorded
    /// (<see cref="ImportFailures"/>) and the other files are still imported.
    /// </summary>
    public class FileImporter
    {
        private readonly List<Envoy> _importedEnvoys = new List<Envoy>();
        private readonly List<FileImportFailureRecord> _importFailures = new List<FileImportFailureRecord>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FileImporter"/> class.
        /// </summary>
        /// <param name="parentEnvoy">The envoy the files are imported under.</param>
        /// <param name="fileInfos">The files (their full storage paths and names; a stream where the file is handed
        /// over as one).</param>
        public FileImporter(Envoy parentEnvoy, IEnumerable<FileStreamInfo> fileInfos)
        {
            ParentEnvoy = parentEnvoy;
            FileInfos = fileInfos?.ToList() ?? new List<FileStreamInfo>();
        }

        /// <summary>Gets the envoy the files are imported under.</summary>
        public Envoy ParentEnvoy { get; }

        /// <summary>Gets the files to import.</summary>
        public IReadOnlyList<FileStreamInfo> FileInfos { get; }

        /// <summary>Gets the envoys of the files imported.</summary>
        public IEnumerable<Envoy> ImportedEnvoys => _importedEnvoys;

        /// <summary>Gets the files that could not be imported, with why.</summary>
        public IEnumerable<FileImportFailureRecord> ImportFailures => _importFailures;

        /// <summary>Gets whether every file was imported.</summary>
        public bool ImportSucceeded => _importFailures.Count == 0;

        /// <summary>
        /// Gets whether importing copies files: a file handed over as a stream, or one that stands outside the parent's
        /// folder, is copied into it.
        /// </summary>
        /// <returns>True if any file is copied.</returns>
        public bool DoesImportRequireFileCopies()
        {
            var targetDirectory = GetTargetDirectory();
            return FileInfos.Any(info => RequiresCopy(info, targetDirectory));
        }

        /// <summary>
        /// Imports the files; the failures are recorded.
        /// </summary>
        /// <returns>True if every file was imported.</returns>
        public virtual bool Import()
        {
            var targetDirectory = GetTargetDirectory();
            var copiedFiles = new List<string>();
            foreach (var info in FileInfos)
            {
                var fileName = info.FileName ?? LongPath.GetFileName(info.StorageName);
                var extension = StringUtilities.GetFileNameExtension(fileName);
                if (!CanAddAsExistingFile(extension))
                {
                    AddImportFailure(new FileImportFailureRecord(fileName, "The file {0} is of a type that can't be added here."));
                    continue;
                }
                try
                {
                    var filePath = info.StorageName;
                    if (RequiresCopy(info, targetDirectory))
                    {
                        filePath = LongPath.Combine(targetDirectory, fileName);
                        CopyFile(info, filePath);
                        copiedFiles.Add(filePath);
                    }
                    var envoy = AddExistingFile(ParentEnvoy, filePath);
                    if (envoy != null)
                    {
                        _importedEnvoys.Add(envoy);
                    }
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException || e is ArgumentException)
                {
                    AddImportFailure(new FileImportFailureRecord(info.StorageName ?? fileName, e));
                }
            }
            if (copiedFiles.Count > 0)
            {
                // The copies belong to the import's transaction: when it is rolled back, they are deleted again.
                ParentEnvoy.TransactionRecruiter.EnlistPropertyItem<IReadOnlyList<string>>(
                    ParentEnvoy,
                    "ImportedFileCopies",
                    new string[0],
                    copiedFiles,
                    (files, reason) =>
                    {
                        if (reason == NationalInstruments.SourceModel.TransactionItemCallbackReason.Cancel)
                        {
                            DeleteCopiedFiles(copiedFiles);
                        }
                    });
            }
            return ImportSucceeded;
        }

        /// <summary>
        /// Gets or sets what is told of the copies that could not be deleted when the import's transaction was rolled back
        /// (one failure record a file; not called when every copy was deleted).
        /// </summary>
        public Action<IEnumerable<FileImportFailureRecord>> OnRollbackDeleteAction { get; set; }

        private void DeleteCopiedFiles(IEnumerable<string> copiedFiles)
        {
            var failures = new List<FileImportFailureRecord>();
            foreach (var filePath in copiedFiles)
            {
                try
                {
                    if (LongPathFile.Exists(filePath))
                    {
                        LongPathFile.Delete(filePath);
                    }
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    failures.Add(new FileImportFailureRecord(filePath, e));
                }
            }
            if (failures.Count > 0)
            {
                OnRollbackDeleteAction?.Invoke(failures);
            }
        }

        /// <summary>Records a file that could not be imported.</summary>
        /// <param name="record">The failure.</param>
        protected void AddImportFailure(FileImportFailureRecord record)
        {
            _importFailures.Add(record);
        }

        /// <summary>
        /// Adds the envoy of an existing file under the parent, by the file type of its extension (an external file where
        /// none is known for it).
        /// </summary>
        /// <param name="parentEnvoy">The parent envoy.</param>
        /// <param name="filePath">The full path of the file.</param>
        /// <returns>The new envoy.</returns>
        protected virtual Envoy AddExistingFile(Envoy parentEnvoy, string filePath)
        {
            var fileTypeManager = parentEnvoy.Host.GetSharedExportedValue<IFileTypeManager>();
            var fileTypeAndInfo = fileTypeManager.GetFileTypeAndInfoForExtension(StringUtilities.GetFileNameExtension(filePath));
            if (fileTypeAndInfo == null)
            {
                throw new InvalidOperationException("No file type is known for " + filePath);
            }
            var storagePath = parentEnvoy.Project?.StorageManager?.CreateRelativeStoragePath(filePath) ?? filePath;
            var createInfo = EnvoyCreateInfo.CreateForFile(fileTypeAndInfo.Metadata.ModelDefinitionType, storagePath);
            return fileTypeAndInfo.Value.AddEnvoyForFile(parentEnvoy, createInfo);
        }

        /// <summary>
        /// Gives the storage path of the parent's folder, relative to the folder its relative paths are resolved against
        /// (by default the parent's own folder: empty).
        /// </summary>
        /// <param name="parentEnvoy">The parent envoy.</param>
        /// <returns>The relative path.</returns>
        protected virtual string CalculateParentEnvoyRelativeStoragePath(Envoy parentEnvoy)
        {
            return string.Empty;
        }

        /// <summary>Gets whether files of the extension can be added under the parent (by default, all).</summary>
        /// <param name="fileExtension">The file extension.</param>
        /// <returns>True if they can.</returns>
        protected virtual bool CanAddAsExistingFile(string fileExtension)
        {
            return true;
        }

        private string GetTargetDirectory()
        {
            var baseDirectory = ParentEnvoy.GetBaseDirectory();
            var relativePath = CalculateParentEnvoyRelativeStoragePath(ParentEnvoy);
            if (string.IsNullOrEmpty(relativePath))
            {
                return baseDirectory;
            }
            // The relative path is that of a member in the folder (its last part names the member).
            var storageManager = ParentEnvoy.Project?.StorageManager;
            var fullPath = storageManager?.GetAbsolutePath(relativePath, baseDirectory) ?? LongPath.Combine(baseDirectory, relativePath);
            return string.IsNullOrEmpty(StringUtilities.GetFileNameExtension(fullPath)) ? fullPath : LongPath.GetDirectoryName(fullPath);
        }

        private static bool RequiresCopy(FileStreamInfo info, string targetDirectory)
        {
            if (info.FileStream != null)
            {
                return true;
            }
            var directory = LongPath.GetDirectoryName(info.StorageName);
            return !string.Equals(
                directory?.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                targetDirectory?.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                StringComparison.OrdinalIgnoreCase);
        }

        private static void CopyFile(FileStreamInfo info, string destinationPath)
        {
            var directory = LongPath.GetDirectoryName(destinationPath);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            if (info.FileStream != null)
            {
                using (var destination = File.Create(destinationPath))
                {
                    info.FileStream.CopyTo(destination);
                }
            }
            else
            {
                LongPathFile.Copy(info.StorageName, destinationPath, true);
            }
        }
    }

    /// <summary>
    /// A file that could not be imported: its name and the message the user is shown (a format whose {0} is the file's
    /// name), with the exception that stopped it where there was one.
    /// </summary>
    public class FileImportFailureRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileImportFailureRecord"/> class with a message.
        /// </summary>
        /// <param name="fileName">The file.</param>
        /// <param name="userVisibleMessage">The message (a format whose {0} is the file's name).</param>
        public FileImportFailureRecord(string fileName, string userVisibleMessage)
        {
            FileName = fileName;
            UserVisibleMessage = userVisibleMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileImportFailureRecord"/> class with the exception that stopped
        /// the import.
        /// </summary>
        /// <param name="filePath">The file.</param>
        /// <param name="exception">The exception.</param>
        public FileImportFailureRecord(string filePath, Exception exception)
            : this(filePath, "{0}: " + (exception?.Message ?? string.Empty).Replace("{", "{{").Replace("}", "}}"))
        {
            Exception = exception;
        }

        /// <summary>Gets the file's name or path.</summary>
        public string FileName { get; }

        /// <summary>Gets the message the user is shown (a format whose {0} is the file's name).</summary>
        public string UserVisibleMessage { get; }

        /// <summary>Gets the exception that stopped the import, or null.</summary>
        public Exception Exception { get; }
    }
}
