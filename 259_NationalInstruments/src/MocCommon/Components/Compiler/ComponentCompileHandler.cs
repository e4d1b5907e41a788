using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Abstractions;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	/// <summary>
	/// Parent class for all target compilers with support for compiling Components
	/// </summary>
	public abstract class ComponentCompileHandler : TargetCompileHandler
	{
		private OwningComponentInformationRetriever _owningComponentInformationRetriever;

		/// <summary>
		/// Create the list of file builders that will be used by the compiler to create code
		/// </summary>
		/// <param name="targetDfir">The top-level DfirRoot of the build</param>
		/// <param name="componentBuildResult">Results from building the build members</param>
		protected abstract IEnumerable<IFileBuilder> CreateFileBuilders(DfirRoot targetDfir, ComponentBuildResult componentBuildResult);
		
		/// <summary>
		/// Create the BuildPackage which the target compiler will use
		/// </summary>
		/// <param name="specAndQName">The spec and qualified name for this package</param>
		/// <param name="absoluteDirectoryForComponent">The absolute path to the component files of the build</param>
		/// <param name="builders">The FileBuilders created by CreateFileBuilders</param>
		/// <param name="componentBuildResult">Results from building the build members</param>
		protected abstract IBuiltPackage CreateExecutionBuiltPackage(SpecAndQName specAndQName,
																	 string absoluteDirectoryForComponent,
																	 IEnumerable<IFileBuilder> builders,
																	 ComponentBuildResult componentBuildResult);

		/// <summary>
		/// Create the MemberBuilderBehavior for building the build members
		/// </summary>
		protected abstract IMemberBuilderBehavior CreateMemberBuilderBehavior();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="compiler">The target compiler</param>
		/// <param name="scheduledActivityManager">The scheduledActivityManager</param>
		/// <param name="host">The composition host</param>
		/// <param name="owningComponentInformationRetriever">The OwningComponentInformationRetriever</param>
		protected ComponentCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager, ICompositionHost host, OwningComponentInformationRetriever owningComponentInformationRetriever)
			: base(compiler, scheduledActivityManager)
		{
			Host = host;
			_owningComponentInformationRetriever = owningComponentInformationRetriever;
		}

		/// <summary>
		/// Gets the composition host.
		/// </summary>
		protected ICompositionHost Host
		{
			get;
			private set;
		}

		/// <inheritdoc/>
		public override bool IsDefaultBuildSpecEager()
		{
			return false;
		}

		/// <inheritdoc/>
		public sealed override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
		{
			// The signature holds only the DFIR name, the same value
			// AddPackageToCompilerCacheAndCreateCompileSignatureAsync returns. The prediction
			// therefore matches the result whatever previousSignature is.
			return new ComponentCompileSignature(targetDfir.Name);
		}

		/// <inheritdoc/>
		public override async Task<Tuple<CompileCacheEntry, CompileSignature>> BackEndCompileAsyncCore(SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
		{
			Log.Assert(CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");
			// This category string must match the one SetComponentTargetCompileError uses for its
			// messages.
			DfirMessageHelper.MarkErrorCategoryChanged(targetDfir, "ComponentTargetCompileErrorTransformCategory");

			// Component build specs generate and move files. Other specs only build members,
			// compile binary dependencies and record dependencies, ending with an empty package.
			if (ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec))
			{
				return await BuildComponentAsync(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState);
			}
			return await CompileComponentAsync(specAndQName, targetDfir, cancellationToken, progressToken, compileThreadState);
		}

		private async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileComponentAsync(SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
		{
			var componentBuildResult = await MemberBuilder.BuildMembersAsync(specAndQName, targetDfir, CreateMemberBuilderBehavior(), _owningComponentInformationRetriever, cancellationToken, progressToken, compileThreadState);

			SemanticallyAnalyzeMemberBuildResults(targetDfir, componentBuildResult);

			// Build-specific symbols are stripped so one cached binary can serve every build spec
			// that differs only in those symbols. The same stripped list is used for the compile
			// and for the lookups below, so its entries are the dictionary keys.
			var defaultSpecAndQNamesForBinaryDependencies = componentBuildResult.BinaryDependencies
				.Select(RemoveAllBuildSpecificSymbolsFromSpecAndQName)
				.ToList();
			var defaultSpecAndQNameCompileInformations = await BuildOrCompileComponentDependenciesAsync(defaultSpecAndQNamesForBinaryDependencies, cancellationToken, progressToken, compileThreadState);

			foreach (var dependencySpecAndQName in defaultSpecAndQNamesForBinaryDependencies)
			{
				// Recorded with the semantic revision id of the dependency's cache entry.
				var semanticRevisionId = defaultSpecAndQNameCompileInformations[dependencySpecAndQName].CompileCacheEntry.SemanticRevisionId;
				var runnableExistenceDependency = new RunnableExistenceDependency(dependencySpecAndQName);
				var codeDependency = new CodeDependency(new SpecAndQName(dependencySpecAndQName.BuildSpec, dependencySpecAndQName.QualifiedName), semanticRevisionId, true);
				targetDfir.AddDependencies(targetDfir, new DfirDependency[] { codeDependency, runnableExistenceDependency });
			}

			if (DfirMessageHelper.CalculateIsBroken(targetDfir))
			{
				//we've created an error DFIR - discard the component build results, create a new DFIR this time with just errors in it
				//see CompilerFacilityAdapter.AddMessageToDfir
				var errorDfirCacheEntry = await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState);
				// A broken result returns only the error cache entry and no compile signature.
				return new Tuple<CompileCacheEntry, CompileSignature>(errorDfirCacheEntry, null);
			}

			// No files are generated on this path, so the package carries only the dependency
			// list.
			var builtPackage = new EmptyBuiltPackage(specAndQName, Compiler.TargetName, componentBuildResult.AllDependencies);
			return await AddPackageToCompilerCacheAndCreateCompileSignatureAsync(builtPackage, targetDfir, componentBuildResult, cancellationToken, progressToken, compileThreadState);
		}

		private async Task<Tuple<CompileCacheEntry, CompileSignature>> BuildComponentAsync(SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
		{
			var taskDescription = BuildStageConstants.BuildStagePrefix + BuildStageConstants.GeneralBuildingStageName;
			progressToken.StartTask(new ProgressToken.TaskId(taskDescription, specAndQName.QualifiedName));

			// Important to use an IList here.
			// Otherwise, the deferred execution that comes with using an IEnumerable will cause FileBuilders to compile their inputs twice.
			IList<IFileBuilder> builders = null;
			ComponentBuildResult componentBuildResult = null;
			bool isTopLevelComponentBuild = ComponentTargetCompileFileHelpers.IsTopLevelComponentBuild(specAndQName);
			OutputPathsForComponentBuild paths = default(OutputPathsForComponentBuild);

			bool exceptionCaught = false;
			try
			{
				paths = ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(specAndQName, targetDfir, ShouldCreateSelfNamedSubDirectory);

				componentBuildResult = await MemberBuilder.BuildMembersAsync(specAndQName, targetDfir, CreateMemberBuilderBehavior(), _owningComponentInformationRetriever, cancellationToken, progressToken, compileThreadState, paths.TopLevelTemporaryBuildFolderPath, paths.TopLevelPermanentBuildFolderPath);

				var compileInformationsOfComponentDependencies = await BuildOrCompileComponentDependenciesAsync(componentBuildResult.AllDependencies, cancellationToken, progressToken, compileThreadState);

				// A broken dependency only adds a message here; it does not throw. The file
				// builders still run, and the broken state then skips the move and leads to the
				// error cache entry.
				CheckResultsOfBuildingComponentDependencies(targetDfir, componentBuildResult, compileInformationsOfComponentDependencies.Values);

				builders = CreateFileBuilders(targetDfir, componentBuildResult).ToList();

				builders.AddRange(ComponentTargetCompileFileHelpers.CreateFileBuildersForSupportFiles(targetDfir));

				// All builders run concurrently into the same temporary folder. Awaiting WhenAll
				// rethrows a failure only after every builder has finished, so a
				// FileBuilderException from one builder reaches the handler below.
				await Task.WhenAll(builders.Select(builder => builder.BuildAsync(paths.TemporaryBuildFolderPath, cancellationToken)));

				//If something went wrong in the target compile file builders, we don't want to move the build; instead, we create an error DFIR.
				//See CompilerFacilityAdapter::AddMessageToDfir
				if (isTopLevelComponentBuild && !DfirMessageHelper.CalculateIsBroken(targetDfir))
				{
					// Only the top-level build moves anything, and it moves the whole top-level
					// temporary folder, not just TemporaryBuildFolderPath.
					MoveBuiltFiles(targetDfir, paths.TopLevelTemporaryBuildFolderPath, paths.TopLevelPermanentBuildFolderPath);
				}
			}
			catch (NIErrorException)
			{
				ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, GeneralBackEndCompileUserMessage.BackEndCompileException);
				exceptionCaught = true;
			}
			catch (UnauthorizedAccessException)
			{
				ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
				exceptionCaught = true;
			}
			catch (System.IO.IOException)
			{
				ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
				exceptionCaught = true;
			}
			catch (FileBuilderException e)
			{
				foreach (var error in e.Errors)
				{
					// Each FileBuilderError becomes its own DFIR message.
					SetComponentTargetCompileError(targetDfir, error);
				}
				exceptionCaught = true;
			}
			catch (ComponentTargetCompileFailedException)
			{
				// No message is added here because SetDfirErrorAndCreateException sets the DFIR
				// error before this exception is thrown.
				exceptionCaught = true;
			}
			finally
			{
				if (isTopLevelComponentBuild)
				{
					// Runs on success and on failure. After a successful move this folder may
					// already be gone, which CleanUpFolderAndIgnoreErrors tolerates.
					CleanUpFolderAndIgnoreErrors(paths.TemporaryBuildFolderPath);

					// We want to call InvalidateCallersOnSemanticChange() on all of the other components we build, because they may have
					// build spec-specific changes based on the symbol for this build specification.
					// We need to be sure to do this whether or not the build was successful since it means the build spec-specific code has changed.
					//
					// Note that for now, this will throw away warm memory as well, which isn't a great user experience (still...)
					CleanupCacheEntriesOfComponentsBuildDependsOn(componentBuildResult);
				}
			}

			var buildIsBroken = DfirMessageHelper.CalculateIsBroken(targetDfir);
			// An exception must always end in a broken DFIR. If a handler was reached but no
			// message was set, a generic back-end error is added here. That way the success path
			// below never runs with partial builders or results.
			if (exceptionCaught && !buildIsBroken)
			{
				Log.ReportError("We have caught exception but no DfirMessage has been added to Graph. We should have set the DfirMessage to Graph before we throw a exception.");
				ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, GeneralBackEndCompileUserMessage.BackEndCompileException);
				buildIsBroken = true;
			}

			if (buildIsBroken)
			{
				//we've created an error DFIR - discard the component build results, create a new DFIR this time with just errors in it
				//see CompilerFacilityAdapter::AddMessageToDfir
				var errorDfirCacheEntry = await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState);
				return new Tuple<CompileCacheEntry, CompileSignature>(errorDfirCacheEntry, null);
			}

			progressToken.MarkTaskFinished(new ProgressToken.TaskId(taskDescription, specAndQName.QualifiedName));

			var builtPackage = CreateExecutionBuiltPackage(specAndQName, paths.PermanentBuildFolderPath, builders, componentBuildResult);

			return await AddPackageToCompilerCacheAndCreateCompileSignatureAsync(builtPackage, targetDfir, componentBuildResult, cancellationToken, progressToken, compileThreadState);
		}

		/// <summary>
		/// Do extra semantic analysis as the result of MemberBuilderBehavior on the build members
		/// </summary>
		/// <param name="targetDfir">The DfirRoot.</param>
		/// <param name="componentBuildResult">The result of building the build members.</param>
		protected virtual void SemanticallyAnalyzeMemberBuildResults(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
		{
		}

		/// <summary>
		/// Specifies whether or not the compile handler should put all files for the component it is building into a sub-directory which uses the name of the compile unit.
		/// Note that build specifications for child Component Hierarchies will always place the built outputs into subdirectories.
		/// If this function returns true, the parent Component Hierarchy and its children will create (and require) additional subdirectories than if this function returns false.
		/// </summary>
		protected virtual bool ShouldCreateSelfNamedSubDirectory => false;

		/// <summary>
		/// Builds (if the target compiler will allow it) or compiles all of the component dependencies, waiting for the call to finish
		/// </summary>
		/// <param name="componentDependencySpecAndQNames">The componentBuildResult.AllDependencies to be compiled</param>
		/// <param name="cancellationToken">The cancellation token</param>
		/// <param name="progressToken">The progress token</param>
		/// <param name="compileThreadState">The threadState</param>
		/// <returns>CompileInformations for each dependency component specAndQName</returns>
		private async Task<Dictionary<SpecAndQName, CompileInformation>> BuildOrCompileComponentDependenciesAsync(IEnumerable<SpecAndQName> componentDependencySpecAndQNames, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
		{
			// Every dependency is started before any is awaited, so they compile concurrently,
			// each with its own forked thread state. The input is enumerated twice and each item
			// is added with Dictionary.Add, so it should be a materialized collection without
			// duplicates; a duplicate throws ArgumentException.
			var forkedCompileThreadStates = new List<ForkedCompileThreadState>();
			var specAndQNameToCompileTaskMap = new Dictionary<SpecAndQName, Task<CompileInformation>>();
			var compileInformation = new Dictionary<SpecAndQName, CompileInformation>();
			try
			{
				foreach (var specAndQName in componentDependencySpecAndQNames)
				{
					var childProgressToken = new ProgressToken.Child(progressToken);
					var forkedCompileThreadState = compileThreadState.Fork();
					forkedCompileThreadStates.Add(forkedCompileThreadState);
					var task = Compiler.GetCompileInformationAsync(specAndQName, cancellationToken, childProgressToken, forkedCompileThreadState);
					specAndQNameToCompileTaskMap.Add(specAndQName, task);
				}

				// WhenAll waits until every task has finished, even when some fault, and then
				// rethrows. Only after that does the finally block dispose the forked states.
				await Task.WhenAll(specAndQNameToCompileTaskMap.Values);

				foreach (var specAndQName in componentDependencySpecAndQNames)
				{
					// Result does not block here because every task has already completed.
					compileInformation.Add(specAndQName, specAndQNameToCompileTaskMap[specAndQName].Result);
				}
			}
			finally
			{
				foreach (var forkedCompileThreadState in forkedCompileThreadStates)
				{
					forkedCompileThreadState.Dispose();
				}
			}
			return compileInformation;
		}

		/// <summary>
		/// Checks if a DFIR message need to pass to Graph when build component dependencies
		/// </summary>
		private static void CheckResultsOfBuildingComponentDependencies(DfirRoot targetDfir, ComponentBuildResult componentBuildResult, IEnumerable<CompileInformation> compileInformationsOfComponentDependencies)
		{
			foreach (var compileInformation in compileInformationsOfComponentDependencies)
			{
				var dependencyBuiltPackage = compileInformation.BuiltPackage;
				// A null package skips the source-library check below, but the loop goes on, so
				// each broken dependency adds its own message.
				if (dependencyBuiltPackage == null)
				{
					// There was a Dfir error in the dependency, so this build is marked as broken
					ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, ComponentModelOfComputationUserMessage.ComponentTargetCompileEncounteredBrokenComponentDependency);
				}

				if (dependencyBuiltPackage is SourceLibraryBuiltPackage)
				{
					CheckSourceLibraryDependenciesSupportedFileType(targetDfir, dependencyBuiltPackage as SourceLibraryBuiltPackage, componentBuildResult.SourceLibraryDependenciesMap);
				}
			}
		}

		/// <summary>
		/// Checks if any dependency has unsupported file type
		/// </summary>
		private static void CheckSourceLibraryDependenciesSupportedFileType(DfirRoot targetDfir, SourceLibraryBuiltPackage sourceLibraryPackage, Dictionary<ExtendedQualifiedName, IEnumerable<QualifiedName>> sourceLibraryDependenciesMap)
		{
			var supportedFileTypes = targetDfir.GetComponentRoot().SupportedFileTypes;
			if (!supportedFileTypes.Any())
			{
				//no element in supported file types means the target supports any file type. 
				return;
			}

			var qualifiedNameToModelDefinitionKind = sourceLibraryPackage.MemberModelDefinitionTypesMap;
			var memberSpecAndQName = (SpecAndQName)sourceLibraryPackage.RuntimeEntityIdentity;
			// The member's qualified name must be a key in sourceLibraryDependenciesMap, or the
			// indexer throws KeyNotFoundException. Dependencies the package has no kind for are
			// skipped, and kinds are compared by LocalName only.
			foreach (var dependency in sourceLibraryDependenciesMap[memberSpecAndQName.QualifiedName])
			{
				if (qualifiedNameToModelDefinitionKind.ContainsKey(dependency) &&
					!supportedFileTypes.Any(fileType =>
						fileType.LocalName == qualifiedNameToModelDefinitionKind[dependency].LocalName))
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
		/// Moves the build files from a temporary folder to the permanent folder
		/// </summary>
		private static void MoveBuiltFiles(DfirRoot targetDfir, string sourceFolderPath, string destinationFolderPath)
		{
			try
			{
				// If an outer-level Component Hierarchy has its sources MOVED, the referenced inner ones do not know to build into a different directory.
				// This call to DeleteDirectoryContents removes this Component Hierarchy's files from the destination directory
				// This makes the build correct, but the cached build artifacts themselves might be a bit wrong if a Component Hierarchy is moved back to its previous location later.
				// This is a minor issue that can just cause time-costly rebuilds if it ever happens.
				if (LongPathDirectory.Exists(destinationFolderPath))
				{
					DeleteDirectoryContents(destinationFolderPath);
				}
				// The destination is cleared first so that after the move it holds only this
				// build's files.
				MoveDirectory(sourceFolderPath, destinationFolderPath);
			}
			catch (UnauthorizedAccessException e)
			{
				throw SetDfirErrorAndCreateException(targetDfir, e, sourceFolderPath, destinationFolderPath);
			}
			catch (System.IO.IOException e)
			{
				throw SetDfirErrorAndCreateException(targetDfir, e, sourceFolderPath, destinationFolderPath);
			}
		}

		private static ComponentTargetCompileFailedException SetDfirErrorAndCreateException(DfirRoot dfirRoot, Exception innerException, string sourceFolderPath, string destinationFolderPath)
		{
			// The error is set on the DFIR before the exception is returned. The
			// ComponentTargetCompileFailedException handler in BuildComponentAsync relies on this
			// and adds no message of its own.
			ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(dfirRoot, ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
			String exceptionName = innerException.GetType().Name;
			return new ComponentTargetCompileFailedException($"{exceptionName} when attempting to move files from {sourceFolderPath} to {destinationFolderPath}", innerException);
		}

		private static void DeleteDirectoryContents(string directoryPath)
		{
			var files = LongPathDirectory.GetFiles(directoryPath);
			foreach (var file in files)
			{
				LongPathFile.Delete(file);
			}

			var directories = LongPathDirectory.GetDirectories(directoryPath);
			foreach (var directory in directories)
			{
				DeleteDirectory(directory);
			}
		}

		private static void DeleteDirectory(string directoryPath)
		{

			try
			{
				// On IOException or UnauthorizedAccessException this falls back to deleting the
				// contents item by item and then the directory itself; the first exception is not
				// rethrown.
				LongPathDirectory.Delete(directoryPath, recursive: true);
			}
			catch (System.IO.IOException)
			{
				// The git repository is sometimes cloned with files too long to delete, but compilation should still succeed.
				DeleteDirectoryContents(directoryPath);
				LongPathDirectory.Delete(directoryPath);
			}
			catch (UnauthorizedAccessException)
			{
				// The git repository is sometimes cloned with files too long to delete, but compilation should still succeed.
				DeleteDirectoryContents(directoryPath);
				LongPathDirectory.Delete(directoryPath);
			}
		}

		/// <summary>
		/// Simple MoveDirectory method to move an entire sub-tree of a directory. There is no corresponding method in LongPathDirectory.
		/// </summary>
		private static void MoveDirectory(string sourceFolder, string targetFolder)
		{
			if (!LongPathDirectory.Exists(sourceFolder))
			{
				// DirectoryNotFoundException is an IOException, so MoveBuiltFiles turns it into
				// the output-path error on the DFIR.
				throw new System.IO.DirectoryNotFoundException("Source directory does not exist or could not be found: "
				                + sourceFolder);
			}

			// Hack to avoid unnecessary errors when the build is simply too fast ('due no fault of its own')
			// Flag exists because we can spend up to a second attempting again to create a directory we know doesn't exist
			bool timedout = false;

			MoveDirectory(sourceFolder, targetFolder, timedout);
		}

		private static void MoveDirectory(string sourceFolder, string targetFolder, bool timedout)
		{
			CreateDirectoryAndConfirm(targetFolder, ref timedout);

			foreach (var file in LongPathDirectory.GetFiles(sourceFolder))
			{
				var target = LongPath.Combine(targetFolder, LongPath.GetFileName(file));
				LongPathFile.Move(file, target);
			}

			foreach (var directoryToCopy in LongPathDirectory.GetDirectories(sourceFolder))
			{
				var targetDirectory = LongPath.Combine(targetFolder, LongPath.GetFileName(directoryToCopy));
				// The current timedout value goes to each child, so a timeout at this level
				// shortens the retries for the whole subtree below it.
				MoveDirectory(directoryToCopy, targetDirectory, timedout);
			}

			// Non-recursive delete: every file and subfolder has been moved out by now, so the
			// source should be empty.
			LongPathDirectory.Delete(sourceFolder);
		}

		/// <summary>
		/// This is private access only so we can make it it accept a timedout parameter. Beause FileLocker does not work well between tasks,
		/// and the expected time for this to work is typically a few ms, this takes advantage of how cheap file ops are in C# and does a "File.Create then immediately File.Close" to ensure the folder exists
		/// </summary>
		private static void CreateDirectoryAndConfirm(string targetFolder, ref bool timedout)
		{
			var dotBuildEnsurerFilePath = LongPath.Combine(targetFolder, ".build");

			// Use fileCreationFailedDueToFilesystemError to signal to try again.
			bool fileCreationFailedDueToFilesystemError;
			var maxFileManipulationsBeforeSleep = 20;
			do
			{
				try
				{
					LongPathDirectory.CreateDirectory(targetFolder);
					// Creating and closing a file inside the folder shows the folder can actually
					// be written to, not just that creation was reported.
					LongPathFile.Create(dotBuildEnsurerFilePath).Close();

					fileCreationFailedDueToFilesystemError = false;
				}
				catch (System.IO.IOException)
				{
					fileCreationFailedDueToFilesystemError = true;
				}
				catch (UnauthorizedAccessException)
				{
					fileCreationFailedDueToFilesystemError = true;
				}
				if (fileCreationFailedDueToFilesystemError)
				{
					// Sleeps only after a failed attempt, so a first-try success costs no delay.
					System.Threading.Thread.Sleep(50);
				}

				// If this succeeded, we're done. Otherwise we'll continue until we give up due to timing out -
				// this can happen in a number of ways, e.g. if we are *too* fast after a clean and the folder is removed before we can ensure it.
				if (!fileCreationFailedDueToFilesystemError)
				{
					break;
				}
			}

			// A "sleep 50ms" call about 20 times would have an upper limit of about 1 second before timeout
			while (maxFileManipulationsBeforeSleep-- > 0 && !timedout);

			// Records whether the last attempt failed. MoveDirectory hands this flag down by
			// value, so once a level times out, every subdirectory below it gets a single attempt
			// instead of another second of retries. Sibling calls do not see each other's result.
			timedout = fileCreationFailedDueToFilesystemError;

			// Clean up, dot-build ensurer file is no longer needed because we've confirmed the directory works. Non-critical.
			LongPathFile.Delete(dotBuildEnsurerFilePath);
		}

		/// <summary>
		/// Cleans up files that we *might* have written to that were not part of the invalidated build, because if we *did* write to these, they potentially have some important data we don't want
		/// </summary>
		/// <param name="folderPath">The folder to clean up, should be the temporary build output folder</param>
		private static void CleanUpFolderAndIgnoreErrors(string folderPath)
		{
			// These folders might not exist if we didn't have any builders and we have simply not made them yet
			try
			{
				if (LongPathDirectory.Exists(folderPath))
				{
					// Pass true for recursive because DirectoryResourceBuilder generates a directory deeper than the path we need to clean
					LongPathDirectory.Delete(folderPath, recursive: true);
				}
			}
			catch (System.IO.IOException)
			{
				// We are ok with leaving folders around - speed of build is more important than cleanliness
			}
			catch (UnauthorizedAccessException)
			{
				// We are ok with leaving folders around - speed of build is more important than cleanliness
			}
		}

		/// <summary>
		/// Invalidate warm memory and WrappedCompileCacheEntry for all of the specAndQNames in ComponentBuildResult.AllDependencies, to allow build spec-specific changes to the build to take effect
		/// </summary>
		private void CleanupCacheEntriesOfComponentsBuildDependsOn(ComponentBuildResult componentBuildResult)
		{
			// Null when the member build threw before returning, since this runs from a finally
			// block. Nothing was built then, so there is nothing to invalidate.
			if (componentBuildResult == null)
			{
				return;
			}

			// Recursively go through ComponentBuildResult.AllDependencies and invalidate entities that all builds depend on
			var allDependencies = new Stack<SpecAndQName>(componentBuildResult.AllDependencies);

			while (allDependencies.Any())
			{
				var componentSpecAndQNameToInvalidate = allDependencies.Pop();
				// A package missing from the cache is still invalidated below, but its
				// dependencies are not followed.
				var component = Compiler.GetBuiltPackage(componentSpecAndQNameToInvalidate);
				if (component != null)
				{
					// Every dependency of a cached package must be a SpecAndQName, or Cast throws
					// InvalidCastException during enumeration.
					var newQualifiedNamesList = component.GetDependencies().Cast<SpecAndQName>();
					allDependencies.PushRange(newQualifiedNamesList);
				}

				// Do not use InvalidateDfirElement; this might invalidate VersionCompile and break the build disallowed-element checker logic
				Compiler.InvalidateCallersOnSemanticChange(componentSpecAndQNameToInvalidate.QualifiedName.Name, spec => spec.Equals(componentSpecAndQNameToInvalidate));
			}
		}

		/// <summary>
		/// Add the created Package to compiler cache and Create CompileSignature
		/// </summary>
		/// <returns>Return the create CompileSignature and the created CompileCacheEntry</returns>
		private async Task<Tuple<CompileCacheEntry, CompileSignature>> AddPackageToCompilerCacheAndCreateCompileSignatureAsync(IBuiltPackage package, DfirRoot targetDfir, ComponentBuildResult componentBuildResult, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
		{
			Compiler.AddToBuiltPackagesCache(package);
			foreach (var nameToCompileInformation in componentBuildResult.CompileInformation)
			{
				// The build spec comes from the first existing dependency with the same qualified
				// name. A name with no such dependency gets no CompileSignatureDependency.
				var buildSpec = targetDfir.Dependencies.FirstOrDefault(d => d.SpecAndQName.QualifiedName == nameToCompileInformation.Key)?.SpecAndQName?.BuildSpec;
				if (buildSpec != null)
				{
					targetDfir.AddDependency(targetDfir, new CompileSignatureDependency(new SpecAndQName(buildSpec, nameToCompileInformation.Key), nameToCompileInformation.Value.CompileSignature));
				}
			}
			var compileCacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.BackEnd, targetDfir, package.Token, compileThreadState);
			var compileSignature = new ComponentCompileSignature(targetDfir.Name);
			return new Tuple<CompileCacheEntry, CompileSignature>(compileCacheEntry, compileSignature);
		}

		/// <summary>
		/// Returns a version of the provided SpecAndQName that does not contain any build-specific information.
		/// This way we can share cache entries for binaries between build specifications that result in the same binary
		/// </summary>
		/// <remarks>Should be kept in sync with StringTagParsingService.filterBuildSpecificSymbols</remarks>
		private static SpecAndQName RemoveAllBuildSpecificSymbolsFromSpecAndQName(SpecAndQName specAndQName)
		{
			// Symbols are matched by exact name against ComponetBuildSpecificSymbolNames. Every
			// other BuildSpec field is carried over unchanged.
			var filteredSymbolTable = specAndQName.BuildSpec.CompilerSymbols.Where(s => !ComponetBuildSpecificSymbolNames.Contains(s.Name));
			var bs = specAndQName.BuildSpec;
			return new SpecAndQName(new BuildSpec(bs.OutputName, bs.ComponentTypeIdentifier, new SymbolTable(filteredSymbolTable), bs.TargetCompiler, bs.TopLevelSourceModels, bs.BuildSpecSourceName), specAndQName.QualifiedName);
		}

		/// <summary>
		/// Names of symbols that are used by Component target compile but that should not be accounted for when determining whether a version of a targetted binary can be shared between build specifications
		/// </summary>
		private static readonly IEnumerable<string> ComponetBuildSpecificSymbolNames = new HashSet<string>
		{
			"NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent",
			"NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent",
			"ComponentBuildSymbolName"
		};

		/// <summary>
		/// Format the DFIR message from FileBuilderError, and set it to Graph via DfirMessageHelper.SetDfirMessage
		/// Make it seems easier to extend the whole error description by including external file name
		/// </summary>
		private static void SetComponentTargetCompileError(DfirRoot dfirRoot, FileBuilderError fileBuilderError)
		{
			var annotation = new DfirMessage(MessageSeverity.Error, "ComponentTargetCompileErrorTransformCategory", fileBuilderError.Descriptor);
			// The file-name attribute is added only when ImpactedFilePath is non-empty.
			if (!string.IsNullOrEmpty(fileBuilderError.ImpactedFilePath))
			{
				annotation.AddAttribute(LocalizedStrings.BuildTimeErrorExternalFileNameAttribute, fileBuilderError.ImpactedFilePath);
			}
			DfirMessageHelper.SetDfirMessage(dfirRoot, annotation);
		}
	}
}
