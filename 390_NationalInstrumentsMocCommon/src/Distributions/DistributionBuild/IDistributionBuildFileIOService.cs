using NationalInstruments.Compiler;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Defines the contract for DistributionBuildFileIOService.
    /// The intent is to use DistributionBuildFileIOService to
    /// export the Builder's action on a file system.
    /// </summary>
    public interface IDistributionBuildFileIOService
    {
        /// <summary>
        /// Specifies whether the build system should retain all
        /// temporary directories after a build has completed.
        /// </summary>
        bool RetainTemporaryDirectories { get; }

        #region IO Methods

        /// <summary>
        /// Attempt to create a new directory at "directoryPath".
        /// The target directory must not already exist, create
        /// persists nested directory locations in cases where
        /// only a portion of the target structure exists.
        /// </summary>
        /// <param name="directoryPath">The target location to create a directory at.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool CreateDirectory(string directoryPath);

        /// <summary>
        /// Attempt to create a new directory at "directoryPath" to
        /// an original relative location.
        /// The target directory must not already exist, create
        /// persists nested directory locations in cases where
        /// only a portion of the target structure exists.
        /// </summary>
        /// <param name="directoryPath">The target location to create a directory in.</param>
        /// <param name="originalRelativeLocation">The original relative location where the directory was.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool CreateDirectory(string directoryPath, string originalRelativeLocation);

        /// <summary>
        /// Creates a new temporary build directory based on the
        /// provided <paramref name="baseDirectory"/>, and records
        /// it to be managed by the system.
        /// </summary>
        /// <param name="baseDirectory">The directory in which to place the temporary build directory.</param>
        /// <returns>A new record pointing to the newly created temporary build directory.</returns>
        TemporaryBuildDirectory CreateTemporaryDirectory(string baseDirectory);

        /// <summary>
        /// Generates a definitely unique yet non-existent temporary
        /// build directory path based on the specified <paramref name="baseDirectory"/>.
        /// </summary>
        /// <param name="baseDirectory">The directory in which to place the temporary build directory.</param>
        /// <returns>An absolute path to a temporary build directory that does not yet exist.</returns>
        string GenerateTemporaryDirectoryPath(string baseDirectory);

        /// <summary>
        /// Recursively removes all temp directories.
        /// </summary>
        void ClearTemporaryDirectories();

        /// <summary>
        /// Recursively copies a source directory to a destination.
        /// </summary>
        /// <param name="sourcePath">A path to the source directory on the file system.</param>
        /// <param name="destinationPath">A path to the destination directory on the file system.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool CopyDirectoryRecursively(string sourcePath, string destinationPath);

        /// <summary>
        /// Recursively copies a source directory to a destination
        /// with an original relative location.
        /// </summary>
        /// <param name="sourcePath">A path to the source directory on the file system.</param>
        /// <param name="destinationPath">A path to the destination directory on the file system.</param>
        /// <param name="originalRelativeLocation">The original relative location in the distribution.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool CopyDirectoryRecursively(string sourcePath, string destinationPath, string originalRelativeLocation);

        /// <summary>
        /// Deletes an existing target directory at "path". Pass a
        /// value of true to include recursive directory removal.
        /// </summary>
        /// <param name="path">The directory to remove.</param>
        /// <param name="recursive">Indicate if recursive removal should be used.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool DeleteDirectory(string path, bool recursive);

        /// <summary>
        /// Copy a file from one location to a new location.
        /// </summary>
        /// <param name="sourcePath">The file to copy.</param>
        /// <param name="destinationPath">Where the file should be located after copy.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool CopyFile(string sourcePath, string destinationPath);

        /// <summary>
        /// Copy a file from one location to a new location.
        /// </summary>
        /// <param name="sourcePath">The file to copy.</param>
        /// <param name="destinationPath">Where the file should be located after copy.</param>
        /// <param name="overwrite">Whether to allow destination file overwrite.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool CopyFile(string sourcePath, string destinationPath, bool overwrite);

        /// <summary>
        /// Deletes an existing file at "path".
        /// </summary>
        /// <param name="path">The file to remove.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool DeleteFile(string path);

        /// <summary>
        /// Deletes an existing file at "path" asynchronously.
        /// </summary>
        /// <param name="path">The file to remove.</param>
        /// <param name="cancellationToken">The token used to cancel the build process should the user
        /// request to cancel the build.</param>
        /// <returns>The awaitable <see cref="Task"/>.</returns>
        Task<bool> DeleteFileAsync(string path, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Sets the readonly attribute of a file if it exists. Does
        /// not change any other attribute if indeed present.
        /// </summary>
        /// <param name="filePath">Absolute path to the target file.</param>
        /// <param name="isReadOnly">The value to set Readonly attribute as.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool SetFileReadOnly(string filePath, bool isReadOnly);

        /// <summary>
        /// Gets the readonly attribute of a file if it exists.
        /// </summary>
        /// <param name="filePath">Absolute path to the target file.</param>
        /// <param name="value">The value retrieved, true if the file is set as read only.</param>
        /// <returns>Whether the call succeeds, either an exception is thrown or the file does not exist.</returns>
        bool GetFileReadOnly(string filePath, out bool value);

        /// <summary>
        /// Writes string content to a FILE.
        /// </summary>
        /// <param name="filePath">Absolute path to the target FILE.</param>
        /// <param name="toWrite">String to write.</param>
        /// <param name="append">Whether to append to the file or overwrite.</param>
        /// <returns>Returns if the call is successful.</returns>
        bool WriteToFile(string filePath, string toWrite, bool append);

        /// <summary>
        /// Writes string content to a FILE asynchronously.
        /// </summary>
        /// <param name="filePath">Absolute path to the target FILE.</param>
        /// <param name="toWrite">String to write.</param>
        /// <param name="append">Whether to append to the file or overwrite.</param>
        /// <returns>The awaitable <see cref="Task"/>.</returns>
        Task<bool> WriteToFileAsync(string filePath, string toWrite, bool append);

        /// <summary>
        /// Given a valid directory path, enumerates all sub directories and files in it.
        /// </summary>
        /// <param name="directory">Absolute path to the target directory.</param>
        /// <returns>The collection of normalized absolute path entries in the directory.</returns>
        IEnumerable<string> EnumerateDirectory(string directory);

        #endregion
    }
}
