/*
 * Performs the back-end compile of source library targets. It builds a map from each component
 * member's name to its overriding model definition type. For component builds it then copies
 * support files. It then either reports errors for a broken DFIR or caches a built package and
 * returns a cache entry with a component signature. The factory creates a new handler for each
 * parent compiler. The compile method marks its progress task finished only on the unbroken path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// This handles the back end compilation of source library targets
    /// </summary>
    public class SourceLibraryCompileHandler : TargetCompileHandler
    {
        /// <inheritdoc/>
        public SourceLibraryCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
            : base(compiler, scheduledActivityManager)
        {
        }

        /// <inheritdoc/>
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Only the source library runtime type is claimed; every other runtime type is left to
            // other handlers.
            return runtimeType == DfirRootRuntimeType.SourceLibraryType;
        }

        /// <inheritdoc/>
        public override bool IsDefaultBuildSpecEager()
        {
            return false;
        }

        /// <inheritdoc/>
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The prediction never inspects targetDfir; it only carries the previous signature's
            // qualified name into a fresh component signature.
            return new ComponentCompileSignature(previousSignature.QualifiedName);
        }

        /// <inheritdoc/>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> BackEndCompileAsyncCore(SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            string buildMessageTaskDesc = BuildStageConstants.BuildStagePrefix + BuildStageConstants.GeneralBuildingStageName;
            progressToken.StartTask(new ProgressToken.TaskId(buildMessageTaskDesc, specAndQName.QualifiedName));
            
            // The map is built before files are copied or brokenness is checked, so a duplicate
            // member name throws here even for a DFIR that would be reported as broken.
            Dictionary<QualifiedName, BindingKeyword> map = GetModelDefinitionTypeMap(targetDfir);
            await CopySupportFilesIfNecessaryAsync(specAndQName, targetDfir, cancellationToken);
                        
            // A broken DFIR yields an error cache entry paired with a null signature, and no
            // package is built or added to the cache.
            if (DfirMessageHelper.CalculateIsBroken(targetDfir))
            {
                var brokenCompileCacheEntry = await ReflectErrorsAndCreateErrorCacheEntry(targetDfir, cancellationToken, progressToken, compileThreadState);
                return new Tuple<CompileCacheEntry, CompileSignature>(brokenCompileCacheEntry, null);
            }

            progressToken.MarkTaskFinished(new ProgressToken.TaskId(buildMessageTaskDesc, specAndQName.QualifiedName));

            // The package carries the spec, the compiler's target name as a string and the member
            // type map built above.
            var package = new SourceLibraryBuiltPackage(specAndQName, Compiler.TargetName.ToString(), map);
            return AddPackageToCompilerCacheAndCreateCompileSignature(package, targetDfir);
        }

        private static Task CopySupportFilesIfNecessaryAsync(SpecAndQName specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken)
        {
            // Only component build specs copy support files; any other spec gets an already
            // completed task, so awaiting it costs nothing.
            if (ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec))
            {
                var paths = ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(specAndQName, targetDfir);
                // ToList starts every builder's BuildAsync at once into the temporary build
                // folder; WhenAll finishes after all of them and faults if any builder fails.
                return Task.WhenAll(ComponentTargetCompileFileHelpers.CreateFileBuildersForSupportFiles(targetDfir)
                    .Select(builder => builder.BuildAsync(paths.TemporaryBuildFolderPath, cancellationToken)).ToList());
            }
            return AsyncHelpers.CompletedTask;
        }

        private Tuple<CompileCacheEntry, CompileSignature> AddPackageToCompilerCacheAndCreateCompileSignature(IBuiltPackage package, DfirRoot targetDfir)
        {
            // The package goes into the compiler's cache before the entry is made, because the
            // entry refers to the package by its token.
            Compiler.AddToBuiltPackagesCache(package);

            // The entry records a no-error state and an empty set of signature dependencies,
            // alongside the DFIR's code and existence dependencies and its semantic revision.
            var signature = new CompileCacheEntry(
                CompileState.NoError,
                targetDfir.CodeDependencies,
                Enumerable.Empty<SignatureDependencyEntry>(),
                DependencyStatusUtilities.EvaluateStatusOfRunnableExistenceDependencies(targetDfir),
                targetDfir.ExistenceDependencies,
                package.Token,
                targetDfir.GetSemanticRevisionId());

            // The returned signature is named from the DFIR itself rather than from the spec's
            // qualified name.
            var compileSignature = new ComponentCompileSignature(targetDfir.Name);

            return new Tuple<CompileCacheEntry, CompileSignature>(signature, compileSignature);
        }

        /// <summary>
        /// Builds a map between component member names and their model definition types
        /// </summary>
        private static Dictionary<QualifiedName, BindingKeyword> GetModelDefinitionTypeMap(DfirRoot targetDfir)
        {
            Dictionary<QualifiedName, BindingKeyword> type = new Dictionary<QualifiedName, BindingKeyword>();
            var componentRoot = targetDfir.GetComponentRoot();
            foreach (ComponentMember node in componentRoot.EnumerateDescendants().OfType<ComponentMember>())
            {
                // Keys are the Name part of each member's extended qualified name; Dictionary.Add
                // throws if two members share one.
                type.Add(node.ExtendedQualifiedName.Name, node.OverridingModelDefinitionType);

                var gTypeMem = node as GTypeMember;
                if (gTypeMem != null)
                {
                    // Member functions of a GType member get their own entries, so they must also
                    // have names distinct from every other member and function.
                    foreach (var function in gTypeMem.MemberFunctions)
                    {
                        type.Add(function.ExtendedQualifiedName.Name, function.OverridingModelDefinitionType);
                    }
                }
            }
            return type;
        }
    }

    /// <summary>
    /// The SourceLibrary compile handler factory class
    /// </summary>
    public sealed class SourceLibraryCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc />
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            return new SourceLibraryCompileHandler(parent, scheduledActivityManager);
        }
    }
}
