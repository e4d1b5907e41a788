/*
 * Compiles source libraries for the delegating target compiler. CanHandleThis claims either GLL
 * types or source library types, depending on a feature toggle. CompileCoreAsync gathers each
 * member's overriding model definition type, copies support files for component builds, and then
 * either returns an error cache entry if the DFIR is broken or wraps the map in a
 * SourceLibraryBuiltPackage. That package is added to the compiler's built-package cache, and the
 * handler returns a Complete cache entry with a ComponentCompileSignature keyed by the source
 * library subtype identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    public class SourceLibraryCompileHandler : TargetCompileHandler
    {
        public SourceLibraryCompileHandler(DelegatingTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager)
            : base(compiler, scheduledActivityManager)
        {
        }

        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // When the toggle is on, source libraries arrive as GLL types, so this handler claims
            // those instead of the source library type.
            if (NationalInstruments.Restricted.FeatureToggles.ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
            {
                return runtimeType == DfirRootRuntimeType.GllType;
            }
            else
            {
                return runtimeType == DfirRootRuntimeType.SourceLibraryType;
            }
        }

        /// <see cref="TargetCompileHandler.IsDefaultBuildSpecEager"/>
        public override bool IsDefaultBuildSpecEager()
        {
            return false;
        }

        /// <see cref="TargetCompileHandler.PredictCompileSignatureCore"/>
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // The prediction keeps the previous signature's qualified name and only attaches the
            // source library subtype, so previousSignature must not be null.
            return new ComponentCompileSignature(previousSignature.QualifiedName, SourceLibraryComponentSubtype.Identifier);
        }

        /// <see cref="TargetCompileHandler.CompileCoreAsync"/>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            string taskDescription = BuildStageConstants.BuildStagePrefix + BuildStageConstants.GeneralBuildingStageName;

            progressToken.StartTask(new ProgressTaskId(taskDescription, compileSpecification.Name));

            // The map is built before the broken check, from the component root's descendants.
            var map = GetModelDefinitionTypeMap(targetDfir);

            // Support files are copied before the broken check, so they are produced even when the
            // library then compiles with errors.
            await CopySupportFilesIfNecessaryAsync(compileSpecification, targetDfir, cancellationToken);

            if (DfirMessageHelper.CalculateIsBroken(targetDfir))
            {
                // A broken DFIR yields an error cache entry and a null signature, and no package
                // is created or cached.
                return new Tuple<CompileCacheEntry, CompileSignature>(
                    await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState),
                    null);
            }

            progressToken.MarkTaskFinished(new ProgressTaskId(taskDescription, compileSpecification.Name));

            // Compiler.TargetName becomes the package's target identity, and the compile
            // specification serves as its runtime identity.
            var buildPackage = new SourceLibraryBuiltPackage(compileSpecification, Compiler.TargetName, map);

            return AddPackageToCompilerCacheAndCreateCompileSignature(buildPackage, targetDfir);
        }

        private static Task CopySupportFilesIfNecessaryAsync(CompileSpecification compileSpecification, DfirRoot targetDfir, CompileCancellationToken cancellationToken)
        {
            Task supportFileBuildTask = Task.CompletedTask;
            // Non-component builds skip copying entirely and get the already-completed task.
            if (ComponentBuildSpecHelpers.IsComponentBuild(compileSpecification.BuildSpec))
            {
                // always build all support files for component builds
                var outputPaths = ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(compileSpecification, targetDfir, false);

                var fileBuilders = ComponentTargetCompileFileHelpers.CreateFileBuildersForSupportFiles(targetDfir).ToList();

                // Select is lazy; the ToList on the next statement is what starts every BuildAsync
                // call, so all support files build concurrently into the temporary build folder.
                var buildTasks = fileBuilders.Select(builder =>
                {
                    return builder.BuildAsync(outputPaths.TemporaryBuildFolderPath, cancellationToken);
                });

                supportFileBuildTask = Task.WhenAll(buildTasks.ToList());
            }

            return supportFileBuildTask;
        }

        private Tuple<CompileCacheEntry, CompileSignature> AddPackageToCompilerCacheAndCreateCompileSignature(
            IBuiltPackage package, DfirRoot targetDfir)
        {
            // The package is cached before the cache entry is built, and the entry records the
            // package's Token.
            Compiler.AddToBuiltPackagesCache(package);

            var compileCacheEntry = new CompileCacheEntry(CompileState.Complete, DependencyStatusUtilities.EvaluateStatusOfDependencies(targetDfir), package.Token, SemanticRevisionIdHelper.GetSemanticRevisionId(targetDfir));

            var compileSignature = new ComponentCompileSignature(targetDfir.Name, SourceLibraryComponentSubtype.Identifier);

            return new Tuple<CompileCacheEntry, CompileSignature>(compileCacheEntry, compileSignature);
        }

        private static Dictionary<QualifiedName, BindingKeyword> GetModelDefinitionTypeMap(DfirRoot targetDfir)
        {
            var map = new Dictionary<QualifiedName, BindingKeyword>();
            // Every ComponentMember below the component root is visited, and the root is cast to
            // NonDiagramNode to reach EnumerateDescendants.
            foreach (var member in ((NonDiagramNode)targetDfir.GetComponentRoot()).EnumerateDescendants().OfType<ComponentMember>())
            {
                // Dictionary.Add throws on a duplicate key, so two members or member functions
                // with the same source name make the compile fail.
                map.Add(member.Name.SourceName, member.OverridingModelDefinitionType);
                // GType members also contribute one entry per member function, keyed by the
                // function's compilable definition name.
                if (member is GTypeMember gTypeMember)
                {
                    foreach (var method in gTypeMember.MemberFunctions)
                    {
                        map.Add(method.CompilableDefinitionName.SourceName, method.OverridingModelDefinitionType);
                    }
                }
            }
            return map;
        }
    }
}
