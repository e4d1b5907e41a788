/*
 * Compiles a DFIR root for the multi-target kind by handing each compile specification stored in
 * the root's TargetBuildInfo attribute to the target compiler named by its build spec. It waits on
 * the children's progress tokens, then caches a MultiTargetBuiltPackage whose entry gathers every
 * child's dependencies and the lowest-valued state. Static helpers clear and append that
 * attribute. BeforeCompile, AfterCompile and ScorchBuildSpec share a lock-guarded record of
 * dependencies per build spec source name, which they use to tell the error clearing handler which
 * dependencies were dropped.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CompilableDefinitionName = NationalInstruments.ExecutionFramework.CompilableDefinitionName;

namespace NationalInstruments.MultiTargetTarget.Compiler
{
    public class MultiTargetCompiler : TargetCompiler
    {
        public static readonly QualifiedName MultiTargetCompilerName = new QualifiedName("MultiTargetCompiler");

        private static readonly AttributeDescriptor _targetBuildInfoAttribute = new AttributeDescriptor("TargetBuildInfo", true);

        /// <summary>
        /// Maps a build spec source name to the compile specifications of the item and all its
        /// compile dependencies as last recorded; every access takes a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<QualifiedName, HashSet<CompileSpecification>> _previouslyUsedDependencies = new();

        public const string Kind = "NationalInstruments.Target.MultiTarget";

        /// <summary>
        /// Build spec symbol holding an output path; its presence changes AllowImmediateRecompile,
        /// and TryGetBuildOutputPath reads its value.
        /// </summary>
        public static readonly string BuildOutputPathKey = "BuildOutputPathKey";
        /// <summary>
        /// Used by GetTargetCompiler to resolve the compiler of a child build spec by identity.
        /// </summary>
        private readonly ITargetCompilerLookup _targetCompilerLookup;

        internal MultiTargetCompiler(IAnyMocCompiler mocCompiler,
            IScheduledActivityManager scheduledActivityManager,
            IPersistentCache cache,
            TargetCompilerIdentity targetCompilerIdentity,
            ITargetCompilerLookup targetCompilerLookup)
            : base(mocCompiler, scheduledActivityManager, cache, targetCompilerIdentity, targetCompilerLookup)
        {
            _targetCompilerLookup = targetCompilerLookup;
        }

        /// <summary>
        /// Reads the child compile specifications stored on the root; when the attribute was never
        /// created, a new empty list is returned instead.
        /// </summary>
        private static IEnumerable<CompileSpecification> GetTargetBuildInfo(DfirRoot dfirRoot)
        {
            if (dfirRoot.HasNamedBaseAttributeToken(_targetBuildInfoAttribute))
            {
                return dfirRoot.GetAttribute(dfirRoot.GetNamedSparseAttributeToken<List<CompileSpecification>>(_targetBuildInfoAttribute));
            }

            return new List<CompileSpecification>();
        }

        /// <summary>
        /// Creates the attribute token if needed and stores a fresh empty list, discarding earlier
        /// entries.
        /// </summary>
        public static void ClearTargetBuildInfo(DfirRoot dfirRoot)
        {
            var targetBuildInfoToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<List<CompileSpecification>>(_targetBuildInfoAttribute);
            dfirRoot.SetAttribute(targetBuildInfoToken, new List<CompileSpecification>());
        }

        /// <summary>
        /// Adds to the list returned for the attribute, so the entry goes in place into the list
        /// stored on the root; ClearTargetBuildInfo is what stores such a list.
        /// </summary>
        public static void AddTargetBuildInfo(DfirRoot dfirRoot, CompileSpecification targetBuildInfo)
        {
            var targetBuildInfoToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<List<CompileSpecification>>(_targetBuildInfoAttribute);
            dfirRoot.GetAttribute(targetBuildInfoToken).Add(targetBuildInfo);
        }

        /// <summary>
        /// Chosen from the bitness of the running process, not from any build spec.
        /// </summary>
        public override CodeId TargetCodeId => System.Environment.Is64BitProcess ? CodeId.kx86Win64CodeID : CodeId.kx86WinCodeID;

        public override BuildSpec CreateDefaultBuildSpec(CompilableDefinitionName topLevelSourceModelName, IReadOnlySymbolTable symbolTable)
        {
            return new BuildSpec(this, symbolTable, QualifiedName.Empty);
        }

        public override bool IsDefaultBuildSpecEager(DfirRootRuntimeType runtimeType)
        {
            return false;
        }

        /// <summary>
        /// An immediate recompile is allowed unless the build spec has an output path symbol; with
        /// one, it is still allowed when OnlyForEagerCompileSymbol is also present. A spec with
        /// only BuildOutputPathKey gives false.
        /// </summary>
        protected override bool AllowImmediateRecompile(CompileSpecification compileSpecification)
        {
            return !compileSpecification.BuildSpec.TryGetSymbol(BuildOutputPathKey, out _) || compileSpecification.BuildSpec.TryGetSymbol(OnlyForEagerCompileSymbol, out _);
        }

        public override string TargetKind => Kind;

        private static readonly string[] _reservedPropertyNames = new string[0];

        public override IEnumerable<string> GetReservedPropertyNames()
        {
            return _reservedPropertyNames;
        }

        public override Task TargetCheckNodeAsync(Node targetDfirNode)
        {
            return AsyncHelpers.CompletedTask;
        }

        public override bool IsRecursionSupported() => true;

        public override bool SupportsErrorTerminalsOnPropertyNode => true;

        public override bool SupportsDebugging => false;

        public override int MaximumInferredFixedSizeArraySize => 32768;

        /// <summary>
        /// No signature is predicted; null is returned whatever the previous signature.
        /// </summary>
        protected override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            return null;
        }

        protected override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification, DfirRoot targetDfir,
            CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // Materialized once because the list is walked twice, first for the child compiles and
            // then for their dependencies.
            var targetBuildInfos = GetTargetBuildInfo(targetDfir).ToList();
            // Read before the child compiles start and stored in the returned cache entry.
            var revisionId = targetDfir.GetSemanticRevisionId();

            CompileSignature signature;
            var state = CompileState.Complete;

            // With no child specifications no compile starts, and the result is a Complete entry
            // with no dependencies.
            if (targetBuildInfos.Any())
            {
                var childProgressTokens = new List<ProgressToken>();
                foreach (var targetBuildInfo in targetBuildInfos)
                {
                    // Each child gets its own progress token so that the wait below covers every
                    // child compile.
                    var childProgressToken = progressToken.CreateChildProgressToken();
                    childProgressTokens.Add(childProgressToken);

                    var priority = AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority;
                    var targetCompiler = GetTargetCompiler(targetBuildInfo.BuildSpec);
                    targetCompiler.ForceInvalidateCallers(targetBuildInfo);
                    // The child compile task is not awaited; its completion is observed only
                    // through the child progress tokens waited on below.
                    targetCompiler.CompileAsync(targetBuildInfo, priority, cancellationToken, childProgressToken).IgnoreAwait();
                }

                await childProgressTokens.WaitForAllTokensAsync(cancellationToken);
            }

            // The signature does not depend on the children: it has no parameters, stateless
            // reentrancy, normal priority and StdCall, and is built from the specification's name
            // and the root's declaring type.
            signature = new CompileSignature(compileSpecification.Name, new List<CompileSignatureParameter>(), targetDfir.GetDeclaringType(),
                Reentrancy.Stateless, true, true, ThreadAffinity.Standard, false, true, ExecutionPriority.Normal, System.Runtime.InteropServices.CallingConvention.StdCall);

            // Throws if cancellation was requested during the wait, before any dependency is
            // gathered or anything is added to the built package cache.
            cancellationToken.ThrowIfCanceled();

            // Collect the dependencies of each target build, and finally create the entry for the MultiTargetBuiltPackage itself
            var dependencies = new List<DfirDependencyEntry>();
            foreach (var targetBuildInfo in targetBuildInfos)
            {
                var childState = GetDependenciesOfCompletedBuild(targetBuildInfo, out var childDependencies);
                // Keeps the smallest underlying enum value seen, starting from Complete; if one
                // child's state has a lower numeric value than Complete, that state is what the
                // entry records, whatever the other children report.
                state = (CompileState)Math.Min((int)state, (int)childState);
                dependencies.AddRange(childDependencies);
            }
            // The package takes the specification as its runtime entity identity, along with the
            // root's compile metadata; the returned token goes into the cache entry.
            var builtPackageToken = AddToBuiltPackagesCache(
                new MultiTargetBuiltPackage(compileSpecification, targetDfir.GetCompileMetadata()));

            return new Tuple<CompileCacheEntry, CompileSignature>(new CompileCacheEntry(state, dependencies, builtPackageToken, revisionId), signature);
        }

        /// <summary>
        /// A build spec that names this compiler's own identity is compiled by this instance; any
        /// other identity is resolved through the lookup.
        /// </summary>
        private TargetCompiler GetTargetCompiler(BuildSpec buildSpec)
        {
            if (TargetCompilerIdentity.Equals(buildSpec.TargetCompilerIdentity))
            {
                return this;
            }

            return _targetCompilerLookup.GetTargetCompilerByIdentity(buildSpec.TargetCompilerIdentity);
        }

        /// <summary>
        /// Before the base scorch, every dependency recorded for this source name is passed to the
        /// error clearing handler with the flag true; the record itself stays in the dictionary.
        /// </summary>
        public override void ScorchBuildSpec(CompileSpecification compileSpecification)
        {
            lock (_previouslyUsedDependencies)
            {
                if(_previouslyUsedDependencies.TryGetValue(compileSpecification.BuildSpec.BuildSpecSourceName, out var previousDependencies) && 
                    previousDependencies.Any() && 
                    PostCompileErrorClearingHandler != null)
                {
                    PostCompileErrorClearingHandler(this, compileSpecification.BuildSpec, previousDependencies, true);
                }
            }

            base.ScorchBuildSpec(compileSpecification);
        }

        protected override void BeforeCompile(CompileSpecification compileSpecification)
        {
            var bsSourceName = compileSpecification.BuildSpec.BuildSpecSourceName;
            // Only compiles of a named build spec whose name has no subscope are tracked; any
            // other compile returns without recording.
            if (bsSourceName.IsEmpty || compileSpecification.Name.HasSubscope)
            {
                return;
            }

            lock (_previouslyUsedDependencies)
            {
                // Do this only at the beginning of the DFIR build chain because we need a record of which error terminals were used the last time the build spec was made correctly.
                if (!_previouslyUsedDependencies.ContainsKey(bsSourceName))
                {
                    // The first record for a source name is kept; later BeforeCompile calls leave
                    // it alone, so only AfterCompile replaces it.
                    _previouslyUsedDependencies.Add(bsSourceName, ReciteItemAndAllCompileDependencies(compileSpecification).ToHashSet());
                }
            }
        }

        /// <summary>
        /// Uses the same filter as BeforeCompile, so both track the same set of compiles.
        /// </summary>
        protected override void AfterCompile(CompileSpecification compileSpecification)
        {
            var bsName = compileSpecification.BuildSpec.BuildSpecSourceName;
            if (bsName.IsEmpty || compileSpecification.Name.HasSubscope)
            {
                return;
            }

            // Gathered outside the lock; only the dictionary work below runs under it.
            var allDependencies = ReciteItemAndAllCompileDependencies(compileSpecification).ToHashSet();
            // Dependencies are compared by document qualified name, so a previous specification
            // whose document is still used counts as kept even if the specifications differ
            // otherwise.
            var currentlyUsedDocumentNames = new HashSet<QualifiedName>(allDependencies.Select(s => s.EnvoyName.QualifiedName));

            lock (_previouslyUsedDependencies)
            {
                if(_previouslyUsedDependencies.TryGetValue(compileSpecification.BuildSpec.BuildSpecSourceName, out var previousDependencies))
                {
                    // Lazy query; Any and any enumeration the handler does during its call both
                    // run while the lock is held.
                    var removedDependencies = previousDependencies.Where(s => !currentlyUsedDocumentNames.Contains(s.EnvoyName.QualifiedName));
                    if(removedDependencies.Any() && PostCompileErrorClearingHandler != null)
                    {
                        // Only the removed dependencies are passed here, with the flag false,
                        // whereas ScorchBuildSpec passes every recorded dependency with true.
                        PostCompileErrorClearingHandler(this, compileSpecification.BuildSpec, removedDependencies, false);
                    }
                }

                // Replaces the record with this compile's full set, so the next AfterCompile
                // compares against it.
                _previouslyUsedDependencies[compileSpecification.BuildSpec.BuildSpecSourceName] = allDependencies;
            }
        }
    }
}
