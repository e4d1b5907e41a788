/*
 * Compiles source library components. No binary is produced. The result is a package that records
 * the library's identity, its target and the model definition type of each member. The back-end
 * compile maps each member to its type, copies support files for component builds and checks
 * whether the root is broken. If it is not broken, it caches the package and returns a compiled
 * cache entry with a signature built from the root's name. The handler accepts only the source
 * library runtime type.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Linking.GComImportClosure;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Target compile handler for Source Library types.
    /// </summary>
    public class SourceLibraryCompileHandler : TargetCompileHandler
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SourceLibraryCompileHandler"/>.
        /// </summary>
        /// <param name="compiler">The parent <see cref="DelegatingTargetCompiler"/>.</param>
        /// <param name="scheduledActivityManager">The <see cref="IScheduledActivityManager"/> to use.</param>
        public SourceLibraryCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
            : base(compiler, scheduledActivityManager)
        { }

        /// <inheritdoc />
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType) =>
            runtimeType == DfirRootRuntimeType.SourceLibraryType;

        /// <inheritdoc />
        public override bool IsDefaultBuildSpecEager() => false;

        /// <inheritdoc />
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
            => new ComponentCompileSignature(previousSignature.QualifiedName);

        /// <inheritdoc />
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> BackEndCompileAsyncCore(SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // The same task ID is built for starting and for finishing the progress task, so the
            // two calls match.
            var taskDescription = BuildStageConstants.BuildStagePrefix + BuildStageConstants.GeneralBuildingStageName;
            progressToken.StartTask(new ProgressToken.TaskId(taskDescription, specAndQName.QualifiedName));

            // The member type map is built before the broken check, even though a broken root
            // discards it.
            var modelDefinitionTypeMap = GetModelDefinitionTypeMap(targetDfir);
            // Support files are copied before the broken check, so they are written even when the
            // compile then reports errors.
            await CopySupportFilesIfNecessaryAsync(specAndQName, targetDfir, cancellationToken);

            if (targetDfir.CalculateIsBroken())
            {
                // A broken root returns an error cache entry and a null signature. No package is
                // created or cached on this path.
                return new Tuple<CompileCacheEntry, CompileSignature>(await ReflectErrorsAndCreateErrorCacheEntry(targetDfir, cancellationToken, progressToken, compileThreadState), null);
            }

            progressToken.MarkTaskFinished(new ProgressToken.TaskId(taskDescription, specAndQName.QualifiedName));

            // The spec-and-name pair is the package's runtime identity, and the parent compiler's
            // target name is its target identity.
            var package = new SourceLibraryBuiltPackage(specAndQName, Compiler.TargetName, modelDefinitionTypeMap);
            return AddPackageToCompilerCacheAndCreateCompileSignature(package, targetDfir);
        }

        /// <summary>
        /// Support files are copied only for component builds. Any other build spec gets an already
        /// completed task.
        /// </summary>
        private static Task CopySupportFilesIfNecessaryAsync(SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken)
        {
            if (specAndQName.BuildSpec.IsComponentBuild())
            {
                // All support file builders write into the temporary build folder of the component
                // build and run at the same time. The returned task completes when all of them
                // have finished.
                var paths = ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(specAndQName, targetDfir);
                return Task.WhenAll(targetDfir.CreateFileBuildersForSupportFiles()
                                    .Select(builder => builder.BuildAsync(paths.TemporaryBuildFolderPath, cancellationToken))
                                    .ToList());
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The package is added to the compiler's built-package cache before the cache entry reads
        /// its token.
        /// </summary>
        private Tuple<CompileCacheEntry, CompileSignature> AddPackageToCompilerCacheAndCreateCompileSignature(IBuiltPackage package, DfirRoot targetDfir)
        {
            Compiler.AddToBuiltPackagesCache(package);
            // The entry records the compiled state, the current status of dependencies and the
            // root's semantic revision, together with the package token.
            var entry = new CompileCacheEntry(CompileState.Compiled, targetDfir.EvaluateStatusOfDependencies(), package.Token, targetDfir.GetSemanticRevisionId());
            var compileSignature = new ComponentCompileSignature(targetDfir.Name);
            return new Tuple<CompileCacheEntry, CompileSignature>(entry, compileSignature);
        }

        /// <summary>
        /// Returns mapping of QualifiedName of SourceLibrary members to their model definition type.
        /// This is used to embed this type information in the VI package for packaging purposes.
        /// </summary>
        /// <param name="targetDfir">The target <see cref="DfirRoot"/>.</param>
        /// <returns>The map.</returns>
        private static Dictionary<QualifiedName, BindingKeyword> GetModelDefinitionTypeMap(DfirRoot targetDfir)
        {
            // Keys are added with Dictionary.Add, so if two members share a qualified name an
            // ArgumentException is thrown and the compile fails.
            var modelDefinitionTypeMap = new Dictionary<QualifiedName, BindingKeyword>();

            var component = targetDfir.GetComponentRoot();
            // Every ComponentMember anywhere under the component root is visited, not only its
            // direct children.
            foreach (var componentMember in component.EnumerateDescendants().OfType<ComponentMember>())
            {
                modelDefinitionTypeMap.Add(componentMember.ExtendedQualifiedName.Name, componentMember.OverridingModelDefinitionType);

                // Member functions of a GTypeMember get their own entries. For example, a
                // GTypeMember with two member functions adds three entries.
                if (componentMember is GTypeMember)
                {
                    foreach (var memberFunction in (componentMember as GTypeMember).MemberFunctions)
                    {
                        modelDefinitionTypeMap.Add(memberFunction.ExtendedQualifiedName.Name, memberFunction.OverridingModelDefinitionType);
                    }
                }
            }

            return modelDefinitionTypeMap;
        }
    }
}
