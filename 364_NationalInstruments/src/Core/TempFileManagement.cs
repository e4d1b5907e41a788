using System;
using System.IO;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Static class to centralize the management of temp files.
    /// </summary>
    public static class TempFileManagement
    {
        /// <summary>
        /// Temp directory to store the files.
        /// </summary>
        public const string TempDirectoryName = "Vendor.Temp";

        /// <summary>
        /// Gets the full path to the application's temp directory.
        /// </summary>
        public static string TempDirectoryPath => LongPath.Combine(LongPath.GetTempPath(), TempDirectoryName);

        /// <summary>
        /// Creates a temporary copy of an existing file in the temp directory.
        /// To avoid collisions, the copy always gets a unique name.
        /// </summary>
        /// <param name="existingFile">Existing file</param>
        /// <param name="tempFile">FilePath to the temp file to be created.</param>
        /// <returns>Open stream to the temp file.</returns>
        /// <remarks>If the operation fails, an exception will be thrown.</remarks>
        public static FileStream CreateTempFileFromExistingFile(string existingFile, out string tempFile)
        {
            // A unique name is built here and passed on below with generateUniqueName false, so no
            // second GUID is added. For example, "a.txt" becomes "a_<guid>.txt".
            tempFile = LongPath.Combine(TempDirectoryPath,
                LongPath.GetFileNameWithoutExtension(existingFile) + "_" + Guid.NewGuid() + LongPath.GetExtension(existingFile));
            // The copy must exist before it is opened with FileMode.Open. The temp directory is
            // created first in case it is missing or has been deleted.
            LongPathDirectory.CreateDirectory(TempDirectoryPath);
            LongPathFile.Copy(existingFile, tempFile, true);
            // tempFile is reassigned to the same path by the callee. The file is deleted when the
            // stream closes.
            return CreateTempFile(tempFile, FileMode.Open, false, out tempFile);
        }

        /// <summary>
        /// Creates a temporary copy of an existing file in the temp directory.
        /// To avoid collisions, the copy always gets a unique name.
        /// </summary>
        /// <param name="existingFile">Existing file</param>
        /// <param name="tempFile">FilePath to the temp file to be created.</param>
        /// <returns>Open stream to the temp file, or null if the operation fails.</returns>
        public static FileStream TryCreateTempFileFromExistingFile(string existingFile, out string tempFile)
        {
            try
            {
                return CreateTempFileFromExistingFile(existingFile, out tempFile);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Filtered exceptions propagate; only the ones ShouldExceptionBeCaught accepts
                // turn into a null stream and a null path. A copy that succeeded but failed to
                // open is left on disk.
                tempFile = null;
                return null;
            }
        }

        /// <summary>
        /// Creates a temporary file in the application's temp directory
        /// </summary>
        /// <param name="fileName">Name of file to be created.
        /// If name is null or empty or generateUniqueName is true, a temp file is created with a unique name.</param>
        /// <param name="generateUniqueName">If true, the filename will have a guid appended to ensure unique name</param>
        /// <param name="tempFile">FilePath to the temp file to be created.</param>
        /// <returns>Open stream to the temp file.</returns>
        /// <remarks>If the operation fails, an exception will be thrown.</remarks>
        public static FileStream CreateTempFile(string fileName, bool generateUniqueName, out string tempFile)
        {
            return CreateTempFile(fileName, FileMode.Create, generateUniqueName, out tempFile);
        }

        /// <summary>
        /// Creates a temporary file in the application's temp directory
        /// </summary>
        /// <param name="fileName">Name of file to be created.
        /// If name is null or empty or generateUniqueName is true, a temp file is created with a unique name.</param>
        /// <param name="generateUniqueName">If true, the filename will have a guid appended to ensure unique name</param>
        /// <param name="tempFile">FilePath to the temp file to be created.</param>
        /// <returns>Open stream to the temp file, or null if the operation fails.</returns>
        public static FileStream TryCreateTempFile(string fileName, bool generateUniqueName, out string tempFile)
        {
            try
            {
                return CreateTempFile(fileName, FileMode.Create, generateUniqueName, out tempFile);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                tempFile = null;
                return null;
            }
        }

        /// <summary>
        /// Create a temp directory in the application's temp directory with a unique GUID and the given folder name 
        /// </summary>
        /// <param name="folderUnderNiTemp">The directory to create folders under the temp directory - "Project Explorer Files", 
        /// "Module Logs", "AssetRepository - Temp", "LVDataExtraction", etc.
        /// The intention is that this method should not be used to create temp directories directly. 
        /// The temp directories created with this method should be exposed with methods in this class 
        /// which use the <see cref="TempDirectoryPath"/> for easy to maintain cleanup. The names of the 
        /// folder paths should be defined as constants with a TempFileManagement class. 
        /// </param>
        /// <returns>Full path to the temp directory. The folder that is created will not be deleted automatically.</returns>
        public static string CreateUniqueTempDirectory(string folderUnderNiTemp)
        {
            var id = Guid.NewGuid();
            // The GUID leaf keeps parallel callers separate under the same category folder.
            var tempSubDirectory = LongPath.Combine(TempDirectoryPath, folderUnderNiTemp, id.ToString());
            // This creates missing parents and does nothing if the directory already exists.
            LongPathDirectory.CreateDirectory(tempSubDirectory);

            return tempSubDirectory;
        }

        /// <summary>
        /// Creates a temporary file in the application's temp directory
        /// </summary>
        /// <param name="fileName">Name of file to be created.
        /// If name is null or empty or generateUniqueName is true, a temp file is created with a unique name.</param>
        /// <param name="openMode">File mode to be used when creating the temp file.</param>
        /// <param name="generateUniqueName">If true, the filename will have a guid appended to ensure unique name</param>
        /// <param name="tempFilePath">FilePath to the temp file to be created.</param>
        /// <returns>Open stream to the temp file.</returns>
        private static FileStream CreateTempFile(string fileName, FileMode openMode, bool generateUniqueName, out string tempFilePath)
        {
            var tempFile = TempDirectoryPath;

            if (string.IsNullOrEmpty(fileName))
            {
                // With no name, the file is named "<guid>.tmp" and generateUniqueName is ignored.
                tempFile = LongPath.Combine(tempFile, $"{Guid.NewGuid()}.tmp");
            }
            else
            {
                if (generateUniqueName)
                {
                    tempFile = LongPath.Combine(tempFile, LongPath.GetFileNameWithoutExtension(fileName) + "_" + Guid.NewGuid() + LongPath.GetExtension(fileName));
                }
                else
                {
                    // A fixed name combined with FileMode.Create truncates an existing file of
                    // that name, and FileShare.None makes this throw if that file is already open.
                    tempFile = LongPath.Combine(tempFile, fileName);
                }
            }

            //This is needed in-case the temp directory has been deleted.
            LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(tempFile));

            // Store the temp file path in an output parameter so that we don't need to query the handle to find
            // the path.
            tempFilePath = tempFile;

            // DeleteOnClose removes the file once the last handle closes, so callers must keep the
            // stream open for as long as they need the file. The out path stays valid only while
            // the stream is open.
            var stream = LongPathFile.Open(tempFile, openMode, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose);
            // The Temporary attribute hints the OS to keep the file in cache rather than flushing
            // it to disk.
            LongPathFile.SetAttributes(tempFile, LongPathFile.GetAttributes(tempFile) | FileAttributes.Temporary);
            return stream;
        }
    }
}
