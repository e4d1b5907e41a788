using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    ///<summary>
    /// Builds a distribution
    ///</summary>
    public partial class DistributionBuilder : IServiceAggregator, NationalInstruments.MocCommon.Distributions.DistributionBuild.IDistributionBuildErrorsProvider, IDistributionBuildArtifactsRecorder
    {
        private TemporaryScriptingContext _scriptingContext;
        private readonly HashSet<string> _errors;
        private readonly HashSet<string> _memberErrors;
        private readonly object _thisLock = new object();
        private readonly ServiceAggregator _serviceAggregator = new ServiceAggregator();
        /// <summary>
        /// The category errors are added to
        /// </summary>
        public static readonly string ErrorCategory = "NationalInstruments.ComponentEditor.PackageBuilder.BuildError".NotLocalized();

        ///<summary>
        /// The <see cref="DistributionBuilder"/> class
        ///</summary>
        /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> to build</param>
        /// <param name="outputStrategy">Where to output the build</param>
        /// <param name="cancellationToken">The cancellation token that controls cancelling the build</param>
        /// <param name="progressToken">The progress token that controls building status</param>
        public DistributionBuilder(DistributionDefinition distributionDefinition, IDistributionOutputStrategy outputStrategy, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            Verifier.VerifyArgumentIsNotNull(cancellationToken, nameof(cancellationToken));
            Verifier.VerifyArgumentIsNotNull(progressToken, nameof(progressToken));
            Verifier.VerifyArgumentIsNotNull(outputStrategy, nameof(outputStrategy));
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, nameof(distributionDefinition));
            _errors = new HashSet<string>();
            _memberErrors = new HashSet<string>();
            // The source is linked to the caller's token, so cancelling the caller cancels this
            // build, while this builder can also cancel through its own source without touching
            // the caller.
            CancellationTokenSource = CompileCancellationToken.CreateNewSource(cancellationToken);
            CancellationToken = CancellationTokenSource.Token;
            ProgressToken = progressToken;
            DistributionOutputStrategy = outputStrategy;
            DistributionDefinition = distributionDefinition;
            DistributionEnvoy = distributionDefinition.ReferencingEnvoy;
            FileIOService = new DistributionBuildFileIOService(this, this, false);
            // Must run after DistributionEnvoy is set, because the lookup reads user settings from
            // the envoy.
            BuildOutputUserSetting = GetBuildOutputUserSetting(distributionDefinition);
        }
        private BuildOutput GetBuildOutputUserSetting(DistributionDefinition distributionDefinition)
        {
            // A stored setting is copied rather than used directly, so artifacts recorded during
            // this build do not change the stored instance until AddBuildOutputAsUserSetting
            // writes it back.
            var storedBuildOutputUserSettingData = DistributionEnvoy.GetUserSettingsManager().Settings.OfType<BuildOutput>().FirstOrDefault();
            if (storedBuildOutputUserSettingData != null)
            {
                return new BuildOutput(storedBuildOutputUserSettingData);
            }
            // With no stored setting, the artifact list starts empty and the output directory is
            // the definition's current one.
            return new BuildOutput(distributionDefinition.OutputDirectory, string.Empty, DistributionEnvoy);
        }
        internal async Task<DistributionBuildOutput> BuildAsync()
        {
            try
            {
                // Messages from an earlier build of this distribution are cleared first, so only
                // this build's errors show.
                DistributionEnvoy.MessageScope.AllMessages.ClearByOriginatingSource(DistributionEnvoy);
                DistributionBuildOutput result;
                // The distribution file is held in memory for the whole build and released before
                // the build output is saved.
                using (KeepDistributionLoadedAsync())
                {
                    result = await BuildCoreAsync();
                }
                // Reached only when the build does not throw, so a failed or cancelled build does
                // not save its artifact list; the progress token is still finished in every case.
                AddBuildOutputAsUserSetting();
                return result;
            }
            finally
            {
                ProgressToken.MarkFinished();
            }
        }

        /// <summary>
        /// Runs the build steps phase by phase over one build state that holds this builder and its services:
        /// the definition's validation, each member content type's steps for its members, the addon and the
        /// output strategy's own steps. Old output in the same directory is removed first.
        /// </summary>
        private async Task<DistributionBuildOutput> BuildCoreAsync()
        {
            var state = new DistributionBuildState();
            state.SetHost(Host);
            state.SetCancellationToken(CancellationToken);
            state.SetProgressToken(ProgressToken);
            state.SetDistributionBuilder(this);
            state.SetBuildErrorsProvider(this);
            state.SetBuildArtifactsRecorder(this);
            state.SetFileIOService(FileIOService);
            var scriptingTargetProvider = new DistributionScriptingTargetProvider(Host);
            state.SetScriptingTargetProvider(scriptingTargetProvider);
            bool canceled = false;
            try
            {
                DeleteOldBuildOutput(DistributionDefinition, BuildOutputUserSetting);
                DistributionOutputStrategy.SetupBuildState(state);
                var scheduler = new DistributionBuildStepScheduler();
                scheduler.Add(new ValidateDefinitionDistributionBuildStep(DistributionOutputStrategy));
                foreach (var membersOfType in DistributionDefinition.MemberItems.GroupBy(member => member.GetDistributionMemberContentType()))
                {
                    scheduler.Add(membersOfType.Key.GenerateBuildSteps(this, membersOfType.ToList()));
                }
                scheduler.Add(new GenerateAddonDistributionBuildStep());
                scheduler.Add(DistributionOutputStrategy.GenerateBuildSteps(state));
                await scheduler.ExecuteAsync(DistributionBuildPhases.EnumerateBuildPhases(), state);
            }
            catch (DistributionBuildAbortedDueToErrorException)
            {
            }
            catch (OperationCanceledException)
            {
                canceled = true;
            }
            finally
            {
                await scriptingTargetProvider.DisposeScriptingTargetAsync();
                ReportErrors();
            }
            return new DistributionBuildOutput(DistributionDefinition.OutputDirectory, Errors, MemberErrors, canceled || CancellationToken.IsCancellationRequested);
        }

        private ILockedSourceFile KeepDistributionLoadedAsync()
        {
            return DistributionEnvoy.GetReferencedFileService().KeepReferencedFileInMemory();
        }

        private void AddBuildOutputAsUserSetting()
        {
            if (DistributionDefinition.Rooted)
            {
                DistributionEnvoy.SetUserSetting(BuildOutputUserSetting);
            }
        }

        /// <summary>
        /// A cancelled build marks the whole token cancelled instead of finishing this one task.
        /// </summary>
        private void FinishProgressToken(string taskDescription, ExtendedQualifiedName qualifiedNameForTaskItem)
        {
            if (CancellationToken.IsCancellationRequested)
            {
                ProgressToken.MarkCanceled();
                return;
            }
            ProgressToken.MarkTaskFinished(new ProgressTaskId(taskDescription, NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(qualifiedNameForTaskItem)));
        }

        /// <summary>
        /// Artifacts from the previous build are removed only when it wrote to the same output
        /// directory. If the directory changed, the old files are left in place and the record is
        /// just pointed at the new directory.
        /// </summary>
        private void DeleteOldBuildOutput(DistributionDefinition distributionDefinition, BuildOutput buildOutput)
        {
            if (LongPath.Compare(buildOutput.OutputDirectory, distributionDefinition.OutputDirectory) == 0)
            {
                // The list is copied because deleting an artifact removes it from BuiltArtifacts
                // while the loop runs.
                foreach (var artifact in new List<string>(buildOutput.BuiltArtifacts))
                {
                    if (LongPathFile.Exists(artifact))
                    {
                        DeleteFile(artifact);
                    }
                    else if (LongPathDirectory.Exists(artifact))
                    {
                        DeleteDirectory(artifact, true);
                    }
                    else
                    {
                        // A path that no longer exists on disk is only dropped from the record.
                        DeleteBuildArtifactRecord(artifact);
                    }
                }
            }
            else
            {
                buildOutput.OutputDirectory = distributionDefinition.OutputDirectory;
            }
        }

        #region Properties
        private BuildOutput BuildOutputUserSetting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the build ignores member-derived target restrictions.
        /// </summary>
        /// <remarks>This value is only useful for editor-internal composite distribution buildings where we
        /// want a member's assets to be built with no target restrictions applied.</remarks>
        internal bool IgnoreTargetRestrictions { get; set; }

        /// <summary>
        /// Determines where the distribution is output and whether the output is compressed locally
        /// </summary>
        public IDistributionOutputStrategy DistributionOutputStrategy { get; }

        public Envoy DistributionEnvoy { get; }


        ///<summary>
        ///Get the document which defines the distribution
        ///</summary>
        public DistributionDefinition DistributionDefinition { get; }

        /// <summary>
        /// The host of references from the distribution document.
        /// </summary>
        public ICompositionHost Host => DistributionDefinition?.Host;

        /// <summary>
        /// The file operations of the build: errors go to this builder, written files to its artifact list.
        /// </summary>
        public IDistributionBuildFileIOService FileIOService { get; }

        /// <summary>
        /// The files and directories recorded as this build's output.
        /// </summary>
        public IEnumerable<string> BuildArtifacts => BuildOutputUserSetting.BuiltArtifacts;

        /// <summary>
        /// Errors that occurred in the distribution builder.
        /// </summary>
        public IReadOnlyList<string> Errors
        {
            get
            {
                // The lock here is _thisLock, the same one AddError takes.
                lock (_thisLock)
                {
                    // A copy is returned so callers can enumerate it while errors are still being
                    // added.
                    return _errors.ToList().AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Errors that occurred on a member (reported to indicate which members containing errors).
        /// </summary>
        public IReadOnlyList<string> MemberErrors
        {
            get
            {
                lock (_thisLock)
                {
                    return _memberErrors.ToList().AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Property used to check if any errors occurred during a build.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                lock (_thisLock)
                {
                    return !_errors.IsEmpty();
                }
            }
        }

        /// <summary>
        /// Property used to check if any member errors occurred during a build.
        /// </summary>
        public bool HasMemberErrors
        {
            get
            {
                lock (_thisLock)
                {
                    return !_memberErrors.IsEmpty();
                }
            }
        }

        /// <summary>
        /// Gets the errors of the build: the builder keeps them itself.
        /// </summary>
        public NationalInstruments.MocCommon.Distributions.DistributionBuild.IDistributionBuildErrorsProvider ErrorsProvider => this;

        /// <summary>
        /// Component editor level cancellation token.
        /// </summary>
        public CompileCancellationToken CancellationToken { get; }

        internal CancellationTokenSource<CompileCancellationToken> CancellationTokenSource { get; }
        /// <summary>
        /// Component editor level progress token.
        /// </summary>
        public ProgressToken ProgressToken { get; }
        #endregion

        #region Utility Methods
        /// <summary>
        /// Check if it is safe to proceed with the build, otherwise thrown an operation canceled or operation errored exception.
        /// </summary>
        /// <exception cref="OperationCanceledException">Build canceled</exception>
        /// <exception cref="DistributionBuildAbortedDueToErrorException">Errors encountered</exception>
        public void ThrowIfErrorsOrCanceled()
        {
            // Errors are checked before cancellation, so a build that has errors and is also
            // cancelled throws the error exception.
            if (HasErrors)
            {
                throw new DistributionBuildAbortedDueToErrorException();
            }
            CancellationToken.ThrowIfCanceled();
        }
        #endregion
        #region IQueryService Members
        ///<summary>
        ///Attaches the provided service to the editor.  Follows the QueryService method call pattern.
        ///</summary>
        public void AttachService(object service)
        {
            _serviceAggregator.AttachService(service);
        }
        ///<summary>
        ///Removes the provided service from the editor.  Follows the QueryService method call pattern.
        ///</summary>
        public bool RemoveService(object service) => _serviceAggregator.RemoveService(service);

        /// <summary>
        /// Removes all services matching the given criteria from this service collection.
        /// </summary>
        public int RemoveAll(Predicate<object> match) => _serviceAggregator.RemoveAll(match);

        /// <summary>
        /// Sets the given service to return for queries of <typeparamref name="T"/>. Only one item can be returned for
        /// any given type, so if there were previously attached services that also matched<typeparamref name="T"/>,
        /// they will no longer match after calling this method. This method will add <paramref name="service"/> if it
        /// has not already been added.
        /// </summary>
        public void SetService<T>(object service) where T : class => _serviceAggregator.SetService<T>(service);
        ///<summary>
        ///Attempts to retrieve the service from the designer extensibility extension or host environment.  Follows the QueryService method call pattern.
        ///</summary>
        public QueryResult<T> QueryService<T>() where T : class => _serviceAggregator.QueryService<T>();
        #endregion

        #region File System Utilities

        /// <summary>
        /// Create a directory in the file system.
        /// </summary>
        /// <param name="directoryPath">Non-null directory path.</param>
        /// <returns>Returns true if the directory was successfully created; false otherwise.</returns>
        public bool CreateDirectory(string directoryPath)
        {
            return CreateDirectory(directoryPath, null);
        }

        /// <summary>
        /// Create a directory in the file system.
        /// </summary>
        /// <param name="directoryPath">Non-null directory path.</param>
        /// <param name="originalRelativeLocation">A relative location that corresponds to the directoryPath,
        ///     which may be used to display a better error</param>
        /// <returns>Returns true if the directory was successfully created; false otherwise.</returns>
        public bool CreateDirectory(string directoryPath, string originalRelativeLocation)
        {
            try
            {
                // These invalid paths are handled by the catch below, and nothing is recorded as
                // an artifact.
                if (string.IsNullOrWhiteSpace(directoryPath) ||
                    directoryPath.IndexOfAny(LongPath.GetInvalidPathChars()) >= 0 ||
                    directoryPath.First() == ':')
                {
                    LongPathDirectory.CreateDirectory(directoryPath);
                    return true;
                }
                // A valid path is recorded as an artifact even if the directory already existed,
                // so the next build's cleanup will delete it.
                LongPathDirectory.CreateDirectory(directoryPath);
                RecordBuildArtifact(directoryPath);
                return true;
            }
            catch (ArgumentException)
            {
                // An error names the relative location the user entered when one is given;
                // otherwise it says whether the path is a bad UNC path or has illegal characters.
                if (!string.IsNullOrEmpty(originalRelativeLocation))
                {
                    AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeLocation, originalRelativeLocation));
                }
                else
                {

                    var invalidChar = directoryPath.Replace(LongPath.AltDirectorySeparatorChar, LongPath.DirectorySeparatorChar);
                    // The extended-length prefix is removed first, so a local long path is not
                    // mistaken for a UNC path by the "\\" test below.
                    if (invalidChar.StartsWith(@"\\?\"))
                    {
                        invalidChar = invalidChar.Substring(@"\\?\".Length);
                    }
                    var uncPath = invalidChar.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase);

                    var message = uncPath ? LocalizedStrings.DistributionDocument_BadUNCPath : LocalizedStrings.DistributionDocument_IllegalCharacters;
                    this.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorCreatingOutputDirectory, message));
                }
            }
            catch (Exception ex) when(FilterExceptionAndAddError(ex, directoryPath, originalRelativeLocation))
            {
            }
            return false;
        }

        /// <summary>
        /// Record a new or modified file system artifact that will be part of the build output.
        /// This is necessary so that the output strategy knows what has changed.
        /// </summary>
        /// <param name="path">Path to a file or directory that was created or modified during the build</param>
        public void RecordBuildArtifact(string path)
        {
            BuildOutputUserSetting.AddBuildArtifact(path);
        }

        /// <summary>
        /// removes a item from list of given file system artifact that will be part of the build output.
        /// This is necessary so that the output strategy knows what has changed.
        /// </summary>
        /// <param name="path">Path to a file or directory that need not be considered as part of build ouput</param>
        public void DeleteBuildArtifactRecord(string path)
        {
            BuildOutputUserSetting.RemoveBuildArtifact(path);
        }

        /// <summary>
        /// Copy a file in the file system.
        /// </summary>
        /// <param name="sourcePath">Non-null path to source file.</param>
        /// <param name="destinationPath">Non-null path to destination file.</param>
        /// <param name="overwrite">True if you want to overwrite an existing file; otherwise, false.</param>
        /// <returns>Returns true if the file was successfully copied; false otherwise.</returns>
        public bool CopyFile(string sourcePath, string destinationPath, bool overwrite)
        {
            try
            {
                // don't overwrite self with self
                if (LongPath.Compare(sourcePath, destinationPath) != 0)
                {
                    LongPathFile.Copy(sourcePath, destinationPath, overwrite);
                    RecordBuildArtifact(destinationPath);
                }
                return true;
            }
            catch (Exception ex) when (FilterExceptionAndAddError(ex, sourcePath))
            {

            }
            return false;
        }

        /// <summary>
        /// Copy a file in the file system.
        /// </summary>
        /// <param name="sourcePath">Non-null path to source file.</param>
        /// <param name="destinationPath">Non-null path to destination file.</param>
        /// <returns></returns>
        public bool CopyFile(string sourcePath, string destinationPath)
        {
            return CopyFile(sourcePath, destinationPath, false);
        }

        /// <summary>
        /// Copy all the files and directories of a source directory tree to a destination directory.
        /// </summary>
        /// <param name="sourcePath">Non-null path to the source directory to copy.</param>
        /// <param name="destinationPath">Non-null destination directory into which to copy.</param>
        /// <returns>Returns true if all files in the tree were copied; otherwise returns false.</returns>
        public bool CopyDirectoryRecursively(string sourcePath, string destinationPath)
        {
            return CopyDirectoryRecursively(sourcePath, destinationPath, null);
        }

        /// <summary>
        /// Copy all the files and directories of a source directory tree to a destination directory.
        /// </summary>
        /// <param name="sourcePath">Non-null path to the source directory to copy.</param>
        /// <param name="destinationPath">Non-null destination directory into which to copy.</param>
        /// <param name="originalRelativeLocation">A relative location that corresponds to the sourcePath,
        ///     which may be used to display a better error</param>
        /// <returns>Returns true if all files in the tree were copied; otherwise returns false.</returns>
        public bool CopyDirectoryRecursively(string sourcePath, string destinationPath, string originalRelativeLocation)
        {
            // faultedLocation names the source until the destination exists, and the destination
            // after that, so an error points at the path that failed.
            string faultedLocation = sourcePath;
            try
            {
                bool success = true;
                if (!LongPathDirectory.Exists(sourcePath))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.DistributionDocument_MissingSourceDirectory, sourcePath));
                }
                if (!LongPathDirectory.Exists(destinationPath))
                {
                    var creationSuccess = CreateDirectory(destinationPath, originalRelativeLocation);
                    if (!creationSuccess)
                    {
                        // CreateDirectory has already added the error.
                        return false;
                    }
                }

                faultedLocation = destinationPath;
                foreach (var file in LongPathDirectory.GetFiles(sourcePath))
                {
                    // Existing destination files are overwritten. A failed copy does not stop the
                    // loop: the rest are still tried and the method returns false.
                    success &= CopyFile(file, LongPath.Combine(destinationPath, LongPath.GetFileName(file)), true);
                }
                foreach (var directory in LongPathDirectory.GetDirectories(sourcePath))
                {
                    // Subfolders keep the same originalRelativeLocation, so their errors show the
                    // top-level location.
                    success &= CopyDirectoryRecursively(directory, LongPath.Combine(destinationPath, LongPath.GetFileName(directory)), originalRelativeLocation);
                }
                return success;
            }
            catch (Exception ex) when (FilterExceptionAndAddError(ex, faultedLocation, originalRelativeLocation))
            {
            }
            return false;
        }

        /// <summary>
        /// Deletes a directory, optionally recursively, from the file system.
        /// </summary>
        /// <param name="path">Non-null path to directory to delete.</param>
        /// <param name="recursive">True if you want to recursively delete a whole directory tree rooted at path; otherwise false to only delete a single directory.</param>
        /// <returns>Returns true if the directory was successfully deleted; false otherwise.</returns>
        public bool DeleteDirectory(string path, bool recursive)
        {
            try
            {
                // The record is removed only after the delete succeeds; a failed delete keeps the
                // path for the next build's cleanup.
                LongPathDirectory.Delete(path, recursive);
                DeleteBuildArtifactRecord(path);
                return true;
            }
            catch (Exception ex) when (FilterExceptionAndAddError(ex, path))
            {
            }
            return false;
        }

        /// <summary>
        /// Deletes a file from the file system
        /// </summary>
        /// <param name="path">Non-null path to file to delete.</param>
        /// <returns>Returns true if the file was successfully deleted; false otherwise.</returns>
        public bool DeleteFile(string path)
        {
            try
            {
                LongPathFile.Delete(path);
                DeleteBuildArtifactRecord(path);
                return true;
            }
            catch (Exception ex) when(FilterExceptionAndAddError(ex, path))
            {
            }
            return false;
        }

        /// <summary>
        /// Attempts to delete a file from the file system.
        /// </summary>
        /// <param name="path">Path to file to delete.</param>
        /// <returns>Returns true if the file was successfully deleted; false otherwise.</returns>
        internal async Task<bool> DeleteFileAsync(string path)
        {
            bool success = false;
            int currentTry = 0;
            IOException lastAccessViolationException = null;
            // The delay between tries uses a system token taken from the build's token, so
            // cancelling stops the wait.
            using (var tokenTranslator = CancellationToken.AllocateSystemTokenTranslator())
            {
                // At most 3 tries, with 300 ms between them, so about 600 ms of waiting in all.
                // Only sharing violations are retried; any other error is reported and returns
                // false at once.
                while (!success && currentTry < 3)
                {
                    currentTry += 1;
                    try
                    {
                        LongPathFile.Delete(path);
                        DeleteBuildArtifactRecord(path);
                        success = true;
                    }
                    catch (IOException ex) when(ExceptionHelper.IsProcessSharingAccessViolationExecption(ex))
                    {
                        lastAccessViolationException = ex;
                    }
                    catch (Exception ex) when(FilterExceptionAndAddError(ex, path))
                    {
                        return false;
                    }
                    // No wait after the last try.
                    if (!success && currentTry < 3)
                    {
                        await Task.Delay(300, tokenTranslator.SystemToken);
                    }
                }
            }
            if (!success && lastAccessViolationException != null)
            {
                FilterExceptionAndAddError(lastAccessViolationException, path);
            }
            return success;
        }

        /// <summary>
        /// Overload for calling LongPathFile.SetReadOnly that provides the same exception filter for delete.
        /// </summary>
        /// <param name="filePath">Path to file.</param>
        /// <param name="isReadOnly">Value to pass to isReadOnly.</param>
        /// <returns>true if the file was successfully marked as read-only; otherwise false.</returns>
        public bool SetFileReadOnly(string filePath, bool isReadOnly)
        {
            try
            {
                if (isReadOnly)
                {
                    // Adds ReadOnly to the attributes the file already has; clearing likewise keeps
                    // the other attributes.
                    LongPathFile.SetAttributes(filePath, LongPathFile.GetAttributes(filePath) | FileAttributes.ReadOnly);
                }
                else
                {
                    var attributes = LongPathFile.GetAttributes(filePath);
                    LongPathFile.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
                }
                return true;
            }
            catch (Exception ex) when(FilterExceptionAndAddError(ex, filePath))
            {
            }
            return false;
        }

        /// <summary>
        /// Overload for calling LongPathFile.IsReadOnly that provides the same exception filter for delete.
        /// </summary>
        /// <param name="filePath">Path to file.</param>
        /// <param name="value">Value returned from IsReadOnly if successful; otherwise false.</param>
        /// <returns>true if set was successful; otherwise false.</returns>
        public bool GetFileReadOnly(string filePath, out bool value)
        {
            try
            {
                var attributes = LongPathFile.GetAttributes(filePath);
                value = (attributes & FileAttributes.ReadOnly) != 0;
                return true;
            }
            catch (Exception ex) when(FilterExceptionAndAddError(ex, filePath))
            {
            }
            // The out value must be set on the failure path too, so it is false when the read
            // fails.
            value = false;
            return false;
        }

        /// <summary>
        /// Write a string to a file.  Overloaded to provide the filtered try/catch behavior.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="toWrite"></param>
        /// <param name="append"></param>
        /// <returns></returns>
        public bool WriteToFile(string filePath, string toWrite, bool append)
        {
            try
            {
                // CreateText replaces any existing content, while AppendText adds to the end. The
                // file is not recorded as an artifact.
                using (var streamWrite = append ? LongPathFile.AppendText(filePath) : LongPathFile.CreateText(filePath))
                {
                    streamWrite.Write(toWrite);
                }
                return true;
            }
            catch (Exception ex) when(FilterExceptionAndAddError(ex, filePath))
            {
            }
            return false;
        }


        /// <summary>
        /// Write a string to a file asynchronously.  Overloaded to provide the filtered try/catch behavior.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="toWrite"></param>
        /// <param name="append"></param>
        /// <returns></returns>
        public async Task<bool> WriteToFileAsync(string filePath, string toWrite, bool append)
        {
            try
            {
                using (var streamWrite = append ? LongPathFile.AppendText(filePath) : LongPathFile.CreateText(filePath))
                {
                    await streamWrite.WriteAsync(toWrite);
                }
                return true;
            }
            catch (Exception ex) when (FilterExceptionAndAddError(ex, filePath))
            {
            }
            return false;
        }
        #endregion
        /// <summary>
		/// Can be used to create and automatically delete a temporary directory.
		/// </summary>
		public TemporaryBuildDirectory CreateTemporaryDirectory(string baseDirectory)
        {
            return new TemporaryBuildDirectory(FileIOService, baseDirectory);
        }

        /// <summary>
        /// Enumerates all paths in a directory. Handles errors that occur during enumeration.
        /// </summary>
        /// <param name="directory">Directory to enumerate.</param>
        /// <returns>Enumerable of file system entries in the given directory.</returns>
        internal IEnumerable<string> EnumerateDirectory(string directory)
        {
            try
            {
                // Only errors thrown by this call are caught. The enumeration is lazy, so an error
                // while iterating later reaches the caller.
                return LongPathDirectory.EnumerateFileSystemEntries(directory, "*", SearchOption.AllDirectories);
            }
            catch (Exception ex) when(FilterExceptionAndAddError(ex, directory))
            {
                return Enumerable.Empty<string>();
            }
        }

        #region Helpers
        /// <summary>
        /// This is used as an exception filter. It returns true only after adding a user-visible
        /// error, so the catch swallows the exception; when it returns false, the exception keeps
        /// propagating with its stack intact.
        /// </summary>
        private bool FilterExceptionAndAddError(Exception ex, string path, string originalRelativeLocation = null)
        {
            // Exceptions that ShouldExceptionBeCaught rejects are never turned into build errors.
            if (!ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return false;
            }
            // Files can be moved away anytime between our checks and when we try to access them, or virus scanners, etc.
            if (ex is DirectoryNotFoundException || ex is DriveNotFoundException || ex is PathTooLongException)
            {
                AddError(new StorageManagerException(ex).GetUserVisibleMessage() + Environment.NewLine + path);
                return true;
            }
            if (ex is SecurityException securityException)
            {
                AddError(new StorageManagerException(securityException));
                return true;
            }
            // When a process still holds on the file or is reading the file, we get this exception
            if (ex is IOException ioe)
            {
                // Try to clarify if it is this specific exception
                if (ExceptionHelper.IsProcessSharingAccessViolationExecption(ioe))
                {
                    AddError(new StorageManagerException(ioe).GetUserVisibleMessage() + Environment.NewLine + path);
                    return true;
                }
                // Otherwise show generic IO exception error
                AddError(new StorageManagerException(ex));
                return true;
            }
            if (ex is UnauthorizedAccessException)
            {
                // Only the file name is shown, not the full path.
                var fileName = LongPath.GetFileName(path);
                AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnauthorizedAccessExceptionMessage, fileName));
                return true;
            }
            if (ex is NotSupportedException)
            {
                if (!string.IsNullOrEmpty(originalRelativeLocation))
                {
                    AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeLocation, originalRelativeLocation));
                }
                else
                {
                    AddError(LocalizedStrings.DistributionDocument_InvalidPathFormat);
                }
                return true;
            }
            return false;
        }

        [Conditional("NONDISTRIBUTION")]
        private void LogAccessViolation(IOException ex, string path)
        {
            var sb = new StringBuilder(string.Format("Access violation in distribution build while trying to delete file '{0}'", path).NotLocalized());
            sb.AppendLine(ex.Message);
            sb.Append(ex.StackTrace);
        }

        /// <summary>
        /// Report an error, which will be reported as the result of a build.
        /// </summary>
        public void AddError(string errorMessage)
        {
            // The error set has no duplicates, so the same message reported many times, for
            // example from a retry loop, is shown once.
            lock (_thisLock)
            {
                // Add the error (duplicates do not get added twice)
                _errors.Add(errorMessage);
            }
        }

        /// <summary>
        /// Report an error that occurred while building an individual member - used to report which member(s)
        /// specifically had errors.
        /// </summary>
        public void AddMemberError(string errorMessage)
        {
            lock (_thisLock)
            {
                _memberErrors.Add(errorMessage);
            }
        }

        /// <summary>
        /// Report an error, which will be reported as the result of a build.
        /// </summary>
        public void AddError(string errorMessage, params object[] args)
        {
            lock (_thisLock)
            {
                // Add the error (duplicates do not get added twice)
                _errors.Add(string.Format(CultureInfo.CurrentCulture, errorMessage, args));
            }
        }

        /// <summary>
        /// Report an error, which will be reported as the result of a build.
        /// </summary>
        public void AddError(StorageManagerException ex)
        {
            AddError(ex.GetUserVisibleMessage());
        }

        /// <summary>
        ///Add errors to the distribution, causing errors to be shown in the errors window
        ///</summary>
        public void ReportErrors()
        {
            // An unrooted distribution has nowhere to show errors, so they stay only in Errors.
            if (!DistributionEnvoy.Rooted)
            {
                return;
            }
            lock (_thisLock)
            {
                // Errors returns a copy taken under _thisLock; the loop works on that copy.
                foreach (var error in Errors)
                {
                    DistributionEnvoy.ReportError(ErrorCategory, DistributionEnvoy, default, error);
                }
            }
        }

        /// <summary>
		/// Report an error and then abort the build.
		/// </summary>
		public void AddErrorAndAbortBuild(string errorMessage)
        {
            AddError(errorMessage);
            // Exit build processing
            throw new DistributionBuildAbortedDueToErrorException();
        }

        /// <summary>
        /// Gets the scripting target, generating it if it doesn't already exist
        /// </summary>
        /// <returns></returns>
        internal async Task<ITargetScopeService> GetOrCreateScriptingTargetAsync()
        {
            // The context is created once per builder and reused, so every caller gets the same
            // temporary project.
            if (_scriptingContext == null)
            {
                _scriptingContext = await TemporaryScriptingContext.CreateAsync(Host);
            }
            return _scriptingContext?.ScriptingTarget;
        }

        private class TemporaryScriptingContext
        {
            private ICompositionHost _scriptingCompositionHost;
            private Project _scriptingProject;
            public ITargetScopeService ScriptingTarget => _scriptingProject?.ActiveTarget;

            public static async Task<TemporaryScriptingContext> CreateAsync(ICompositionHost parentHost)
            {
                var context = new TemporaryScriptingContext();
                // The temporary project is created in a clone of the host, so opening and closing
                // it does not affect the documents of the distribution's own host.
                var host = parentHost.CreateClone();
                context._scriptingCompositionHost = host;
                context._scriptingProject = await PackageBuildHelpers.CreateNewTemporaryScriptingProjectAsync(host, host.GetSharedExportedValue<IDocumentManager>());

                return context;
            }

            public async Task CloseProjectAndDisposeAsync()
            {
                if (_scriptingCompositionHost != null)
                {
                    if (_scriptingProject != null && !_scriptingProject.IsDisposed)
                    {
                        try
                        {
                            // Cancellation while closing is ignored, so the host is still disposed
                            // below.
                            await _scriptingCompositionHost.GetSharedExportedValue<IDocumentManager>().CloseProjectAsync(false);
                        }
                        catch (OperationCanceledException)
                        {
                        }
                    }
                    _scriptingCompositionHost.Dispose();
                    // Fields are cleared so that calling this a second time does nothing.
                    _scriptingCompositionHost = null;
                    _scriptingProject = null;
                }
            }
        }
        #endregion
        public static CoreEventLog Log { get; } = new DefaultLog(Core.Log.Global, "DistributionBuilder Logger");
    }
}
