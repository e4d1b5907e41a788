/*
 * Wraps the file-system operations of a distribution build so that most of them return a success
 * flag instead of throwing. Recognised exceptions become user-visible messages on the shared
 * errors provider. Created directories and copied files are reported to the artifacts recorder,
 * and deletions remove the record. Every catch goes through FilterExceptionAndAddError in a when
 * clause, so an exception it does not recognise, or one ExceptionHelper says must not be caught,
 * propagates unchanged. CopyFile, and WriteToFile when it is not appending, first create the
 * destination's parent directory through CreateDirectory. Temporary build directories handed out
 * here are tracked in a locked list and disposed together by ClearTemporaryDirectories.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal sealed class DistributionBuildFileIOService : IDistributionBuildFileIOService
    {
        /// <summary>
        /// Guards only _temporaryBuildDirectories; the file operations themselves take no lock.
        /// </summary>
        private readonly PrivateMemberLock _lock = new PrivateMemberLock(nameof(DistributionBuildFileIOService));
        /// <summary>
        /// Holds each TemporaryBuildDirectory made through this service, whether or not its
        /// directory exists yet, until ClearTemporaryDirectories empties the list.
        /// </summary>
        private readonly List<TemporaryBuildDirectory> _temporaryBuildDirectories = new List<TemporaryBuildDirectory>();

        public DistributionBuildFileIOService(IDistributionBuildErrorsProvider errorsProvider, IDistributionBuildArtifactsRecorder buildArtifactsRecorder, bool retainTemporaryDirectories)
        {
            Verifier.VerifyArgumentIsNotNull(errorsProvider, "errorsProvider");
            Verifier.VerifyArgumentIsNotNull(buildArtifactsRecorder, "buildArtifactsRecorder");

            ErrorsProvider = errorsProvider;
            BuildArtifactsRecorder = buildArtifactsRecorder;
            RetainTemporaryDirectories = retainTemporaryDirectories;
        }

        private IDistributionBuildErrorsProvider ErrorsProvider { get; }

        private IDistributionBuildArtifactsRecorder BuildArtifactsRecorder { get; }

        /// <summary>
        /// Fixed at construction and only exposed here; no method of this class branches on it.
        /// </summary>
        public bool RetainTemporaryDirectories { get; }

        public bool CreateDirectory(string directoryPath)
        {
            // With a null relative location, a failure report describes the path itself rather
            // than a relative location.
            return CreateDirectory(directoryPath, null);
        }

        public bool CreateDirectory(string directoryPath, string originalRelativeLocation)
        {
            try
            {
                // Paths that are blank, hold invalid characters or start with a colon are
                // handled by the catches below, and no artifact is recorded.
                if (string.IsNullOrWhiteSpace(directoryPath) ||
                    directoryPath.IndexOfAny(LongPath.GetInvalidPathChars()) >= 0 ||
                    directoryPath.First() == ':')
                {
                    LongPathDirectory.CreateDirectory(directoryPath);
                    return true;
                }

                // The artifact is recorded only after creation returns; if LongPathDirectory
                // throws, nothing is recorded.
                LongPathDirectory.CreateDirectory(directoryPath);
                BuildArtifactsRecorder.RecordBuildArtifact(directoryPath);
                return true;
            }
            catch (ArgumentException)
            {
                // An ArgumentException here means the path text was unusable; when the caller
                // supplied a relative location, the message names that location instead of the
                // full path.
                if (!string.IsNullOrEmpty(originalRelativeLocation))
                {
                    ErrorsProvider.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeLocation, originalRelativeLocation));
                }
                else
                {
                    // Separators are normalised and the \\?\ long-path prefix is stripped, so the
                    // remaining text can be tested for a UNC start. Example: "//server/share/out"
                    // becomes "\\server\share\out", which starts with \\ and selects the bad-UNC
                    // message.
                    string runnableOutputDirectoryWithoutUNCPrefix = directoryPath.Replace(LongPath.AltDirectorySeparatorChar, LongPath.DirectorySeparatorChar);
                    if (runnableOutputDirectoryWithoutUNCPrefix.StartsWith(@"\\?\", StringComparison.Ordinal))
                    {
                        runnableOutputDirectoryWithoutUNCPrefix = runnableOutputDirectoryWithoutUNCPrefix.Substring(@"\\?\".Length);
                    }

                    // The chosen message is passed as the argument of the general
                    // error-creating-output-directory message and is not formatted with the path.
                    string errorFormatString = runnableOutputDirectoryWithoutUNCPrefix.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase) ? LocalizedStrings.DistributionDocument_BadUNCPath : LocalizedStrings.DistributionDocument_IllegalCharacters;
                    ErrorsProvider.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorCreatingOutputDirectory, errorFormatString));
                }

                return false;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, directoryPath, originalRelativeLocation))
            {
                return false;
            }
        }

        public bool CopyDirectoryRecursively(string sourcePath, string destinationPath)
        {
            return CopyDirectoryRecursively(sourcePath, destinationPath, null);
        }

        public bool CopyDirectoryRecursively(string sourcePath, string destinationPath, string originalRelativeLocation)
        {
            // Tracks which side is being worked on: an error raised before the destination is
            // handled names the source, and later errors name the destination.
            string path = sourcePath;

            try
            {
                bool success = true;

                // A missing source is raised as DirectoryNotFoundException, so the shared filter
                // reports it with the source path appended.
                if (!LongPathDirectory.Exists(sourcePath))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_MissingSourceDirectory, sourcePath));
                }

                // If this fails, then exception was thrown/reported. In this case use fail fast strategy
                if (!LongPathDirectory.Exists(destinationPath) && !CreateDirectory(destinationPath, originalRelativeLocation))
                {
                    return false;
                }

                path = destinationPath;

                // Files are copied with overwrite enabled. A failed copy is reported and clears
                // success, but the remaining entries are still copied.
                foreach (string filename in LongPathDirectory.GetFiles(sourcePath))
                {
                    success &= CopyFile(filename, LongPath.Combine(destinationPath, LongPath.GetFileName(filename)), true);
                }

                foreach (string directory in LongPathDirectory.GetDirectories(sourcePath))
                {
                    // Subdirectories recurse with the same relative location, so
                    // directory-creation and path-format errors deeper in the tree still name it.
                    // Example: for a folder A with files f1 and f2 and a subfolder B, a failure on
                    // f1 still lets f2 and B be copied, and the method returns false.
                    success &= CopyDirectoryRecursively(directory, LongPath.Combine(destinationPath, LongPath.GetFileName(directory)), originalRelativeLocation);
                }

                // True only when every file copy and every recursive call succeeded.
                return success;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, path, originalRelativeLocation))
            {
            }

            // Reached only after the filter accepted an exception and recorded its error.
            return false;
        }

        public bool DeleteDirectory(string path, bool recursive)
        {
            try
            {
                LongPathDirectory.Delete(path, recursive);
                // The record is removed only after the delete succeeds, so a failed delete leaves
                // the path recorded.
                BuildArtifactsRecorder.DeleteBuildArtifactRecord(path);
                return true;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, path))
            {
            }

            return false;
        }

        public bool CopyFile(string sourcePath, string destinationPath)
        {
            return CopyFile(sourcePath, destinationPath, false);
        }

        public bool CopyFile(string sourcePath, string destinationPath, bool overwrite)
        {
            try
            {
                // don't copy file to itself
                if (!LongPath.PathNameEquals(sourcePath, destinationPath))
                {
                    // Creates and records the destination's parent directory before copying.
                    this.CreateDirectory(LongPath.GetDirectoryName(destinationPath));
                    LongPathFile.Copy(sourcePath, destinationPath, overwrite);
                    BuildArtifactsRecorder.RecordBuildArtifact(destinationPath);
                }

                // Also reached when source and destination name the same path; that counts as
                // success, with nothing copied or recorded.
                return true;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, sourcePath))
            {
            }
            return false;
        }

        public bool DeleteFile(string path)
        {
            try
            {
                LongPathFile.Delete(path);
                // As in DeleteDirectory, the record is dropped only once the delete has succeeded.
                BuildArtifactsRecorder.DeleteBuildArtifactRecord(path);
                return true;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, path))
            {
            }

            return false;
        }

        public async Task<bool> DeleteFileAsync(string path, CompileCancellationToken cancellationToken)
        {
            bool success = false;
            // Counts attempts; at most three are made.
            int currentTry = 0;
            IOException lastAccessViolationException = null;
            using (CancellationTokenTranslator cancellationTranslator = cancellationToken.AllocateSystemTokenTranslator())
            {
                while (!success && currentTry < 3)
                {
                    // Try deleting the file 3 times to solve any race conditions during a package build

                    currentTry++;
                    try
                    {
                        LongPathFile.Delete(path);
                        BuildArtifactsRecorder.DeleteBuildArtifactRecord(path);
                        success = true;
                    }
                    catch (IOException exception) when (ExceptionHelper.IsProcessSharingAccessViolationException(exception))
                    {
                        lastAccessViolationException = exception;
                    }
                    catch (Exception exception) when (FilterExceptionAndAddError(exception, path))
                    {
                        return false;
                    }

                    // The wait happens only between attempts, so three failures cost two 300 ms
                    // delays (600 ms) and no wait follows the last try. The delay is outside the
                    // try, so a cancelled token makes Task.Delay throw out of the method.
                    if (!success && currentTry < 3)
                    {
                        // Wait before trying again
                        await Task.Delay(300, cancellationTranslator.SystemToken);
                    }
                }
            }

            // If all the retries fail, then filter the exception and add error
            if (!success && lastAccessViolationException != null)
            {
                // Only the last sharing violation is reported, once, after every attempt has
                // failed.
                FilterExceptionAndAddError(lastAccessViolationException, path);
            }

            return success;
        }

        public bool SetFileReadOnly(string filePath, bool isReadOnly)
        {
            try
            {
                // Setting or clearing read-only keeps the existing attributes.
                if (isReadOnly)
                {
                    // Example: Archive|Hidden becomes Archive|Hidden|ReadOnly, and the else branch
                    // turns Archive|ReadOnly back into Archive.
                    LongPathFile.SetAttributes(filePath, LongPathFile.GetAttributes(filePath) | FileAttributes.ReadOnly);
                }
                else
                {
                    // Get existing attributes and clear the ReadOnly attribute
                    FileAttributes existingAttributes = LongPathFile.GetAttributes(filePath);
                    LongPathFile.SetAttributes(filePath, existingAttributes & ~FileAttributes.ReadOnly);
                }

                return true;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, filePath))
            {
            }
            return false;
        }

        public bool GetFileReadOnly(string filePath, out bool value)
        {
            try
            {
                FileAttributes attributes = LongPathFile.GetAttributes(filePath);
                // Tests only the ReadOnly bit and ignores the other attributes.
                value = ((attributes & FileAttributes.ReadOnly) != 0);
                return true;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, filePath))
            {
            }
            // After an accepted failure the out value is false, so callers must check the return
            // value to tell a failure from a writable file.
            value = false;
            return false;
        }

        public TemporaryBuildDirectory CreateTemporaryDirectory(string baseDirectory)
        {
            // The directory is created right away and the object is tracked for
            // ClearTemporaryDirectories.
            return CreateTemporaryBuildDirectory(baseDirectory, true);
        }

        public string GenerateTemporaryDirectoryPath(string baseDirectory)
        {
            // Only a path is produced, but the TemporaryBuildDirectory is still tracked, so
            // ClearTemporaryDirectories disposes it too.
            return CreateTemporaryBuildDirectory(baseDirectory, false).DirectoryPath;
        }

        private TemporaryBuildDirectory CreateTemporaryBuildDirectory(string baseDirectory, bool createDirectoryImmediately)
        {
            // Constructed outside the lock; only the insertion into the list is guarded.
            TemporaryBuildDirectory temporaryBuildDirectory = new TemporaryBuildDirectory(this, baseDirectory, createDirectoryImmediately);

            using (_lock.Acquire())
            {
                _temporaryBuildDirectories.Add(temporaryBuildDirectory);
            }

            return temporaryBuildDirectory;
        }

        public bool WriteToFile(string filePath, string toWrite, bool append)
        {
            try
            {
                // The converted path is used both for creating the parent directory and for
                // opening the stream, and it is the path named in any error.
                filePath = LongPath.EnsureLongPathCompatible(filePath);
                // Appending expects the file's directory to exist already; only a fresh write
                // creates it.
                if (!append)
                {
                    this.CreateDirectory(LongPath.GetDirectoryName(filePath));
                }

                using (StreamWriter streamWrite = append ? LongPathFile.AppendText(filePath) : LongPathFile.CreateText(filePath))
                {
                    // Unlike CopyFile, this method records no build artifact for the written file.
                    streamWrite.Write(toWrite);
                }

                return true;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, filePath))
            {
            }
            return false;
        }

        /// <summary>
        /// Async counterpart of WriteToFile with the same steps; only the write itself is awaited.
        /// </summary>
        public async Task<bool> WriteToFileAsync(string filePath, string toWrite, bool append)
        {
            try
            {
                filePath = LongPath.EnsureLongPathCompatible(filePath);
                if (!append)
                {
                    CreateDirectory(LongPath.GetDirectoryName(filePath));
                }

                using (StreamWriter streamWrite = append ? LongPathFile.AppendText(filePath) : LongPathFile.CreateText(filePath))
                {
                    await streamWrite.WriteAsync(toWrite);
                }

                return true;
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, filePath))
            {
            }
            return false;
        }

        public IEnumerable<string> EnumerateDirectory(string directory)
        {
            try
            {
                // Lists files and directories at every depth below the given directory.
                return LongPathDirectory.EnumerateFileSystemEntries(directory, "*", SearchOption.AllDirectories);
            }
            catch (Exception exception) when (FilterExceptionAndAddError(exception, directory))
            {
            }

            // After an accepted failure the caller gets an empty sequence, the same as for an
            // empty directory.
            return Enumerable.Empty<string>();
        }

        public void ClearTemporaryDirectories()
        {
            List<TemporaryBuildDirectory> buildDirectories;
            using (_lock.Acquire())
            {
                // The list is copied and cleared under the lock, and disposal runs after the lock
                // is released, so no Dispose call runs while the lock is held.
                buildDirectories = _temporaryBuildDirectories.ToList();
                _temporaryBuildDirectories.Clear();
            }

            // Directories that are already disposed are skipped, so this loop disposes none of
            // them twice.
            foreach (TemporaryBuildDirectory buildDirectory in buildDirectories.Where(buildDirectory => !buildDirectory.IsDisposed))
            {
                buildDirectory.Dispose();
            }
        }

        /// <summary>
        /// Meant for catch when clauses. It returns false for anything ExceptionHelper says must
        /// not be caught and for unrecognised types, which lets them propagate; otherwise it
        /// records exactly one error and returns true. The three specific types tested first derive
        /// from IOException, so they must be tested before the general IOException branch.
        /// </summary>
        private bool FilterExceptionAndAddError(Exception exception, string path, string originalRelativeLocation = null)
        {
            if (!ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return false;
            }

            // These types produce the user-visible message, a line break, and then the path.
            // Example: a missing folder C:\out\x gives the storage message followed by C:\out\x on
            // the next line.
            if (exception is DirectoryNotFoundException || exception is DriveNotFoundException || exception is PathTooLongException)
            {
                ErrorsProvider.AddError(new StorageManagerException(exception).GetUserVisibleMessage() + Environment.NewLine + path);
                return true;
            }

            if (exception is SecurityException)
            {
                // Security errors are added as the wrapped exception, without the path.
                ErrorsProvider.AddError(new StorageManagerException(exception));
                return true;
            }

            if (exception is IOException ioException)
            {
                // Sharing, cannot-replace and already-exists errors get the path appended; other
                // IO errors are added as the wrapped exception alone.
                if (ExceptionHelper.IsProcessSharingAccessViolationException(ioException) || ExceptionHelper.IsUnableToReplaceException(ioException) || ExceptionHelper.IsFileAlreadyExistsException(ioException))
                {
                    // LogAccessViolation is marked Conditional("NONDISTRIBUTION"), so this call is
                    // removed from builds that do not define that symbol.
                    LogAccessViolation(ioException, path);
                    ErrorsProvider.AddError(new StorageManagerException(ioException).GetUserVisibleMessage() + Environment.NewLine + path);
                    return true;
                }

                ErrorsProvider.AddError(new StorageManagerException(ioException));
                return true;
            }

            if (exception is UnauthorizedAccessException)
            {
                // Only the file name, not the full path, goes into the access-denied message.
                string filename = LongPath.GetFileName(path);
                ErrorsProvider.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnauthorizedAccessExceptionMessage, filename));
                return true;
            }

            if (exception is NotSupportedException)
            {
                // Matches the ArgumentException handling in CreateDirectory: a supplied relative
                // location is named, and otherwise a generic invalid-format message is used.
                if (!string.IsNullOrEmpty(originalRelativeLocation))
                {
                    ErrorsProvider.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeLocation, originalRelativeLocation));
                }
                else
                {
                    ErrorsProvider.AddError(LocalizedStrings.DistributionDocument_InvalidPathFormat);
                }

                return true;
            }

            // Any other type, for example InvalidOperationException, is left uncaught.
            return false;
        }

        [Conditional("NONDISTRIBUTION")]
        private void LogAccessViolation(IOException ex, string path)
        {
            StringBuilder sb = new StringBuilder("Access violation in distribution build while trying to delete file '" + path + "'");
            sb.AppendLine(ex.Message);
            sb.Append(ex.StackTrace);
        }
    }
}
