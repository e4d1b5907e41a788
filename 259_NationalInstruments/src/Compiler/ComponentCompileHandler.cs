using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Abstract class for creating compile handlers for components
    /// </summary>
    public abstract class ComponentCompileHandler : TargetCompileHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentCompileHandler"/> class.
        /// </summary>
        /// <param name="compiler">The compiler to work with.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="owningComponentInformationRetriever">The owning component information retriever.</param>
        protected ComponentCompileHandler(
            DelegatingTargetCompiler compiler,
            IScheduledActivityManager scheduledActivityManager,
            ICompositionHost host,
            OwningComponentInformationRetriever owningComponentInformationRetriever) : base(compiler, scheduledActivityManager)
        {
            Host = host;
            _owningComponentInformationRetriever = owningComponentInformationRetriever;
        }

        /// <summary>
        /// Gets the host.
        /// </summary>
        /// <value>The host.</value>
        protected ICompositionHost Host { get; }

        /// <summary>
        /// Gets whether the component's files go in a folder named after the component.
        /// </summary>
        protected virtual bool ShouldCreateSelfNamedSubDirectory => false;

        /// <summary>
        /// Creates the file builders.
        /// </summary>
        /// <param name="targetDfir">The target dfir.</param>
        /// <param name="componentBuildResult">The result of the gather members command.</param>
        /// <returns>A list containing the file builders.</returns>
        protected abstract IEnumerable<FileBuilder> CreateFileBuilders(
            DfirRoot targetDfir,
            ComponentBuildResult componentBuildResult);

        /// <summary>
        /// Creates the execution built package.
        /// </summary>
        /// <param name="specAndQName">The spec and qname.</param>
        /// <param name="absoluteDirectoryForComponent">The absolute directory for the built package.</param>
        /// <param name="builders">The builders.</param>
        /// <param name="componentBuildResult">The result of the gather members command.</param>
        /// <param name="metadata">The compile metadata of the component.</param>
        /// <returns>An execution built package.</returns>
        protected abstract IBuiltPackage CreateExecutionBuiltPackage(
            CompileSpecification specAndQName,
            string absoluteDirectoryForComponent,
            IEnumerable<FileBuilder> builders,
            ComponentBuildResult componentBuildResult,
            CompileMetadata metadata);

        /// <summary>
        /// Creates the member builder behavior.
        /// </summary>
        /// <returns>An member builder behavior with internal and external availability.</returns>
        protected abstract IMemberBuilderBehavior CreateMemberBuilderBehavior();

        /// <summary>
        /// Determine if this <see cref="DelegatingTargetCompiler"/> has a default <see cref="BuildSpec"/> with
        /// <see cref="BuildSpec.IsEager" /> true..
        /// </summary>
        /// <returns>True is this <see cref="DelegatingTargetCompiler"/> has a default <see cref="BuildSpec"/> with
        /// <see cref="BuildSpec.IsEager" /> true.</returns>
        public override bool IsDefaultBuildSpecEager()
        {
            // Component builds are never eager by default.
            return false;
        }

        /// <summary>
        /// Predicts the synchronous part of the target compile.
        /// <see cref="TargetCompileHandler.PredictCompileSignatureCore(DfirRoot,CompileSignature)"/>
        /// </summary>
        /// <param name="targetDfir">The target DFIR.</param>
        /// <param name="previousSignature">The previous signature.</param>
        /// <returns>A Dfir CompileSignature.</returns>
        public sealed override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The signature depends only on the name, so the previous signature does not affect
            // the prediction.
            return new ComponentCompileSignature(targetDfir.Name, targetDfir.GetComponentRoot().ComponentSubtypeSemanticProperties?.ComponentSubtypeIdentifier);
        }

        /// <summary>
        /// Perform the asynchronous portion of the target compile. This is called after the synchronous target compile.
        /// </summary>
        /// <param name="specAndQName">The spec and qname.</param>
        /// <param name="targetDfir">The target DFIR.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="compileThreadState">State of the compile thread.</param>
        /// <returns>Task wrapping local CompileState</returns>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification specAndQName,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // The assert does not stop execution; a wrong runtime type still continues into the
            // compile.
            Log.Assert(3971946424u, CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");

            // This marks the category before either path runs, so errors from an earlier compile
            // in this category can be replaced by the ones this compile reports.
            DfirMessageHelper.MarkErrorCategoryChanged(targetDfir, "ComponentTargetCompileErrorTransformCategory");

            // A build writes files to disk under the output folders; otherwise the component is
            // compiled only to memory.
            if (ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec))
            {
                //if the build spec is build. A component build will build the component and their deep dependencies
                //into a specific folder on disk
                return await BuildComponent(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState);
            }

            //if the build spec is not build. Compile will build the component to memory. This is used for top level
            //components that are being ran in diagram or relative spec components that are being run from a built package.
            return await CompileComponent(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        /// <summary>
        /// Compiles the component.
        /// </summary>
        /// <param name="specAndQName">The spec and qname.</param>
        /// <param name="targetDfir">The target dfir.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="compileThreadState">State of the compile thread.</param>
        /// <returns>The Compile Cache entry and Compile signature tuple</returns>
        private async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileComponent(
            CompileSpecification specAndQName,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            //gather the dependencies and lockdown check the members
            var componentBuildResult = await MemberBuilder.BuildMembersAsync(
                    specAndQName,
                    targetDfir,
                    CreateMemberBuilderBehavior(),
                    _owningComponentInformationRetriever,
                    cancellationToken,
                    progressToken,
                    compileThreadState,
                    ScheduledActivityManager);

            SemanticallyAnalyzeMemberBuildResults(targetDfir, componentBuildResult);

            //The deep dependencies will be compiled, so we don't need any of their build spec settings (which could include symbols)
            var defaultSpecAndQNamesForBinaryDependencies =
                componentBuildResult.BinaryDependencies.Select(RemoveAllBuildSpecificSymbolsFromSpecAndQName).ToList();

            //component dependencies must contain enough information to be detected in the the second deep dependency compilation pass
            var compileInformationsOfBinaryDependencies = await BuildOrCompileComponentDependenciesAsync(
                defaultSpecAndQNamesForBinaryDependencies,
                cancellationToken,
                progressToken,
                compileThreadState);

            //Add the component dependencies as direct depedencies to the component. This is required for the 2nd deep dependency pass to find them
            foreach (var binarySpecAndQName in defaultSpecAndQNamesForBinaryDependencies)
            {
                // The indexer lookup relies on the keys built from this same list; a missing entry
                // would throw KeyNotFoundException.
                var compilerSemanticRevisionId = compileInformationsOfBinaryDependencies[binarySpecAndQName].CompileCacheEntry.SemanticRevisionId;
                var existDependency = new RunnableExistenceDependency(binarySpecAndQName.AsDependencyName);
                // The trailing true argument is passed to CodeDependency as is, and the semantic
                // revision ties this component's cache entry to that exact dependency compile.
                var compileDependency = new CodeDependency(binarySpecAndQName.AsDependencyName, true, compilerSemanticRevisionId, binarySpecAndQName);
                targetDfir.AddDependencies(targetDfir, new DfirDependency[] { compileDependency, existDependency });
            }

            // This is checked after dependencies are added, so a broken result still records what
            // it depended on.
            if (DfirMessageHelper.CalculateIsBroken(targetDfir))
            {
                //we have a broken component and can no longer continue compiling this component.
                var errorCacheEntry = await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState);
                // A null signature goes with an error cache entry; success paths always return a
                // ComponentCompileSignature.
                return new Tuple<CompileCacheEntry, CompileSignature>(errorCacheEntry, null);
            }

            //A component will be compiled in the target it is used in. This
            //built package is a default implementation
            var package = new EmptyBuiltPackage(specAndQName, Compiler.TargetName, componentBuildResult.AllDependencies, componentBuildResult.ComponentCompileMetadata);
            return await AddPackageToCompilerCacheAndCreateCompileSignatureAsync(package, targetDfir, componentBuildResult, cancellationToken, progressToken, compileThreadState);
        }

        /// <summary>
        /// Builds the and copy component.
        /// </summary>
        /// <param name="specAndQName">The spec and qname.</param>
        /// <param name="targetDfir">The target dfir.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="compileThreadState">State of the compile thread.</param>
        /// <returns>The Compile Cache entry and Compile signature tuple</returns>
        private async Task<Tuple<CompileCacheEntry, CompileSignature>> BuildComponent(
            CompileSpecification specAndQName,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            var taskDescription = BuildStageConstants.BuildStagePrefix + BuildStageConstants.GeneralBuildingStageName;
            progressToken.StartTask(new ProgressTaskId(taskDescription, specAndQName.Name));
            IList<FileBuilder> builders = null;

            ComponentBuildResult componentBuildResult = null;

            // This function is used for top level build and deep dependency builds. Do not assume that the topmost
            // component is the one that invoked the build spec. Instead always check the symbol table to determine
            // whether we are in the topmost build folder.
            var isTopLevelComponentBuild = ComponentTargetCompileFileHelpers.IsTopLevelComponentBuild(specAndQName);

            OutputPathsForComponentBuild paths = default(OutputPathsForComponentBuild);

            bool exceptionCaught = false;

            try
            {
                // This is inside the try so that I/O errors while resolving paths also become
                // user-facing build errors.
                paths = ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(specAndQName, targetDfir, ShouldCreateSelfNamedSubDirectory);

                //gather the dependencies and lockdown check the members
                componentBuildResult = await MemberBuilder.BuildMembersAsync(
                    specAndQName,
                    targetDfir,
                    CreateMemberBuilderBehavior(),
                    _owningComponentInformationRetriever,
                    cancellationToken,
                    progressToken,
                    compileThreadState,
                    ScheduledActivityManager,
                    paths.TopLevelTemporaryBuildFolderPath,
                    paths.TopLevelPermanentBuildFolderPath,
                    ComponentBuildSpecHelpers.GetBuildHierarchySignatureFromCompilerSymbols(specAndQName));

                //component dependencies must contain enough information to be detected for the dependency copy below.
                var compileInformationsOfComponentDependencies = await BuildOrCompileComponentDependenciesAsync(
                    componentBuildResult.AllDependencies,
                    cancellationToken,
                    progressToken,
                    compileThreadState);

                // This only adds errors to the DFIR and never throws, so file generation still
                // runs afterwards and the broken state is only checked after it.
                CheckResultsOfBuildingComponentDependencies(targetDfir, componentBuildResult, compileInformationsOfComponentDependencies.Values);

                builders = CreateFileBuilders(targetDfir, componentBuildResult).ToList();

                // Add source code file builders
                builders.AddRange(ComponentTargetCompileFileHelpers.CreateFileBuildersForSupportFiles(targetDfir));

                // Do any necessary file generation tasks.
                await Task.WhenAll(builders.Select(builder => builder.BuildAsync(paths.TemporaryBuildFolderPath, cancellationToken)));

                // Nested dependency builds leave their outputs in the temporary folder; only the
                // top-level build moves everything once, and only when nothing reported an error.
                if (isTopLevelComponentBuild && !DfirMessageHelper.CalculateIsBroken(targetDfir))
                {
                    // Move the generated files and support files from their temporary build output folders to their
                    // permanent output folders
                    MoveBuiltFiles(targetDfir, paths.TemporaryBuildFolderPath, paths.PermanentBuildFolderPath);
                }
            }
            catch (NIErrorException)
            {
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, GeneralBackEndCompileUserMessage.BackEndCompileException);
                exceptionCaught = true;
            }
            catch (UnauthorizedAccessException)
            {
                // Convert Unauthorized Access Exceptions into User Facing Build Errors. In the future we could add more
                // specific errors (i.e. distinguishing between Builder Exceptions and Framework Exceptions)
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                exceptionCaught = true;
            }
            catch (System.IO.IOException)
            {
                // Convert all I/O Exceptions into User Facing Build Errors. In the future we could add more
                // specific errors, but we currently do not distinguish between file paths being too long and
                // other kinds of I/O errors.
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                exceptionCaught = true;
            }
            catch (FileBuilderException e)
            {
                foreach (var error in e.Errors)
                {
                    SetComponentTargetCompileError(targetDfir, error);
                }

                exceptionCaught = true;
            }
            catch (ComponentTargetCompileFailedException)
            {
                //the Dfir was set with this expected exception. just stop execution.
                exceptionCaught = true;
            }
            finally
            {
                // Cleanup runs only for the top-level build, because nested dependency builds
                // share its temporary folder and their outputs must survive until the top-level
                // build finishes the move.
                if (isTopLevelComponentBuild)
                {
                    // paths is still the default value if GetOutputPathsForComponentBuild threw;
                    // the cleanup then receives whatever that default path is.
                    CleanUpFolderAndIgnoreErrors(paths.TemporaryBuildFolderPath);
                    // componentBuildResult is still null if BuildMembers or path lookup threw,
                    // which the callee handles by returning early.
                    CleanupCacheEntriesOfComponentsBuildDependsOn(componentBuildResult);
                }
            }

            // Originally, we only want to return a broken compile state if the dfir's are already broken,
            // but through some debugging we realized that the error may not have reported to the Dfir yet
            // because it might have been thrown by the async task.

            var isBroken = DfirMessageHelper.CalculateIsBroken(targetDfir);

            // Every catch sets exceptionCaught, but not every throw site is known to have put a
            // message on the DFIR first. Without this step a failed build could be cached as a
            // success.
            if (exceptionCaught && !isBroken)
            {
                Log.ReportErrorInternal(0, "We have caught exception but no DfirMessage has been added to Graph. We should have set the DfirMessage to Graph before we throw a exception.");
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, GeneralBackEndCompileUserMessage.BackEndCompileException);
                isBroken = true;
            }

            if (isBroken)
            {
                //we have a broken component and can no longer continue compiling this component.
                var errorCacheEntry = await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState);
                return new Tuple<CompileCacheEntry, CompileSignature>(errorCacheEntry, null);
            }

            // The progress task is only marked finished on success; the broken path returns before
            // this point.
            progressToken.MarkTaskFinished(new ProgressTaskId(taskDescription, specAndQName.Name));

            // paths.PermanentBuildFolderPath is used here even for nested builds, where no files
            // were moved into it; the package still records that location.
            var package = CreateExecutionBuiltPackage(specAndQName, paths.PermanentBuildFolderPath, builders, componentBuildResult, componentBuildResult.ComponentCompileMetadata);

            return await AddPackageToCompilerCacheAndCreateCompileSignatureAsync(package, targetDfir, componentBuildResult, cancellationToken, progressToken, compileThreadState);
        }

        /// <summary>
        /// Semantically analyzes the member build results.
        /// </summary>
        /// <param name="targetDfir">The target dfir.</param>
        /// <param name="componentBuildResult">The component build result.</param>
        protected virtual void SemanticallyAnalyzeMemberBuildResults(
            DfirRoot targetDfir,
            ComponentBuildResult componentBuildResult)
        {
        }

        /// <summary>
        /// This method calls compile on all of the component dependencies using the fork method
        /// </summary>
        /// <param name="componentDependencySpecAndQNames">The component dependencies spec and qnames which will be explicitly compiled as direct depedencies</param>
        /// <param name="cancellationToken">CancellationToken used to manage the cancellation of any asynchronous operations</param>
        /// <param name="progressToken">The progress Token that displays build progress to the user</param>
        /// <param name="compileThreadState">Encapsulates state that needs to be passed along to sub compile calls</param>
        /// <returns>A dictionary of the qualified name/ compile cache entries and signatures for each component dependency.</returns>
        private async Task<Dictionary<CompileSpecification, CompileInformation>> BuildOrCompileComponentDependenciesAsync(
            IEnumerable<CompileSpecification> componentDependencySpecAndQNames,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // Each forked thread state is kept here so the finally block can dispose every fork,
            // including those created before a failing GetCompileInformationAsync call or a
            // faulted task.
            var forkedCompileThreadStates = new List<ForkedCompileThreadState>();
            var specAndQNameToCompileTaskMap = new Dictionary<CompileSpecification, Task<CompileInformation>>();
            try
            {
                //fork each sub compile so that the dependencies can be calculated in parallel
                foreach (var componentSpecAndQName in componentDependencySpecAndQNames)
                {
                    var childProgressToken = progressToken.CreateChildProgressToken();
                    var forkedCompileThreadState = compileThreadState.Fork();
                    forkedCompileThreadStates.Add(forkedCompileThreadState);

                    var compileTask = Compiler.GetCompileInformationAsync(componentSpecAndQName,
                        cancellationToken,
                        childProgressToken,
                        forkedCompileThreadState);
                    specAndQNameToCompileTaskMap.Add(componentSpecAndQName, compileTask);
                }
                await Task.WhenAll(specAndQNameToCompileTaskMap.Values);

                var componentCompileInformations = new Dictionary<CompileSpecification, CompileInformation>();
                // The input sequence is enumerated a second time here; the result keeps one entry
                // per distinct dependency, keyed the same way callers look them up.
                foreach (var componentSpecAndQName in componentDependencySpecAndQNames)
                {
                    // The tasks are all complete after WhenAll, so Result does not block; a
                    // faulted task would already have thrown at the await above. A duplicate
                    // CompileSpecification in the input would throw on the Add into the task map before
                    // any compile is awaited.
                    componentCompileInformations.Add(componentSpecAndQName, specAndQNameToCompileTaskMap[componentSpecAndQName].Result);
                }
                return componentCompileInformations;
            }
            finally
            {
                foreach (var forked in forkedCompileThreadStates)
                {
                    forked.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks the back compile results of running deep dependency build or compile of component dependencies.
        /// </summary>
        /// <param name="targetDfir">The target dfir.</param>
        /// <param name="componentBuildResult">The component build result.</param>
        /// <param name="compileInformationsOfComponentDependencies">The compile informations of component dependencies.</param>
        private static void CheckResultsOfBuildingComponentDependencies(
            DfirRoot targetDfir,
            ComponentBuildResult componentBuildResult,
            IEnumerable<CompileInformation> compileInformationsOfComponentDependencies)
        {
            foreach (var compileInformation in compileInformationsOfComponentDependencies)
            {
                var package = compileInformation.BuiltPackage;

                // A null package means the dependency failed; the error is recorded but the loop
                // goes on, so every dependency is still visited.
                if (package == null)
                {
                    ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(
                        targetDfir,
                        ComponentModelOfComputationUserMessage.ComponentTargetCompileEncounteredBrokenComponentDependency);
                }

                // Supported File type Lockdown check for Source Library as its specified explicitly
                if (package is SourceLibraryBuiltPackage)
                {
                    CheckSourceLibraryDependenciesSupportedFileType(targetDfir, package as SourceLibraryBuiltPackage, componentBuildResult.SourceLibraryDependenciesMap);
                }
            }
        }

        /// <summary>
        /// This method does the check for library dependencies if there are supported file types specified
        /// The error is raised if the source library file pin is not part of the supported file types pin
        /// </summary>
        /// <param name="targetDfir">TargetDfir of the component</param>
        /// <param name="sourceLibraryPackage">Source Libary built package of the component's dependency</param>
        /// <param name="sourceLibraryDependenciesMap">Source libray qualified name and consolidated list of all libraries</param>
        private static void CheckSourceLibraryDependenciesSupportedFileType(DfirRoot targetDfir, SourceLibraryBuiltPackage sourceLibraryPackage, Dictionary<CompilableDefinitionName, IEnumerable<QualifiedName>> sourceLibraryDependenciesMap)
        {
            var supportedFileTypes = targetDfir.GetComponentRoot().SupportedFileTypes;
            // An empty supported-type collection means no restriction, not that nothing is
            // allowed.
            if (!supportedFileTypes.Any())
            {
                //handling the case when we specify an empty dict.
                //return so that we don't raise error.
                return;
            }

            var memberModelDefinitionTypesMap = sourceLibraryPackage.MemberModelDefinitionTypesMap;
            // The cast assumes library packages always carry a CompileSpecification identity.
            var currentRuntimeId = (CompileSpecification)sourceLibraryPackage.RuntimeEntityIdentity;
            //find it should always work. The dependencies of any libs will always get defined in the dependencies map when added to the binaryDependencies
            foreach (var dependency in sourceLibraryDependenciesMap[currentRuntimeId.Name])
            {
                // Check if library type is in the list of supported filetypes
                if (memberModelDefinitionTypesMap.ContainsKey(dependency) && !supportedFileTypes.Any(fileType => fileType.LocalName == memberModelDefinitionTypesMap[dependency].LocalName))
                {
                    ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(
                        targetDfir,
                        ComponentModelOfComputationUserMessage.UnsupportedSourceLibraryFileType,
                        LocalizedStrings.ComponentMemberUnsupportedErrorAnnotation,
                        dependency.Last);
                }
            }
        }

        /// <summary>
        /// Moves the build files generated for a component and any support files from a temporary build folder to
        /// a permanent build folder, replacing the permanent destinations on disk if necessary. If the
        /// build outputs cannot be replaced, an error is thrown.
        /// </summary>
        /// <param name="targetDfir">The target dfir.</param>
        /// <param name="sourceFolderPath">The absolute path to the temporary build output folder for a component.</param>
        /// <param name="destinationFolderPath">The absolute path to the permanent build output folder for a component.</param>
        private static void MoveBuiltFiles(DfirRoot targetDfir, string sourceFolderPath, string destinationFolderPath)
        {
            try
            {
                // Clean up old permanent build output folder contents
                if (LongPathDirectory.Exists(destinationFolderPath))
                {
                    // Only the contents are deleted, so the permanent folder itself keeps existing
                    // and MoveDirectory can merge into it; LongPathFile.Move would fail on any
                    // file that was still there.
                    DeleteDirectoryContents(destinationFolderPath);
                }

                // Move from the temporary build output folder to the permanent destination
                MoveDirectory(sourceFolderPath, destinationFolderPath);
            }
            catch (UnauthorizedAccessException ex)
            {
                // The error message is set on the DFIR before throwing, so the
                // ComponentTargetCompileFailedException handler in BuildComponent only has to
                // stop, and the build is already marked broken.
                throw SetDfirErrorAndCreateException(targetDfir, ex, sourceFolderPath, destinationFolderPath);
            }
            catch (System.IO.IOException ex)
            {
                throw SetDfirErrorAndCreateException(targetDfir, ex, sourceFolderPath, destinationFolderPath);
            }
        }

        /// <summary>
        /// Creates a Component Target Compile error.
        /// </summary>
        /// <param name="dfirRoot">The DFIR Root to attach the error to.</param>
        /// <param name="innerException">The original exception.</param>
        /// <param name="sourceFolderPath">The folder being moved from.</param>
        /// <param name="destinationFolderPath">The folder being moved to.</param>
        /// <returns>A new <see cref="ComponentTargetCompileFailedException"/> exception.</returns>
        private static ComponentTargetCompileFailedException SetDfirErrorAndCreateException(DfirRoot dfirRoot, Exception innerException, string sourceFolderPath, string destinationFolderPath)
        {
            ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(dfirRoot, ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
            return new ComponentTargetCompileFailedException(string.Format("{0} when attempting to move files from {1} to {2}", innerException.GetType().Name, sourceFolderPath, destinationFolderPath), innerException);
        }

        /// <summary>
        /// Deletes all files and subdirectories in a directory, but nots the directory itself.
        /// </summary>
        /// <remarks>
        /// This method can also be implemented using <see cref="Directory.Delete(string, bool)"/> with the recursive parameter
        /// set true, but that method can fail for a variety of reasons and will not inform us of which file in the directory
        /// caused a deletion failure. When it does fail, this method is called as a backup.
        /// </remarks>
        /// <param name="directoryPath">The absolute path to a directory.</param>
        private static void DeleteDirectoryContents(string directoryPath)
        {
            foreach (var file in LongPathDirectory.GetFiles(directoryPath))
            {
                LongPathFile.Delete(file);
            }

            foreach (var subDirectory in LongPathDirectory.GetDirectories(directoryPath))
            {
                DeleteDirectory(subDirectory);
            }
        }

        /// <summary>
        /// Deletes a directory and all of its contents.
        /// </summary>
        /// <remarks>
        /// If the Directory.Delete fails, it will attempt to recursively delete the contents in the
        /// folders below. This means that after this function is called, even if an exception is throw,
        /// the directory may still have been partially deleted.
        ///
        /// In ideal cases, the normal Directory.Delete should succeed, but many times the recursive delete is
        /// required due to it being faster, and because we care about all of the contents below the current
        /// directory being deleted, not just the current directory contents.
        /// </remarks>
        /// <param name="directoryPath">The absolute path to a directory.</param>
        private static void DeleteDirectory(string directoryPath)
        {
            try
            {
                // Tried first as the fast path; on failure the contents are removed one by one and
                // then the folder itself. An exception from that fallback still propagates, so the
                // folder may be left partly deleted.
                LongPathDirectory.Delete(directoryPath, true);
            }
            catch (System.IO.IOException)
            {
                //The built-in directory delete recursive call can fail because some files can lock the directories
                //since our file deletion method uses a polling retry logic, we can potentially clean more files this way than
                //the basic Directory.Delete method, which fails on the first error it encounters.
                DeleteDirectoryContents(directoryPath);
                LongPathDirectory.Delete(directoryPath);
            }
            catch (UnauthorizedAccessException)
            {
                //We need to call delete contents when we encounter unauthorized access because the folders deleted may have
                //hidden or read only attributes set inside. DeleteDirectory sets these flags to normal before deleting. While in DeleteDirectoryContents
                //DeleteFile keeps retrying to delete these files which will succeed once we break the outer directory lock.
                DeleteDirectoryContents(directoryPath);
                LongPathDirectory.Delete(directoryPath);
            }
        }

        /// <summary>
        /// Moves a source directory and all of its contents to a target folder.
        /// </summary>
        /// <remarks>
        /// This method uses File.Move, which is faster than File.Copy because it doesn't need to allocate new space on
        /// the file system. It also is able to retry failed deletions to better handle file locks. However, file move
        /// fails if the destination file already exists and will not overwrite it, so this method does not handle
        /// overwriting the target folder.
        /// </remarks>
        /// <param name="sourceFolder">Already existing source folder.</param>
        /// <param name="targetFolder">Target folder to move files to. It should not exist, or should be empty.</param>
        private static void MoveDirectory(string sourceFolder, string targetFolder)
        {
            if (!LongPathDirectory.Exists(sourceFolder))
            {
                throw new System.IO.DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceFolder);
            }

            // This will not overwrite the target folder, because then the | Directory.Move
            // will not be able to track the amount of partial deletions.
            MoveDirectory(sourceFolder, targetFolder, false);
        }

        /// <summary>
        /// Moves a source directory and all of its children (both directories and files) to a target folder.
        /// </summary>
        /// <param name="sourceFolder">Already existing source folder.</param>
        /// <param name="targetFolder">Target folder to move files to. It should not exist, or should be empty.</param>
        /// <param name="timedout">(out) boolean representing if this attempt to move resulted in a timeout. This should always be false on the first
        /// recursive call it is passed into there for it does not give fully accurate results once a previous
        /// Directory.Move call succeeds since it wont re move a folder that was already moved.</param>
        /// <remarks>
        /// This method uses File.Move, which is faster than File.Copy because it doesn't need to allocate new space on
        /// the file system. It also is able to retry failed deletions to better handle file locks. However, file move
        /// fails if the destination file already exists and will not overwrite it, so this method does not handle
        /// overwriting the target folder.
        /// </remarks>
        private static void MoveDirectory(string sourceFolder, string targetFolder, bool timedout)
        {
            CreateDirectoryAndConfirm(targetFolder, ref timedout);

            // Move all of the files from the source folder to the target folder
            foreach (var file in LongPathDirectory.GetFiles(sourceFolder))
            {
                string destFile = LongPath.Combine(targetFolder, LongPath.GetFileName(file));
                LongPathFile.Move(file, destFile);
            }

            // Move all subdirectories and their contents to the target folder
            foreach (var subDirectory in LongPathDirectory.GetDirectories(sourceFolder))
            {
                string destSubDirectory = LongPath.Combine(targetFolder, LongPath.GetFileName(subDirectory));
                // The timedout value is passed down by value, so a timeout in one subfolder only
                // shortens retries for its own descendants, not for its siblings.
                MoveDirectory(subDirectory, destSubDirectory, timedout);
            }

            // At this point, the source folder should be empty, so delete it
            LongPathDirectory.Delete(sourceFolder);
        }

        /// <summary>
        /// Creates a target folder and confirms that is exists.
        /// </summary>
        /// <remarks>
        /// This method attempts to create a target directory and confirm that it exists. This is required
        /// for an extreme edge case where MoveDirectory is slow and occasionally fails in some high
        /// stress/memory pressure machines, and other occasions it may not be able to properly write out
        /// all the recursive files due to CreateDirectory and MoveDirectory occaisionally being in
        /// an inconsistent state.
        /// </remarks>
        /// <param name="targetFolder">Target folder to create.</param>
        /// <param name="timedout">using a ref as its an out param for top scoped method.</param>
        private static void CreateDirectoryAndConfirm(string targetFolder, ref bool timedout)
        {
            // With very highly stressed machines, Move directory loses data inbtween. I traced the
            // directory missing issue to instances when CreateDirectory is just slow in specific cases in
            // specific conditions. All tests that were failing were recursive folder moves that failed, which
            // indicates the the issue lies within the empty folders, and not within the file locations.

            var confirmationFile = LongPath.Combine(targetFolder, ".build");

            bool directoryConfirmed;

            // Up to 21 create attempts with a 50 ms sleep after each failure, so a folder that
            // never appears costs roughly one second before giving up.
            int numConfirmations = 20;

            do
            {
                try
                {
                    LongPathDirectory.CreateDirectory(targetFolder);
                    // Creating and closing a marker file proves the folder is writable, not just
                    // that CreateDirectory returned. The marker is deleted again below so it never
                    // ends up among the built outputs.
                    LongPathFile.Create(confirmationFile).Close();
                    directoryConfirmed = true;
                }
                catch (System.IO.IOException)
                {
                    directoryConfirmed = false;
                }
                catch (UnauthorizedAccessException)
                {
                    directoryConfirmed = false;
                }

                if (!directoryConfirmed)
                {
                    System.Threading.Thread.Sleep(50);
                }

                if (directoryConfirmed)
                {
                    break;
                }
            }
            while (numConfirmations-- > 0 && !timedout);

            // If every attempt failed, execution still continues and the Delete below, the file
            // moves and the deletion of the source folder can then throw, which MoveBuiltFiles
            // turns into a build error.
            timedout = !directoryConfirmed;

            LongPathFile.Delete(confirmationFile);
        }

        /// <summary>
        /// Deletes the folder, ignoring I/O errors.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        private static void CleanUpFolderAndIgnoreErrors(string folderPath)
        {
            try
            {
                //CleanUp both the entire component's temporary build folder since its no longer required after build/copy
                if (LongPathDirectory.Exists(folderPath))
                {
                    LongPathDirectory.Delete(folderPath, true);
                }
            }
            catch (System.IO.IOException)
            {
                //Ignoring since it is faster to leave some temporary files then to spend
                //the extra resources trying to delete until success like the moveBuildFiles commmand.
            }
            catch (UnauthorizedAccessException)
            {
                //Ignored for the same reason as IOException.
            }
        }

        private void CleanupCacheEntriesOfComponentsBuildDependsOn(ComponentBuildResult componentBuildResult)
        {
            if (componentBuildResult == null)
            {
                return;
            }

            //gather all components in the top Dfir.
            var componentSpecAndQNamesToInvalidate = new Stack<CompileSpecification>(componentBuildResult.AllDependencies);
            while (componentSpecAndQNamesToInvalidate.Any())
            {
                //invalidate all components in the top Dfir and their callers
                var componentSpecAndQNameToInvalidate = componentSpecAndQNamesToInvalidate.Pop();
                var builtPackage = ((TargetCompiler)Compiler).GetBuiltPackage(componentSpecAndQNameToInvalidate);
                if (builtPackage != null)
                {
                    // Any dependency identity that is not a CompileSpecification throws
                    // InvalidCastException during the push.
                    var dependencies = builtPackage.GetDependencies().Cast<CompileSpecification>();
                    componentSpecAndQNamesToInvalidate.PushRange(dependencies);
                }

                // We need to clear the built package cache so that we remove any cache entries.
                // It is the built package cache because we had to add the built package to some place in the cache
                // for a top level build to work.
                ((TargetCompiler)Compiler).InvalidateCallersOnSemanticChange(componentSpecAndQNameToInvalidate.EnvoyName, (spec) => spec.Equals(componentSpecAndQNameToInvalidate));
            }
        }

        private async Task<Tuple<CompileCacheEntry, CompileSignature>> AddPackageToCompilerCacheAndCreateCompileSignatureAsync(
            IBuiltPackage package,
            DfirRoot targetDfir,
            ComponentBuildResult componentBuildResult,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            //even though we add the token to memory. We don't need to create a dependency on the this cache entry since we create
            //  dependencies on each individual componentDependency. Which are the same thing.

            Compiler.AddToBuiltPackagesCache(package);

            var componentDependencyCompileSemanticHistory =
                new Dictionary<CompilableDefinitionName, CompileSignature>();

            // Add throws on a duplicate key, so CompileInformation must not hold the same
            // CompilableDefinitionName twice.
            foreach (var componentCompileInformation in componentBuildResult.CompileInformation)
            {
                componentDependencyCompileSemanticHistory.Add(componentCompileInformation.Key, componentCompileInformation.Value.CompileSignature);
            }

            var cacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, componentDependencyCompileSemanticHistory, package.Token, cancellationToken, progressToken, compileThreadState, false);

            var componentCompileSignature = new ComponentCompileSignature(targetDfir.Name, targetDfir.GetComponentRoot().ComponentSubtypeSemanticProperties?.ComponentSubtypeIdentifier);
            return new Tuple<CompileCacheEntry, CompileSignature>(cacheEntry, componentCompileSignature);
        }

        private static CompileSpecification RemoveAllBuildSpecificSymbolsFromSpecAndQName(CompileSpecification specAndQName)
        {
            // We need to preserve symbols necessary for component reentrant locations (i.e. temporary runtime versus permanent
            // runtime locations) to work in built applications.
            var symbols = specAndQName.BuildSpec.CompilerSymbols.Where(s => !ComponetBuildSpecificSymbolNames.Contains(s.Name));
            var bs = specAndQName.BuildSpec;
            // The Name is unchanged, so only the symbol table differs from the original
            // key.
            return new CompileSpecification(specAndQName.Name, new BuildSpec(bs.TargetCompilerIdentity, new SymbolTable(symbols), bs.BuildSpecSourceName));
        }

        /// <summary>
        /// The set is exposed as IEnumerable, but Contains still uses the HashSet lookup.
        /// </summary>
        static readonly IEnumerable<string> ComponetBuildSpecificSymbolNames = new HashSet<string>(){"NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent",
                                                                                                     "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent",
                                                                                                     "ComponentBuildSymbolName"};

        /// <summary>
        /// Merges the FileBuilderError into a ComponentBuildTimeError at the root of the DFIR.
        /// </summary>
        private static void SetComponentTargetCompileError(DfirRoot dfirRoot, FileBuilderError fileBuilderError)
        {
            var dfirMessage = new DfirMessage(
                MessageSeverity.Error,
                "ComponentTargetCompileErrorTransformCategory",
                fileBuilderError.Descriptor);

            // A null or empty path means the error is not tied to a file, so no file attribute is
            // added.
            if (!string.IsNullOrEmpty(fileBuilderError.ImpactedFilePath))
            {
                dfirMessage.AddAttribute(LocalizedStrings.BuildTimeErrorExternalFileNameAttribute, fileBuilderError.ImpactedFilePath);
            }

            // The category matches the one marked as changed at the start of
            // BackEndCompileAsyncCore.
            DfirMessageHelper.SetDfirMessage(dfirRoot, dfirMessage);
        }

        /// <summary>
        /// Override class used to request and maintain the memeber state of another component's <see cref="ComponentInformation" />.
        /// </summary>
        private OwningComponentInformationRetriever _owningComponentInformationRetriever;
    }
}
