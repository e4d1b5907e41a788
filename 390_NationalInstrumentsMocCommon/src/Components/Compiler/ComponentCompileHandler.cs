using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Resources;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The base of the target compile handlers that build components (written over the compiler's CompileSpecification
    /// for the newer handlers; 259's copies are the older SpecAndQName generation). A component build spec builds every
    /// member, runs the file builders into the component's output folder and returns the execution built package; any
    /// other spec compiles the members only and returns an empty package.
    /// </summary>
    public abstract class ComponentCompileHandler : TargetCompileHandler
    {
        private const string ErrorCategory = "ComponentTargetCompileErrorTransformCategory";

        private static readonly HashSet<string> ComponentBuildSpecificSymbolNames = new HashSet<string>
        {
            "NI.Compiler.ComponentCompileHandler.TemporaryBuildOutputFolderPathForTopLevelComponent",
            "NI.Compiler.ComponentCompileHandler.PermanentBuildOutputFolderPathForTopLevelComponent",
            "ComponentBuildSymbolName"
        };

        private readonly OwningComponentInformationRetriever _owningComponentInformationRetriever;

        /// <summary>
        /// Creates the handler.
        /// </summary>
        protected ComponentCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager,
            ICompositionHost host, OwningComponentInformationRetriever owningComponentInformationRetriever)
            : base(compiler, scheduledActivityManager)
        {
            Host = host;
            _owningComponentInformationRetriever = owningComponentInformationRetriever;
        }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        protected ICompositionHost Host { get; }

        /// <summary>
        /// Gets whether the component's files go in a folder named after the component.
        /// </summary>
        protected virtual bool ShouldCreateSelfNamedSubDirectory => false;

        /// <summary>
        /// Member build specs compile only when asked: building is driven by the component build.
        /// </summary>
        public override bool IsDefaultBuildSpecEager()
        {
            return false;
        }

        /// <summary>
        /// Creates the builders of the component's files.
        /// </summary>
        protected abstract IEnumerable<FileBuilder> CreateFileBuilders(DfirRoot targetDfir, ComponentBuildResult componentBuildResult);

        /// <summary>
        /// Creates the package that runs the built component.
        /// </summary>
        protected abstract IBuiltPackage CreateExecutionBuiltPackage(CompileSpecification compileSpecification, string absoluteDirectoryForComponent,
            IEnumerable<FileBuilder> builders, ComponentBuildResult componentBuildResult, CompileMetadata metadata);

        /// <summary>
        /// Creates the behavior the member builder builds the members with.
        /// </summary>
        protected abstract IMemberBuilderBehavior CreateMemberBuilderBehavior();

        /// <summary>
        /// Checks the results of building the members; by default nothing is checked.
        /// </summary>
        protected virtual void SemanticallyAnalyzeMemberBuildResults(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
        }

        /// <inheritdoc />
        public sealed override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            return CreateCompileSignature(targetDfir);
        }

        private static ComponentCompileSignature CreateCompileSignature(DfirRoot targetDfir)
        {
            return new ComponentCompileSignature(targetDfir.Name, targetDfir.GetComponentRoot().ComponentSubtypeSemanticProperties?.ComponentSubtypeIdentifier);
        }

        /// <inheritdoc />
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification,
            DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            targetDfir.MarkErrorCategoryChanged(ErrorCategory);
            if (compileSpecification.BuildSpec.IsComponentBuild())
            {
                return await BuildComponentAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState);
            }
            return await CompileComponentAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        private async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileComponentAsync(CompileSpecification compileSpecification,
            DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            var componentBuildResult = await MemberBuilder.BuildMembersAsync(compileSpecification, targetDfir, CreateMemberBuilderBehavior(),
                _owningComponentInformationRetriever, cancellationToken, progressToken, compileThreadState, ScheduledActivityManager);
            SemanticallyAnalyzeMemberBuildResults(targetDfir, componentBuildResult);

            // The binary dependencies are wanted as built packages only: their source went into the members.
            var binaryDependencies = componentBuildResult.BinaryDependencies.Select(RemoveComponentBuildSymbols).Distinct().ToList();
            var dependencyInformation = await CompileDependenciesAsync(binaryDependencies, cancellationToken, progressToken, compileThreadState);
            foreach (var dependency in binaryDependencies)
            {
                var revisionId = dependencyInformation[dependency].CompileCacheEntry.SemanticRevisionId;
                targetDfir.AddDependencies(targetDfir, new DfirDependency[] { new CodeDependency(dependency, revisionId), new RunnableExistenceDependency(dependency.AsDependencyName) });
            }

            if (targetDfir.CalculateIsBroken())
            {
                return new Tuple<CompileCacheEntry, CompileSignature>(
                    await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState), null);
            }
            // Compiling writes no files: the package reports none.
            var package = new EmptyBuiltPackage(compileSpecification, Compiler.TargetName, componentBuildResult.AllDependencies, componentBuildResult.ComponentCompileMetadata);
            return await AddPackageToCacheAsync(package, targetDfir, componentBuildResult, cancellationToken, progressToken, compileThreadState);
        }

        private async Task<Tuple<CompileCacheEntry, CompileSignature>> BuildComponentAsync(CompileSpecification compileSpecification,
            DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            List<FileBuilder> builders = null;
            ComponentBuildResult componentBuildResult = null;
            var isTopLevelComponentBuild = ComponentTargetCompileFileHelpers.IsTopLevelComponentBuild(compileSpecification);
            var paths = new OutputPathsForComponentBuild();
            var exceptionCaught = false;
            try
            {
                paths = ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(compileSpecification, targetDfir, ShouldCreateSelfNamedSubDirectory);
                componentBuildResult = await MemberBuilder.BuildMembersAsync(compileSpecification, targetDfir, CreateMemberBuilderBehavior(),
                    _owningComponentInformationRetriever, cancellationToken, progressToken, compileThreadState, ScheduledActivityManager,
                    paths.TopLevelTemporaryBuildFolderPath, paths.TopLevelPermanentBuildFolderPath,
                    ComponentBuildSpecHelpers.GetBuildHierarchySignatureFromCompilerSymbols(compileSpecification));
                SemanticallyAnalyzeMemberBuildResults(targetDfir, componentBuildResult);

                var dependencyInformation = await CompileDependenciesAsync(componentBuildResult.AllDependencies.Distinct().ToList(), cancellationToken, progressToken, compileThreadState);
                if (dependencyInformation.Values.Any(information => information.BuiltPackage == null))
                {
                    targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.ComponentTargetCompileEncounteredBrokenComponentDependency);
                }
                builders = CreateFileBuilders(targetDfir, componentBuildResult).ToList();
                builders.AddRange(ComponentTargetCompileFileHelpers.CreateFileBuildersForSupportFiles(targetDfir));
                await Task.WhenAll(builders.Select(builder => builder.BuildAsync(paths.TemporaryBuildFolderPath, cancellationToken)));

                // Only a top-level build without errors replaces the files in the permanent folder.
                if (isTopLevelComponentBuild && !targetDfir.CalculateIsBroken())
                {
                    MoveBuiltFiles(paths.TemporaryBuildFolderPath, paths.PermanentBuildFolderPath);
                }
            }
            catch (UnauthorizedAccessException)
            {
                targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                exceptionCaught = true;
            }
            catch (IOException)
            {
                targetDfir.SetComponentTargetCompileError(ComponentModelOfComputationUserMessage.TargetCompileFailedToWriteToOutputPath);
                exceptionCaught = true;
            }
            catch (FileBuilderException fileBuilderException)
            {
                foreach (var fileBuilderError in fileBuilderException.Errors)
                {
                    var message = new DfirMessage(MessageSeverity.Error, ErrorCategory, fileBuilderError.Descriptor);
                    if (!string.IsNullOrEmpty(fileBuilderError.ImpactedFilePath))
                    {
                        message.AddAttribute(LocalizedStrings.BuildTimeErrorExternalFileNameAttribute, fileBuilderError.ImpactedFilePath);
                    }
                    targetDfir.SetDfirMessage(message);
                }
                exceptionCaught = true;
            }
            finally
            {
                // A top-level build leaves no temporary folder; dependencies keep theirs, shared by the top-level builds.
                if (isTopLevelComponentBuild)
                {
                    CleanUpFolderAndIgnoreErrors(paths.TemporaryBuildFolderPath);
                }
            }

            if (exceptionCaught && !targetDfir.CalculateIsBroken())
            {
                targetDfir.SetComponentTargetCompileError(GeneralBackEndCompileUserMessage.BackEndCompileException);
            }
            if (targetDfir.CalculateIsBroken())
            {
                return new Tuple<CompileCacheEntry, CompileSignature>(
                    await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState), null);
            }
            var package = CreateExecutionBuiltPackage(compileSpecification, paths.PermanentBuildFolderPath, builders, componentBuildResult,
                componentBuildResult.ComponentCompileMetadata);
            return await AddPackageToCacheAsync(package, targetDfir, componentBuildResult, cancellationToken, progressToken, compileThreadState);
        }

        private async Task<Dictionary<CompileSpecification, CompileInformation>> CompileDependenciesAsync(IList<CompileSpecification> dependencies,
            CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            var forkedStates = new List<ForkedCompileThreadState>();
            var tasks = new Dictionary<CompileSpecification, Task<CompileInformation>>();
            try
            {
                foreach (var dependency in dependencies)
                {
                    var forkedState = compileThreadState.Fork();
                    forkedStates.Add(forkedState);
                    tasks[dependency] = Compiler.GetCompileInformationAsync(dependency, cancellationToken, progressToken.CreateChildProgressToken(), forkedState);
                }
                await Task.WhenAll(tasks.Values);
                return tasks.ToDictionary(pair => pair.Key, pair => pair.Value.Result);
            }
            finally
            {
                foreach (var forkedState in forkedStates)
                {
                    forkedState.Dispose();
                }
            }
        }

        private async Task<Tuple<CompileCacheEntry, CompileSignature>> AddPackageToCacheAsync(IBuiltPackage package, DfirRoot targetDfir,
            ComponentBuildResult componentBuildResult, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            Compiler.AddToBuiltPackagesCache(package);
            var memberSignatures = componentBuildResult.CompileInformation.ToDictionary(pair => pair.Key, pair => pair.Value.CompileSignature);
            var compileCacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, memberSignatures,
                package.Token, cancellationToken, progressToken, compileThreadState, false);
            return new Tuple<CompileCacheEntry, CompileSignature>(compileCacheEntry, CreateCompileSignature(targetDfir));
        }

        private static CompileSpecification RemoveComponentBuildSymbols(CompileSpecification compileSpecification)
        {
            var buildSpec = compileSpecification.BuildSpec;
            var symbols = buildSpec.CompilerSymbols.Where(symbol => !ComponentBuildSpecificSymbolNames.Contains(symbol.Name));
            return new CompileSpecification(compileSpecification.Name,
                new BuildSpec(buildSpec.TargetCompilerIdentity, new SymbolTable(symbols), buildSpec.BuildSpecSourceName));
        }

        private static void MoveBuiltFiles(string sourceFolderPath, string destinationFolderPath)
        {
            if (Directory.Exists(destinationFolderPath))
            {
                foreach (var file in Directory.GetFiles(destinationFolderPath))
                {
                    File.Delete(file);
                }
                foreach (var directory in Directory.GetDirectories(destinationFolderPath))
                {
                    Directory.Delete(directory, true);
                }
            }
            MoveDirectory(sourceFolderPath, destinationFolderPath);
        }

        private static void MoveDirectory(string sourceFolder, string targetFolder)
        {
            Directory.CreateDirectory(targetFolder);
            foreach (var file in Directory.GetFiles(sourceFolder))
            {
                File.Move(file, Path.Combine(targetFolder, Path.GetFileName(file)));
            }
            foreach (var directory in Directory.GetDirectories(sourceFolder))
            {
                MoveDirectory(directory, Path.Combine(targetFolder, Path.GetFileName(directory)));
            }
            Directory.Delete(sourceFolder);
        }

        private static void CleanUpFolderAndIgnoreErrors(string folderPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
                {
                    Directory.Delete(folderPath, true);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
