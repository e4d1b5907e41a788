using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;

#nullable enable

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Encapsulates logic for file name and file path generation, relocation, and deletion.
    /// </summary>
    internal static class TdmsFileManagement
    {
        /// <summary>
        /// The name of the NI Project Data folder.
        /// </summary>
        internal static readonly string DataFolderName = "NI Project Data";

        private static readonly string _tdmsExtension = ".tdms";

        private static readonly string _tdmsIndexExtension = ".tdms_index";

        /// <summary>
        /// Gets the file path for a given <see cref="TDMSRootProjectItemInfo"/>.
        /// </summary>
        /// <param name="rootInfo">The <see cref="TDMSRootProjectItemInfo"/> to get the file path for.</param>
        /// <returns>The file path for <paramref name="rootInfo"/>.</returns>
        public static string GetFilePath(this TDMSRootProjectItemInfo rootInfo)
        {
            // A file stays in the temporary folder while the project is new and unsaved or while
            // it is still recording.
            return rootInfo.IsFileLocatedInTemporaryLocation() ? GetTemporaryLocationFilePath(rootInfo.StoragePath, rootInfo.Project) : GetProjectDirectoryFilePath(rootInfo.StoragePath, rootInfo.Project);
        }

        /// <summary>
        /// Creates a unique and valid file name for a given file name and an <see cref="Project"/>.
        /// </summary>
        /// <param name="originalFileName">Original file name.</param>
        /// <param name="owningProject">The project which owns the file.</param>
        /// <returns>The unique file name.</returns>
        public static string CreateUniqueFileName(string originalFileName, Project owningProject)
        {
            var baseName = LongPath.GetFileNameWithoutExtension(originalFileName);
            var extension = LongPath.GetExtension(originalFileName);
            // Uniqueness is checked against the storage paths of every data pane root item in the
            // project, so a colliding name gets a different base name with the same extension.
            return UniqueNameHelpers.CreateUniqueName(GetAllExistingFileNames(owningProject), baseName, extension);
        }

        /// <summary>
        /// Gets the expected file path for a given file name and an <see cref="Project"/>.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="owningProject">The project which owns the file.</param>
        /// <returns>The expected file path.</returns>
        public static string GetNewFilePath(string fileName, Project owningProject)
        {
            // A project that has never been saved has no root directory, so its files go under the
            // temp folder keyed by project guid.
            return IsInMemoryProject(owningProject) ? GetTemporaryLocationFilePath(fileName, owningProject) : GetProjectDirectoryFilePath(fileName, owningProject);
        }

        /// <summary>
        /// Gets the expected temporary file path for a given file name and an <see cref="Project"/>.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="owningProject">The project which owns the file.</param>
        /// <returns>The expected file path.</returns>
        public static string GetNewFilePathForRecording(string fileName, Project owningProject)
        {
            // Recordings always go to the temporary location, regardless of whether the project is
            // saved.
            return GetTemporaryLocationFilePath(fileName, owningProject);
        }

        /// <summary>
        /// Gets the expected file path for a unique file name generated from a given file name and an <see cref="Project"/>.
        /// </summary>
        /// <param name="originalFileName">Original file name.</param>
        /// <param name="owningProject">The project which owns the file.</param>
        /// <returns>The expected file path.</returns>
        public static string GetNewFilePathWithUniqueFileName(string originalFileName, Project owningProject)
        {
            var newUniqueFileName = CreateUniqueFileName(originalFileName, owningProject);
            return GetNewFilePath(newUniqueFileName, owningProject);
        }

        /// <summary>
        /// Relocates the tdms and associated files from the temporary location to the expected location.
        /// </summary>
        /// <param name="rootInfo">The <see cref="TDMSRootProjectItemInfo"/> for the file being relocated.</param>
        public static void RelocateTDMSFileIfNecessary(this TDMSRootProjectItemInfo rootInfo)
        {
            // Move only when the file is missing from where GetFilePath points and present in the
            // temp folder; this keeps a second call from moving twice or failing.
            if (!rootInfo.IsFileInExpectedLocation() && rootInfo.IsFileInATemporaryLocation())
            {
                // The data file is moved first because the index and decimation moves derive their
                // destinations from the same expected path.
                MoveFileFromTemporaryLocationToExpectedLocation(rootInfo);
                MoveIndexFileFromTemporaryLocationToExpectedLocationIfItExists(rootInfo);
                MoveDecimationFilesFromTemporaryLocationToExpectedLocation(rootInfo);
            }
        }

        /// <summary>
        /// Deletes the given tdms and all associated files (including the tdms index and tdms decimation files).
        /// </summary>
        /// <param name="tdmsFilePath">Full path to the TDMS data file being deleted.</param>
        public static void DeleteTDMSFileAndAllAssociatedFiles(string tdmsFilePath)
        {
            DeleteTDMSFile(tdmsFilePath);
            // Range data files are deleted after the data file and its index, using the same TDMS
            // path to locate them.
            DeleteRangeDataFiles(tdmsFilePath);
        }

        /// <summary>
        /// Deletes the given tdms and its associated tdms_index.
        /// </summary>
        /// <param name="tdmsFilePath">Full path to the TDMS data file being deleted.</param>
        public static void DeleteTDMSFile(string tdmsFilePath)
        {
            DeleteFile(tdmsFilePath);
            DeleteFile(GetAssociatedIndexFilePath(tdmsFilePath));
        }

        /// <summary>
        /// Cleans up a TDMS file from the temporary storage folder.
        /// </summary>
        /// <param name="rootInfo">The <see cref="TDMSRootProjectItemInfo"/> being cleaned up.</param>
        public static void CleanupTemporaryStorageFolder(this TDMSRootProjectItemInfo rootInfo)
        {
            // An item with no storage path has no temporary file to delete, and it would otherwise
            // resolve to the project's temp folder itself.
            if (String.IsNullOrEmpty(rootInfo.StoragePath))
            {
                return;
            }
            var temporaryFilePath = GetTemporaryLocationFilePath(rootInfo.StoragePath, rootInfo.Project);
            DeleteTDMSFileAndAllAssociatedFiles(temporaryFilePath);
            // The per-project temp folder is removed only once no files remain in it, so other
            // items' temporary files survive.
            DeleteDirectoryIfEmpty(LongPath.GetDirectoryName(temporaryFilePath));
        }

        /// <summary>
        /// Given a tdms file path generates the path to the associated tdms_index file.
        /// </summary>
        /// <param name="tdmsFilePath">Full path to the TDMS data file.</param>
        /// <returns>The full path to the TDMS index.</returns>
        public static string GetAssociatedIndexFilePath(string tdmsFilePath)
        {
            // Replaces only the trailing ".tdms" extension: "a.tdms" becomes "a.tdms_index".
            if (tdmsFilePath.EndsWith(_tdmsExtension, StringComparison.Ordinal))
            {
                return tdmsFilePath.Substring(0, tdmsFilePath.Length - _tdmsExtension.Length) + _tdmsIndexExtension;
            }
            return tdmsFilePath.Replace(_tdmsExtension, _tdmsIndexExtension);
        }

        private static bool IsFileLocatedInTemporaryLocation(this TDMSRootProjectItemInfo rootInfo)
        {
            return rootInfo.Project.IsNewAndUnsaved || rootInfo.IsRecording;
        }

        private static bool IsInMemoryProject(Project project)
        {
            return project.IsNewAndUnsaved;
        }

        private static bool IsFileInExpectedLocation(this TDMSRootProjectItemInfo rootInfo)
        {
            return LongPathFile.Exists(rootInfo.GetFilePath());
        }

        private static bool IsFileInATemporaryLocation(this TDMSRootProjectItemInfo rootInfo)
        {
            return LongPathFile.Exists(GetTemporaryLocationFilePath(rootInfo.StoragePath, rootInfo.Project));
        }

        private static string GetTemporaryLocationFilePath(string fileName, Project owningProject)
        {
            return LongPath.Combine(LongPath.GetTempPath(), DataFolderName, owningProject.Guid.ToString(), fileName);
        }

        private static string GetProjectDirectoryFilePath(string fileName, Project owningProject)
        {
            return LongPath.Combine(owningProject.RootDirectoryPath, DataFolderName, fileName);
        }

        private static List<string> GetAllExistingFileNames(Project project)
        {
            return project.GetDataPaneRootItemEnvoys().Select(envoy => envoy.GetDataPaneRootItemInfo().StoragePath).ToList();
        }

        private static void MoveFileFromTemporaryLocationToExpectedLocation(TDMSRootProjectItemInfo rootInfo)
        {
            var sourceFilePath = GetTemporaryLocationFilePath(rootInfo.StoragePath, rootInfo.Project);
            var moveToPath = rootInfo.GetFilePath();
            var directory = LongPath.GetDirectoryName(moveToPath);

            if (directory == null)
            {
                // Only reached when the destination has no parent directory, for example a root
                // path.
                throw new ArgumentException("Root Project Item does not have a valid path on disk");
            }

            // The project data folder may not exist yet; creating it first lets the move succeed.
            LongPathDirectory.CreateDirectory(directory);
            LongPathFile.Move(sourceFilePath, moveToPath);
        }

        private static void MoveIndexFileFromTemporaryLocationToExpectedLocationIfItExists(TDMSRootProjectItemInfo rootInfo)
        {
            var sourceFilePath = GetTemporaryLocationFilePath(GetAssociatedIndexFilePath(rootInfo.StoragePath), rootInfo.Project);
            if (!LongPathFile.Exists(sourceFilePath))
            {
                return;
            }
            // The destination is derived from the expected data file path, so the index stays
            // beside its data file.
            LongPathFile.Move(sourceFilePath, GetAssociatedIndexFilePath(rootInfo.GetFilePath()));
        }

        private static void MoveDecimationFilesFromTemporaryLocationToExpectedLocation(TDMSRootProjectItemInfo rootInfo)
        {
            var sourceTDMSFilePath = GetTemporaryLocationFilePath(rootInfo.StoragePath, rootInfo.Project);
            var destinationTDMSFilePath = rootInfo.GetFilePath();

            TDMSDecimationEngine.MoveFiles(sourceTDMSFilePath, destinationTDMSFilePath);
        }

        private static void DeleteFile(string fileToDelete)
        {
            // Missing files are skipped, so deleting an already removed file or index is not an
            // error.
            if (LongPathFile.Exists(fileToDelete))
            {
                LongPathFile.Delete(fileToDelete);
            }
        }

        private static void DeleteRangeDataFiles(string tdmsFilePath)
        {
            TDMSRangeData.DeleteRangeDataFiles(tdmsFilePath);
        }

        private static void DeleteDirectoryIfEmpty(string directory)
        {
            // Only files are checked; a folder that holds only subfolders still counts as empty
            // here.
            if (LongPathDirectory.Exists(directory) && !LongPathDirectory.GetFiles(directory).Any())
            {
                LongPathDirectory.Delete(directory);
            }
        }
    }
}
