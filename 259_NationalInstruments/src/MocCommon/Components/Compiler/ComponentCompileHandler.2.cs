using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Dfir;
using System.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;
using NationalInstruments;
using NationalInstruments.Annotations;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.SourceModel;
using IOPath = NationalInstruments.Core.IO.LongPath;
using LongPathFile = NationalInstruments.Core.IO.LongPathFile;
using LongPathDirectory = NationalInstruments.Core.IO.LongPathDirectory;
// ReSharper disable once CheckNamespace
namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This class serves as the base class for all the target compile handlers used for building
    /// components. There will be a component compiler handler per type of component implementation.
    /// The <see cref="CreateFileBuilders"/>, <see cref="CreateExecutionBuiltPackage"/> need to be
    /// overridden by derived classes. They are used to create the file builders that create
    /// the components built files and create the <see cref="IBuiltPackage"/> that reflects what files
    /// resulted from the build. Derived classes may also need to override <see cref="SemanticallyAnalyzeMemberBuildResults"/>
    /// to add dependencies or do semantic analysis based on the data collected during the building process
    /// </summary>
    public abstract class ComponentCompileHandler : TargetCompileHandler
    {
        /// <summary>
        /// Creates a Component compile handler
        /// </summary>
        /// <param name="compiler">Target compiler</param>
        /// <param name="scheduledActivityManager">Scheduled activity manager. This must be the same
        /// manager used to construct the compiler.</param>
        /// <param name="host">Composition host to use to get member builders from</param>
        /// <param name="owningComponentInformationRetriever">Class that is used to get information about the
        /// Dfir root being built</param>
        protected ComponentCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager,
            ICompositionHost host,  OwningComponentInformationRetriever owningComponentInformationRetriever)
            : base(compiler, scheduledActivityManager)
        {
            Host = host;
            _owningComponentInformationRetriever = owningComponentInformationRetriever;
        }

        #region All member build specs are compile-only

        /// <inheritdoc/>
        public override bool IsDefaultBuildSpecEager()
        {
            // Member build specs compile only when asked, never eagerly; building is driven by the
            // component build.
            return false;
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Constructs all the builders needed to build the built files of the component
        /// </summary>
        /// <param name="targetDfir">Dfir root that we are building</param>
        /// <param name="componentBuildResult">Result of the build of all component members</param>
        /// <returns>All the builders that need to be run to create the built files of the component</returns>
        protected abstract IEnumerable<IFileBuilder> CreateFileBuilders(DfirRoot targetDfir,
             ComponentBuildResult componentBuildResult);

        /// <summary>
        /// Creates the <see cref="IBuiltPackage"/> to report the files that were built for this
        /// component build.
        /// </summary>
        /// <param name="specAndQName">Specification for the component that is built</param>
        /// <param name="absoluteDirectoryForComponent">The directory where the file builders output the built files</param>
        /// <param name="builders">Set of builders that were used to build the component. This can be used to determine what files
        /// should be reported.</param>
        /// <param name="componentBuildResult">Result from building the component members. This may be needed to determine
        /// what the built files are.</param>
        /// <returns>The built package describing the built files</returns>
        protected abstract IBuiltPackage CreateExecutionBuiltPackage(SpecAndQName specAndQName,
            string absoluteDirectoryForComponent, IEnumerable<IFileBuilder> builders, 
            ComponentBuildResult componentBuildResult);

        /// <summary>
        /// Create the member behavior collection used to get the member builders for this component build
        /// </summary>
        /// <returns>The behaviors to use to create the member builders</returns>
        protected abstract IMemberBuilderBehavior CreateMemberBuilderBehavior();
        #endregion

        #region Virtual members
        protected ICompositionHost Host { get; }

        /// <summary>
        /// Method that is called after building all of the component members. This is run before we try to build
        /// component dependencies and before any file builders are ran. This is generally used to add dependencies
        /// to the DFIR of the component or figure out what built files should be generated based on the built members
        /// </summary>
        /// <param name="targetDfir">Dfir that we are building</param>
        /// <param name="componentBuildResult">Information about the built members of the component</param>
        protected virtual void SemanticallyAnalyzeMemberBuildResults(DfirRoot targetDfir, 
            ComponentBuildResult componentBuildResult)
        {
        }

        /// <inheritdoc/>
        public sealed override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir,
            CompileSignature previousSignature)
        {
            return new ComponentCompileSignature(targetDfir.Name);
        }
        #endregion

        /// <inheritdoc/>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> BackEndCompileAsyncCore(
            SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken,
            ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            Log.Assert(3971946424u, CanHandleThis(targetDfir.RuntimeType),
                "Should not have been called for this build spec");
            
            // Marks the category of errors this handler sets, so errors from an earlier compile
            // under that category are treated as changed before this run adds new ones.
            targetDfir.MarkErrorCategoryChanged("ComponentTargetCompileErrorTransformCategory");

            // A build spec carrying the component build marker gets full file output; any other
            // spec only compiles members and reports an empty package.
            if (ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec))
            {
                return await BuildComponent(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState);
            }
            return await CompileComponent(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        #region Compile functionality

        /// <summary>
        /// Performs the 'compiler portion' of the component target compilers work. What this means is that we build
        /// all of the members and if this is the top level component that we build a DLL of all those members, but
        /// for second level dependent component we only compile and do not write the dlls to disk.
        /// </summary>
        private async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileComponent(SpecAndQName specAndQName,
            DfirRoot targetDfir, CompileCancellationToken cancellationToken,
            ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            //build the component members
            var componentBuildResult = await MemberBuilder.BuildMembers(specAndQName, targetDfir,
                 CreateMemberBuilderBehavior(), _owningComponentInformationRetriever, cancellationToken, progressToken, compileThreadState);
            SemanticallyAnalyzeMemberBuildResults(targetDfir, componentBuildResult);

            //Dependencies of these dfir roots we want them just as 'binary dependencies' (aka we want their built package),
            //no need for their source code, that was already incorporated when we build the members
            var defaultSpecAndQNamesForBinaryDependencies = componentBuildResult.BinaryDependencies.Select(RemoveAllBuildSpecificSymbolsFromSpecAndQName).ToList();

            //compile the dependencies
            var compileInformationsOfDependencies = await BuildOrCompileComponentDependenciesAsync(
                defaultSpecAndQNamesForBinaryDependencies, cancellationToken, progressToken, compileThreadState);

            // Add dependencies on the built packages
            foreach (var specAndQName2 in defaultSpecAndQNamesForBinaryDependencies)
            {
                // Assumes every stripped spec has an entry; two dependencies differing only in the
                // stripped symbols collapse into one key and make the dictionary Add in the helper
                // throw.
                var compileSignature = compileInformationsOfDependencies[specAndQName2].CompileCacheEntry.SemanticRevisionId;
                var runnableExistenceDependency = new RunnableExistenceDependency(specAndQName2);
                // A CodeDependency plus a RunnableExistenceDependency ties this Dfir both to the
                // dependency's semantic revision and to its built package existing.
                var codeDependency = new CodeDependency(specAndQName2.QualifiedName, compileSignature,
                    specAndQName2.BuildSpec, true);
                targetDfir.AddDependencies(targetDfir, new DfirDependency[] {codeDependency, runnableExistenceDependency});
            }

            // Checked after dependencies are added, so an error cache entry still records them.
            if (targetDfir.CalculateIsBroken())
            {
                return new Tuple<CompileCacheEntry, CompileSignature>(await ReflectErrorsAndCreateErrorCacheEntry(
                    targetDfir, cancellationToken, progressToken, compileThreadState), null);
            }

            //create the built package that reports the files that were written to disk. Since we just compile and 
            //do not build all of the files we should report that there were no files written.
            var builtPackageForCompileOnly = new EmptyBuiltPackage(specAndQName, Compiler.TargetName,
                 componentBuildResult.AllDependencies);

            return await AddPackageToCompilerCacheAndCreateCompileSignatureAsync(builtPackageForCompileOnly, targetDfir,
                componentBuildResult, cancellationToken, progressToken, compileThreadState);
        }

        #endregion

        #region Build functionality

        /// <summary>
        /// Performs the 'build' portion of the component target compilers work. What this means is that we build
        /// all of the members and if this is the top level component that we build a DLL of all those members
        /// </summary>
        private async Task<Tuple<CompileCacheEntry, CompileSignature>> BuildComponent(SpecAndQName specAndQName, 
            DfirRoot targetDfir, CompileCancellationToken cancellationToken,  ProgressToken progressToken, 
            CompileThreadState compileThreadState)
        {
            var taskDescription = BuildStageConstants.BuildStagePrefix + BuildStageConstants.GeneralBuildingStageName;
            progressToken.StartTask(new ProgressToken.TaskId(taskDescription, specAndQName.QualifiedName));

            IList<IFileBuilder> builders = null;
            ComponentBuildResult componentBuildResult = null;
            var isTopLevelComponentBuild = ComponentTargetCompileFileHelpers.IsTopLevelComponentBuild(specAndQName);

            // Start with default paths so the finally block can read
            // paths.TemporaryBuildFolderPath even when GetOutputPathsForComponentBuild throws.
            var paths = new OutputPathsForComponentBuild();

            var exceptionCaught = false;
            try
            {
                paths = ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(specAndQName, targetDfir);
                componentBuildResult = await MemberBuilder.BuildMembers(specAndQName, targetDfir,
                    CreateMemberBuilderBehavior(), _owningComponentInformationRetriever,
                    cancellationToken, progressToken, compileThreadState, paths.TopLevelTemporaryBuildFolderPath,
                    paths.TopLevelPermanentBuildFolderPath);

                //Dependencies build or compile them
                var compileInformationsOfComponentDependencies = await BuildOrCompileComponentDependenciesAsync(
                    componentBuildResult.AllDependencies, cancellationToken, progressToken, compileThreadState);

                // Reports errors on the Dfir but does not throw, so file builders still run for a
                // component whose dependencies are broken; the move is then skipped by the broken
                // check below.
                CheckResultsOfBuildingComponentDependencies(targetDfir, componentBuildResult,
                    compileInformationsOfComponentDependencies.Values);
                builders = CreateFileBuilders(targetDfir, componentBuildResult).ToList();
                builders.AddRange(ComponentTargetCompileFileHelpers.CreateFileBuildersForSupportFiles(targetDfir));

                // All file builders run concurrently into the same temporary folder.
                await Task.WhenAll(builders.Select(builder =>
                    builder.BuildAsync(paths.TemporaryBuildFolderPath, cancellationToken)));

                // Only top-level builds are moved to the permanent folder, and only when no errors
                // were recorded, so a broken build never overwrites earlier output.
                if (isTopLevelComponentBuild && !targetDfir.CalculateIsBroken())
                {
                    //delete built files from permanent location before moving them there.
                    //there is a chance that we attempted a build previously and failed. In that situation we
                    //still moved files into the output directory then deleted them because the compile failed due
                    //to a defect elsewhere in the codebase. We dont want those left over files to stay there
                    MoveBuiltFiles(targetDfir, paths.TemporaryBuildFolderPath, paths.PermanentBuildFolderPath);
                }
            }
            catch (NIErrorException)
            {
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir,
                    GeneralBackEndCompileUserMessage.BackEndCompileException);
                exceptionCaught = true;
            }
            //Could not delete directories. We want to continue compile instead of actually throwing any exception
            catch (UnauthorizedAccessException)
            {
                //Happens when writing or deleting a directory that we do not have sufficient read/write/delete permissions for.
                //Could also happen if targetDfir BuildSpec output path is not writable.
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(
                    targetDfir,
                    ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                exceptionCaught = true;
            }
            catch (IOException)
            {
                //Any IO error that isn't caused by an UnauthorizedAccessException 
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(
                    targetDfir,
                    ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                exceptionCaught = true;
            }
            catch (FileBuilderException fileBuilderException)
            {
                // Each FileBuilderError becomes its own Dfir message, so all builder failures are
                // listed, not only the first.
                foreach (var fileBuilderError in fileBuilderException.Errors)
                {
                    SetComponentTargetCompileError(targetDfir, fileBuilderError);
                }
                exceptionCaught = true;
            }
            catch (ComponentTargetCompileFailedException)
            {
                // Thrown by MoveBuiltFiles after it has already set the Dfir error, so there is
                // nothing more to report here.
                exceptionCaught = true;
            }
            finally
            {
                // When we have an error we want to cleanup the temp build folder for a top level components (dlls).
                // do no cleanup for dependent components since the dependencies are shared between top level components 
                // if we deleted it we would have to rebuild it everytime a top level component was built relying on the dependency
                if (isTopLevelComponentBuild)
                {
                    // Runs on success as well: after a successful move the temp folder is already
                    // gone and Exists returns false. Dependent builds keep their temp folder
                    // because other top-level components reuse it.
                    CleanUpFolderAndIgnoreErrors(paths.TemporaryBuildFolderPath);
                    CleanupCacheEntriesOfComponentsBuildDependsOn(componentBuildResult);
                }
            }

            var isBroken = targetDfir.CalculateIsBroken();
            
            // Each catch above is expected to have put an error on the Dfir already; this adds a
            // generic back-end error so a caught exception can never yield a successful package.
            if (exceptionCaught && !isBroken)
            {
                //this situation should not happen, we should have determined a more specific error message for why the 
                //backend compile failed. However if we can not find a more specific error we should have an error
                //message here to say there was some sort of error.
                Log.ReportErrorInternal(1148113830, "We have caught exception but no DfirMessage has been added to Graph. We should have set the DfirMessage to Graph before we throw a exception.");
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir,
                    GeneralBackEndCompileUserMessage.BackEndCompileException);
                isBroken = true;
            }

            if (isBroken)
            {
                return new Tuple<CompileCacheEntry, CompileSignature>(await ReflectErrorsAndCreateErrorCacheEntry(
                    targetDfir, cancellationToken, progressToken, compileThreadState), null);
            }

            //We can only mark this phase of the build complete if it is successful.
            progressToken.MarkTaskFinished(new ProgressToken.TaskId(taskDescription, specAndQName.QualifiedName));
            // Reported against the permanent folder even for dependent builds, whose files were
            // left in the temporary folder.
            var package = CreateExecutionBuiltPackage(specAndQName, paths.PermanentBuildFolderPath, builders,
                componentBuildResult);

            return await AddPackageToCompilerCacheAndCreateCompileSignatureAsync(package, targetDfir, componentBuildResult,
                cancellationToken, progressToken, compileThreadState);
        }

        #endregion

        /// <summary>
        /// Compiling or building component dependencies
        /// May compile dependencies that were not built because we dont depend on a dll build
        /// and instead just on a compile so that we can use the compiled code
        /// </summary>
        private async Task<Dictionary<SpecAndQName, CompileInformation>> BuildOrCompileComponentDependenciesAsync(
            IEnumerable<SpecAndQName> componentDependencySpecAndQNames, CompileCancellationToken cancellationToken, 
            ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // Each dependency gets its own forked thread state and child progress token so the
            // compiles can run in parallel. All forks are disposed in finally, even if starting or
            // awaiting a compile throws.
            var forkedCompileThreadStates = new List<ForkedCompileThreadState>();
            Dictionary<SpecAndQName, Task<CompileInformation>> specAndQNameToCompileTaskMap = 
                new Dictionary<SpecAndQName, Task<CompileInformation>>();
            Dictionary<SpecAndQName, CompileInformation> componentCompileInformations = 
                new Dictionary<SpecAndQName, CompileInformation>();
            try
            {
                foreach (var preReconcileSpecAndQName in componentDependencySpecAndQNames)
                {
                    var memberChildProgressToken = new ProgressToken.Child(progressToken);
                    var forkedCompileThreadState = compileThreadState.Fork();
                    forkedCompileThreadStates.Add(forkedCompileThreadState);
                    var memberTask = Compiler.GetCompileInformationAsync(preReconcileSpecAndQName,
                        cancellationToken, memberChildProgressToken, forkedCompileThreadState);
                    // Dictionary.Add throws on a duplicate SpecAndQName, so the input must not
                    // repeat an entry.
                    specAndQNameToCompileTaskMap.Add(preReconcileSpecAndQName, memberTask);
                }

                await Task.WhenAll(specAndQNameToCompileTaskMap.Values);

                // The input sequence is enumerated a second time here, so it must give the same
                // items on each enumeration.
                foreach (var specAndQName in componentDependencySpecAndQNames)
                {
                    componentCompileInformations.Add(specAndQName, specAndQNameToCompileTaskMap[specAndQName].Result);
                }
            }
            finally
            {
                foreach (var forkedCompileThreadState in forkedCompileThreadStates)
                {
                    forkedCompileThreadState.Dispose();
                }
            }

            return componentCompileInformations;
        }

        /// <summary>Checks results of building component dependencies</summary>
        /// <remarks>This method will report info to the Dfir Graph error listing.
        /// Resulted info includes failed reason or warning.</remarks>
        private static void CheckResultsOfBuildingComponentDependencies(DfirRoot targetDfir,
             ComponentBuildResult componentBuildResult, 
                IEnumerable<CompileInformation> compileInformationsOfComponentDependencies)
        {
            foreach (var compileInformationOfComponentDependency in compileInformationsOfComponentDependencies)
            {
                var builtPackage = compileInformationOfComponentDependency.BuiltPackage;

                // A missing built package marks the dependency as broken, but the loop keeps going
                // so every broken dependency is reported.
                if (builtPackage == null)
                {
                    ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(
                        targetDfir, 
                        ComponentModelOfComputationUserMessage.ComponentTargetCompileEncounteredBrokenComponentDependency);
                }

                // If there are SourceLibraries in the Dependencies then check any Support Files in the dependencies that are files
                // against the SupportedFileTypes of the Component.
                if (builtPackage as SourceLibraryBuiltPackage != null)
                {
                    // Check if any of the Dependency Type Definitions match a supported type
                    CheckSourceLibraryDependenciesSupportedFileType(
                        targetDfir, 
                        builtPackage as SourceLibraryBuiltPackage, 
                        componentBuildResult.SourceLibraryDependenciesMap);
                }
            }
        }

        private static void CheckSourceLibraryDependenciesSupportedFileType(DfirRoot targetDfir, 
            SourceLibraryBuiltPackage sourceLibraryPackage, 
                Dictionary<ExtendedQualifiedName, IEnumerable<QualifiedName>> sourceLibraryDependenciesMap)
        {
            // An empty SupportedFileTypes list means no file type is restricted, so no check is
            // done.
            var supportedFileTypes = targetDfir.GetComponentRoot().SupportedFileTypes;

            // No Supported File Types so bail early
            if ( !supportedFileTypes.Any() )
            {
                return;
            }

            var typeDefinitions = sourceLibraryPackage.MemberModelDefinitionTypesMap;
            var module = (SpecAndQName)sourceLibraryPackage.RuntimeEntityIdentity;
            // The indexer throws KeyNotFoundException if the library's qualified name is not in
            // the map; ComponentBuildResult is expected to list every source library dependency.
            foreach (var dependency in sourceLibraryDependenciesMap[module.QualifiedName])
            {
                if (typeDefinitions.ContainsKey(dependency))
                {
                    // Only dependencies with a type definition are checked.
                    var localName = typeDefinitions[dependency].LocalName;
                    // Compared by LocalName only, not by full qualified name.
                    var typeDefinitionFoundInList = supportedFileTypes.Any(fileType => fileType.LocalName == localName);
                    if (!typeDefinitionFoundInList)
                    {
                        //targetDfir- The rootDfir or top-level Dfir for the component
                        //dependency.Last - The Member Dfir that causes this error. In this case a full QName to the Member is 
                        //                  a single QName that references the SourceLibrary Dfir.
                        //ComponentMemberUnsupportedErrorAnnotation    - Ends with "cannot be included because it is of an unsupported type."
                        ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(
                            targetDfir,
                            ComponentModelOfComputationUserMessage.UnsupportedSourceLibraryFileType,
                            LocalizedStrings.ComponentMemberUnsupportedErrorAnnotation, dependency.Last);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the contents of the permanent folder with those of the temporary folder. Access
        /// and IO failures become a ComponentTargetCompileFailedException after the error is set on
        /// the Dfir, so BuildComponent sees the Dfir already broken.
        /// </summary>
        private static void MoveBuiltFiles(DfirRoot targetDfir, string sourceFolderPath, string destinationFolderPath)
        {
            try
            {
                // Contents are cleared instead of deleting the folder itself, so the folder stays
                // in place and MoveDirectory merges into an empty folder.
                if (LongPathDirectory.Exists(destinationFolderPath))
                {
                    //Since destinationFolderPath has already been moved there to be built,
                    //delete destinationFolderPath directory contents. Exceptions are
                    //handled in the try/catch block
                    DeleteDirectoryContents(destinationFolderPath);
                }
                MoveDirectory(sourceFolderPath, destinationFolderPath);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw SetDfirErrorAndCreateException(targetDfir, ex, sourceFolderPath, destinationFolderPath);
            }
            catch (IOException ex)
            {
                throw SetDfirErrorAndCreateException(targetDfir, ex, sourceFolderPath, destinationFolderPath);
            }
        }

        /// <summary>
        /// Sets the user-facing output-path error on the Dfir before returning the exception;
        /// callers throw the result, and the message names the exception type and both paths.
        /// </summary>
        private static ComponentTargetCompileFailedException SetDfirErrorAndCreateException(DfirRoot dfirRoot,
             Exception innerException, string sourceFolderPath, string destinationFolderPath)
        {
            ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(dfirRoot, 
                ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
            return new ComponentTargetCompileFailedException(
                    string.Format("{0} when attempting to move files from {1} to {2}",
                    innerException.GetType().Name, sourceFolderPath, destinationFolderPath), innerException);
        }

        /// <summary>
        /// Delete contents within inputted directory path.
        /// </summary>
        private static void DeleteDirectoryContents(string directoryPath)
        {
            var filePaths = LongPathDirectory.GetFiles(directoryPath);
            foreach (var filePath in filePaths)
            {
                LongPathFile.Delete(filePath);
            }

            var directoryPaths = LongPathDirectory.GetDirectories(directoryPath);
            foreach (var dirPath in directoryPaths)
            {
                DeleteDirectory(dirPath);
            }
        }

        /// <summary>
        /// Tries a recursive delete and, if that fails, falls back to deleting the contents one by
        /// one and then the folder itself; errors from the fallback propagate.
        /// </summary>
        private static void DeleteDirectory(string directoryPath)
        {
            try
            {
                LongPathDirectory.Delete(directoryPath, true);
            }
            catch (UnauthorizedAccessException)
            {
                DeleteDirectoryContents(directoryPath);
                LongPathDirectory.Delete(directoryPath);
            }
            catch (IOException)
            {
                DeleteDirectoryContents(directoryPath);
                LongPathDirectory.Delete(directoryPath);
            }
        }

        private static void MoveDirectory(string sourceFolder, string targetFolder)
        {
            if (!LongPathDirectory.Exists(sourceFolder))
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: "
                        + sourceFolder);
            }

            MoveDirectory(sourceFolder, targetFolder, false);
        }

        /// <summary>
        /// Moves files first, then recurses into subfolders, then deletes the now-empty source
        /// folder; the non-recursive Delete at the end throws if anything was left behind.
        /// </summary>
        private static void MoveDirectory(string sourceFolder, string targetFolder, bool timedout)
        {
            CreateDirectoryAndConfirm(targetFolder, ref timedout);

            var files = LongPathDirectory.GetFiles(sourceFolder);

            foreach (var file in files)
            {
                var tgtfile = IOPath.Combine(targetFolder, IOPath.GetFileName(file));
                LongPathFile.Move(file, tgtfile);
            }

            var directories = LongPathDirectory.GetDirectories(sourceFolder);

            foreach (var directory in directories)
            {
                var tgtfolder = IOPath.Combine(targetFolder, IOPath.GetFileName(directory));
                MoveDirectory(directory, tgtfolder, timedout);
            }
            // Non-recursive delete: succeeds only when every file and subfolder was moved out
            // above.
            LongPathDirectory.Delete(sourceFolder);
        }

        /// <summary>
        /// Creates the target folder and proves it is usable by creating and closing a marker file
        /// inside it, retrying on IO or access errors. On return timedout is true only if every
        /// attempt failed.
        /// </summary>
        private static void CreateDirectoryAndConfirm(string targetFolder, ref bool timedout)
        {
            // attempt to create the directory and confirm by creating dummy file under it
            // and opening a write stream so that a delete can not succeed until the write fails
            // We don't need to check CanWrite here as we have previously deleted the HDL Directory
            // and we will write at least one custom file to it now.
            var tempFile = IOPath.Combine(targetFolder, ".build");
            var success = false;

            // Up to 21 attempts with 50 ms between failures: the post-decrement tests 20 down to 0
            // before decrementing, so the loop runs once for each value 20..0, stopping early on
            // success or when a caller already timed out.
            var retryCount = 20;
            do
            {
                try
                {
                    LongPathDirectory.CreateDirectory(targetFolder);
                    LongPathFile.Create(tempFile).Close();
                    success = true;
                }
                catch (IOException)
                {
                    success = false;
                }
                catch (UnauthorizedAccessException)
                {
                    success = false;
                }

                if (!success)
                    Thread.Sleep(50);

            } while ((0 < retryCount--) && !timedout && !success);

            // Once set, timedout is passed down by value to the nested MoveDirectory calls, so
            // subfolders under a failed parent get a single attempt each instead of another full
            // retry loop.
            timedout = !success;

            // The marker file is removed even when creation never succeeded; a Delete failure
            // there propagates to MoveBuiltFiles, which turns it into a compile error.
            LongPathFile.Delete(tempFile);
        }

        /// <summary>
        /// IOException and UnauthorizedAccessException from the recursive delete are swallowed,
        /// so neither escapes the finally block.
        /// </summary>
        private static void CleanUpFolderAndIgnoreErrors(string folderPath)
        {
            try
            {
                if(LongPathDirectory.Exists(folderPath))
                {
                    LongPathDirectory.Delete(folderPath, true);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Cleanup cache entries of components build depends on, because we will copy build component dll to the packages folder
        /// and overwrite the files in the build folder.
        /// </summary>
        private void CleanupCacheEntriesOfComponentsBuildDependsOn(ComponentBuildResult componentBuildResult)
        {
            // Null when MemberBuilder.BuildMembers threw before returning, in which case there is
            // nothing to invalidate.
            if (componentBuildResult == null)
            {
                return;
            }

            // Walks the transitive dependency graph depth-first. The stack has no visited set, so
            // a package reachable by several paths is invalidated once per path.
            Stack<SpecAndQName> specAndQNameToInvalidateStack = new Stack<SpecAndQName>(componentBuildResult.AllDependencies);
            while (specAndQNameToInvalidateStack.Any())
            {
                var componentSpecAndQNameToInvalidate = specAndQNameToInvalidateStack.Pop();
                var builtPackageToInvalidate = Compiler.GetBuiltPackage(componentSpecAndQNameToInvalidate);
                if (builtPackageToInvalidate != null)
                {
                    // The cast assumes every dependency of a built package is a SpecAndQName; any
                    // other kind throws InvalidCastException.
                    var dependenciesOfComponentToInvalidate = builtPackageToInvalidate.GetDependencies().Cast<SpecAndQName>();
                    specAndQNameToInvalidateStack.PushRange(dependenciesOfComponentToInvalidate);
                }
                Compiler.InvalidateCallersOnSemanticChange(componentSpecAndQNameToInvalidate.QualifiedName.Name,
                    spec => spec.Equals(componentSpecAndQNameToInvalidate));
            }
        }

        private async Task<Tuple<CompileCacheEntry, CompileSignature>>
            AddPackageToCompilerCacheAndCreateCompileSignatureAsync(IBuiltPackage package, DfirRoot targetDfir,
                ComponentBuildResult componentBuildResult, CompileCancellationToken cancellationToken, 
                ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // Added to the built-packages cache before the cache entry is created, so dependents
            // looking up this package find it.
            Compiler.AddToBuiltPackagesCache(package);

            var compileSignaturesOfComponentDependencies = new Dictionary<ExtendedQualifiedName, CompileSignature>();
            // Dictionary.Add throws if CompileInformation has a repeated key; those keys come from
            // ComponentBuildResult.
            foreach (var keyValuePair in componentBuildResult.CompileInformation)
            {
                compileSignaturesOfComponentDependencies.Add(keyValuePair.Key, keyValuePair.Value.CompileSignature);
            }

            //Reflect Built Errors in Dfir to Cache:
            var compileCacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(
                CompileState.BackEndAndFrontEndPassed,
                targetDfir, compileSignaturesOfComponentDependencies,
                package.Token, cancellationToken, progressToken, compileThreadState, false);

            // Same value as PredictCompileSignatureCore returns, so the predicted and the actual
            // signature always match for a given Dfir name.
            var compileSignature = new ComponentCompileSignature(targetDfir.Name);
            return (new Tuple<CompileCacheEntry, CompileSignature>(compileCacheEntry, compileSignature));
        }

        /// <summary>
        /// Removes symbols set during the build of the top level component from dependent components
        /// </summary>
        /// <remarks>Remove the build specific symbols from the spec and qname of a dependent
        /// component so that it references the dll version of the needed component. If we
        /// don't do this component that depends on the F class today (for example) would
        /// get built from source again because the build symbol was on that dependent components
        /// spec. If we didnt do this symbol we would fail in the UI compile saying that we already
        /// have a member of the name that is built from source.</remarks>
        private static SpecAndQName RemoveAllBuildSpecificSymbolsFromSpecAndQName(SpecAndQName specAndQName)
        {
            // Only symbols named in ComponetBuildSpecificSymbolNames are removed; every other part
            // of the build spec and the qualified name are copied as they are.
            var newCompilerSymbols = specAndQName.BuildSpec.CompilerSymbols.Where(
                s => !ComponetBuildSpecificSymbolNames.Contains(s.Name));

            var buildSpec = specAndQName.BuildSpec;
            return new SpecAndQName(new BuildSpec(buildSpec.OutputName, buildSpec.ComponentTypeIdentifier,
                    new SymbolTable(newCompilerSymbols), buildSpec.TargetCompiler, buildSpec.TopLevelSourceModels,
                    buildSpec.BuildSpecSourceName), specAndQName.QualifiedName);
        }

        /// <summary>
        /// Symbols set during the build process by the top level component that should be removed
        /// when compiling dependent components
        /// </summary>
        private static readonly IEnumerable<string> ComponetBuildSpecificSymbolNames = new HashSet<string>
        {
            "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent",
            "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent",
            "ComponentBuildSymbolName"
        };

        private static void SetComponentTargetCompileError(DfirRoot dfirRoot, FileBuilderError fileBuilderError)
        {
            var message = new DfirMessage(MessageSeverity.Error,
                "ComponentTargetCompileErrorTransformCategory", fileBuilderError.Descriptor);

            // The file attribute is added only when the builder reported a path, so the message
            // can still be shown without one.
            if (!string.IsNullOrEmpty(fileBuilderError.ImpactedFilePath))
            {
                message.AddAttribute(LocalizedStrings.BuildTimeErrorExternalFileNameAttribute, 
                    fileBuilderError.ImpactedFilePath);
            }
            dfirRoot.SetDfirMessage(message);
        }

        private readonly OwningComponentInformationRetriever _owningComponentInformationRetriever;
    }
}
