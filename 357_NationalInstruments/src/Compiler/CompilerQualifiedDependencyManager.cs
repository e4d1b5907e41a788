using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    // This is the workhorse of dependency management. It keeps track of the dependencies that reference this
    // CompilerService's CompilableModel, adding sources and satisfiers to the scope as necessary and removing them when
    // they are no longer needed. It also holds some information about the signatures of resolved targets, which is
    // needed between semantic analysis and target dfir creation.
    internal sealed class CompilerQualifiedDependencyManager
    {
        private readonly IQualifiedScope _scope; // The scope the CompilableModel is in.
        private readonly CompilerService _compilerService;
        private readonly DependencyInitializationCompileDeferringOperationHandler _dependencyInitializationHandler;
        private bool _initialDependencyRegistrationComplete;

        // Keeps track of the dependencies registered by the source in a given phase. Key is source identity
        private readonly Dictionary<CompileSpecification, PhaseBuckets<Dictionary<DependeeNameWithDependencyStatus, CompilerQualifiedDependency>>> _sourceIdentityToPhaseDependencies =
            new();

        // Key is source identity. Value is target identity:signature mapping.
        private readonly
            Dictionary<CompileSpecification, Dictionary<CompileSpecification, ValriTor>>
            _sourceIdentityToPreviouslyResolvedTargetSignatures = new();

        public CompilerQualifiedDependencyManager(CompilerService compilerService, IQualifiedScope scope)
        {
            _compilerService = compilerService;
            _scope = scope;

            _dependencyInitializationHandler =
                new DependencyInitializationCompileDeferringOperationHandler(_compilerService, this);
        }

        internal DependencyInitializationCompileDeferringOperationHandler CompileDeferringOperationHandler =>
            _dependencyInitializationHandler;

        internal void OnConnectToModel()
        {
            // ToList takes a snapshot of the model's dependencies before they are combined with
            // the registered ones.
            var allDependencies = _compilerService.CompilableModel.AllDependencies.ToList();
            _dependencyInitializationHandler.UpdateDependenciesToInitialize(allDependencies.Concat(EnumerateAll()));
        }

        // initial registration is complete the first time the source is completely registered. After that, it does not
        // count. Initial registration is considered the time during which we need to make sure no more dependencies
        // are registered the first time we run target compiler. After that, we need to rerun target compiler every
        // dependency registration complete to update the dependency set for the resolved members, but that is a steady
        // state rerun rather than an initial registration and does not need to delay services.
        internal void OnDependencyRegistrationComplete()
        {
            // Only the first complete registration notifies the handler. Later completions are
            // steady-state reruns and must not delay services again.
            if (!_initialDependencyRegistrationComplete)
            {
                _initialDependencyRegistrationComplete = true;
                _dependencyInitializationHandler.OnDependencyRegistrationComplete();
            }
        }

        // This is the main method for managing dependencies. Whenever the source of a dependency completes, this method
        // is given the complete dependency set from that source at that phase. The new dependency set must replace the
        // old dependency set. This method creates and registers the source and satisfier envoys to match the new
        // dependency set. The given dependency set may be empty, which is equivalent to no declared dependencies and
        // will result in the removal of all dependencies for the given source.
        public void UpdateDependencySetForPhaseComplete(CompileSpecification sourceIdentity,
            CompilePhase phase,
            Dictionary<QualifiedName, Envoy> resolvedDependencies,
            IReadOnlyDictionary<DependeeNameWithDependencyStatus, HashSet<string>>?
                targetIdentityToDependencyTypes)
        {
            Dictionary<DependeeNameWithDependencyStatus, CompilerQualifiedDependency>? newDependencySet = null;

            if (targetIdentityToDependencyTypes != null)
            {
                newDependencySet = new Dictionary<DependeeNameWithDependencyStatus, CompilerQualifiedDependency>();

                foreach (var kvp in targetIdentityToDependencyTypes)
                {
                    var targetIdentity = kvp.Key;
                    var dependencyTypes = kvp.Value;

                    // Reusing the existing dependency keeps its link state, so a target that stays
                    // in the set is never removed and re-added to the scope.
                    if (GetDependenciesForPhase(sourceIdentity, phase) is { } currentSet
                        && currentSet.TryGetValue(targetIdentity, out var newQualifiedSource))
                    {
                        // If we have a CompilerQualifiedDependency already existing with the same target identity
                        // then just update the existing dependency's dependency types, and keep link state persistent.
                        newQualifiedSource.DependencyTypes = dependencyTypes;

                        // Remove it from the current set so that it doesn't get unregistered later.
                        currentSet.Remove(targetIdentity);
                    }
                    else
                    {
                        // It's missing or different, so rebuild the envoy
                        Envoy? resolvedDependency = null;

                        // The resolved dependency may be missing, in which case the dependency is created without one.
                        resolvedDependencies.TryGetValue(targetIdentity.DependeeName.QualifiedName,
                            out resolvedDependency);

                        // The dependency is created even when no resolved envoy was found, and it
                        // is added to the scope before the old set is unregistered.
                        newQualifiedSource = new CompilerQualifiedDependency(_compilerService,
                            this, _scope,
                            targetIdentity.DependeeName.ConvertToCompileSpecificationDuringMigration(),
                            sourceIdentity,
                            phase,
                            dependencyTypes, resolvedDependency);
                        _scope.AddQualifiedSource(newQualifiedSource);
                    }

                    // The qualified source is already added to the scope, now save it in the dictionary
                    newDependencySet.Add(targetIdentity, newQualifiedSource);
                }
            }

            // For members missing from the new set, we want to remove any pre-existing registrations for that phase
            Unregister(sourceIdentity, phase);
            // Passing null stores an empty bucket for the phase, so a later lookup for this phase
            // yields no dependencies.
            SetDependencies(sourceIdentity, phase, newDependencySet);
        }

        public void UnregisterAll()
        {
            foreach (var dependency in EnumerateAll())
            {
                // The scope is changed while iterating, and EnumerateAll walks each bucket through
                // ToSafeEnumerable for that reason.
                Unregister(dependency); // Remove dependency from the scope.
            }

            // The handler is disposed only after every dependency has been removed from the scope.
            _dependencyInitializationHandler?.Dispose();
        }

        // Enumerate the dependencies of a source for a phase. Envoys can be unregistered
        // during enumeration, so this is both lazy and defensive. It will not return
        // deterministic results unless the collection is not changed as it is iterated
        public IEnumerable<CompilerQualifiedDependency> EnumerateDependencies(CompileSpecification sourceIdentity,
            CompilePhase compilePhase)
        {
            var enumerator = Enumerable.Empty<CompilerQualifiedDependency>();
            if (_sourceIdentityToPhaseDependencies.TryGetValue(sourceIdentity,
                    out var phaseBuckets))
            {
                // The bucket is read lazily through ToSafeEnumerable, because Unregister may
                // remove envoys while this sequence is being walked.
                enumerator = phaseBuckets[compilePhase].ToSafeEnumerable().Select(pair => pair.Value);
            }

            return enumerator;
        }

        public void AddTargetIdentityToPreviouslyResolvedSignaturesMap(CompileSpecification sourceIdentity,
            CompileSpecification targetIdentity, ValriTor methodSignature)
        {
            // A source gets its map the first time one of its targets resolves, and later calls
            // overwrite the stored signature for that target.
            if (!_sourceIdentityToPreviouslyResolvedTargetSignatures.TryGetValue(sourceIdentity,
                    out var targetSignatures))
            {
                targetSignatures = new Dictionary<CompileSpecification, ValriTor>();
            }

            targetSignatures[targetIdentity] = methodSignature;
            _sourceIdentityToPreviouslyResolvedTargetSignatures[sourceIdentity] = targetSignatures;
        }

        public void RemoveTargetIdentityFromPreviouslyResolvedSignaturesMap(CompileSpecification sourceIdentity,
            CompileSpecification targetIdentity)
        {
            // An unknown source is ignored, and an emptied map stays stored, which matters to
            // IsTargetIdentityNewlyResolvedOrHasChangedSignature.
            if (_sourceIdentityToPreviouslyResolvedTargetSignatures.TryGetValue(sourceIdentity,
                    out var targetSignatures))
            {
                targetSignatures.Remove(targetIdentity);
            }
        }

        // If the source has no previously resolved targets, return true. Otherwise return true only if the target
        // identity was previously resolved and its signature is not equivalent to the given signature.
        public bool IsTargetIdentityNewlyResolvedOrHasChangedSignature(CompileSpecification sourceIdentity,
            CompileSpecification targetIdentity, ValriTor targetMethodSignature)
        {
            // A source with no map counts every target as new. Once a map exists, an unlisted
            // target returns false, and only a listed target whose signature is not equivalent
            // returns true.
            if (!_sourceIdentityToPreviouslyResolvedTargetSignatures.TryGetValue(sourceIdentity,
                    out var targetSignatures))
            {
                return true;
            }

            return targetSignatures.TryGetValue(targetIdentity, out var signature) &&
                   !SignatureDependency.AreSignaturesEquivalent(targetMethodSignature, signature);
        }

        public void UnregisterAndRemoveSingleDependency(CompilerQualifiedDependency dependency)
        {
            Unregister(dependency);
            // The entry is found by comparing the stored dependency, so other status variants of
            // the same dependee in that phase are kept.
            var phaseDependencies = GetDependenciesForPhase(dependency.SourceIdentity, dependency.Phase);
            phaseDependencies.RemoveKeysWhere(
                key => ReferenceEquals(phaseDependencies[key], dependency));
        }

        // Returns true if any dependency of the source for the given phase has not yet found its dependee envoy
        // or had it confirmed missing.
        public bool
            AnyDependenciesWithoutDependeeEnvoysOrNotYetConfirmedMissing(CompileSpecification sourceIdentity,
                CompilePhase compilePhase) => GetDependenciesForPhase(sourceIdentity, compilePhase)?.Values.Any(
                    d => !d.IsDependeeEnvoyFoundOrConfirmedMissing) ?? false;

        // used to get rid of the set of dependencies for a certain phase
        private void Unregister(CompileSpecification sourceIdentity, CompilePhase phase)
        {
            foreach (var dependency in EnumerateDependencies(sourceIdentity, phase))
            {
                Unregister(dependency);
            }
        }

        private Dictionary<DependeeNameWithDependencyStatus, CompilerQualifiedDependency>? GetDependenciesForPhase(
            CompileSpecification sourceIdentity, CompilePhase compilePhase)
        {
            Dictionary<DependeeNameWithDependencyStatus, CompilerQualifiedDependency>? phaseDependencies = null;
            if (_sourceIdentityToPhaseDependencies.TryGetValue(sourceIdentity,
                    out var phaseBuckets))
            {
                // This returns null when the source is unknown, and may also return null when the
                // bucket was set to null.
                phaseDependencies = phaseBuckets[compilePhase];
            }

            return phaseDependencies;
        }

        // sets a new dependency set for a given phase
        private void SetDependencies(CompileSpecification sourceIdentity, CompilePhase compilePhase,
            Dictionary<DependeeNameWithDependencyStatus, CompilerQualifiedDependency>? dependencies)
        {
            if (!_sourceIdentityToPhaseDependencies.TryGetValue(sourceIdentity,
                    out var phaseBuckets))
            {
                phaseBuckets =
                    new PhaseBuckets<Dictionary<
                        DependeeNameWithDependencyStatus, CompilerQualifiedDependency>>();
                // Buckets are created on first use and are never removed, so a source whose sets
                // become empty still keeps its entry.
                _sourceIdentityToPhaseDependencies.Add(sourceIdentity, phaseBuckets);
            }

            phaseBuckets[compilePhase] = dependencies;

            // The lazy sequence is walked both by Any and by the handler, so it reflects the state
            // after this phase's bucket is replaced.
            var allDependencies = EnumerateAll();
            if (ShouldUpdateDependencyInitializationHandler(allDependencies))
            {
                _dependencyInitializationHandler?.UpdateDependenciesToInitialize(allDependencies);
            }

            // The target phase is last phase, and it could complete without any dependencies.
            if (compilePhase == CompilePhase.TargetCompile)
            {
                OnDependencyRegistrationComplete(); // This handles the case when target compile has no dependencies.
            }
        }

        // Avoid setting the dependency initialization dependencies if we don't need to
        private bool ShouldUpdateDependencyInitializationHandler(IEnumerable<CompilerQualifiedDependency> allDependencies)
        {
            // Skip the update only if there are no dependencies and we have not completed registering overall
            return _initialDependencyRegistrationComplete || allDependencies.Any();
        }

        // Walk the entire dictionary of sources, phases and dependencies for each phase
        private IEnumerable<CompilerQualifiedDependency> EnumerateAll()
        {
            // The three buckets are concatenated in phase order: semantic analysis, then target
            // dfir, then target compile.
            return _sourceIdentityToPhaseDependencies.SelectMany(e => e.Value.SemanticAnalysisBucket
                .ToSafeEnumerable()
                .Concat(e.Value.ToTargetDfirBucket.ToSafeEnumerable())
                .Concat(e.Value.TargetCompileBucket.ToSafeEnumerable())
                .Select(pair => pair.Value));
        }

        // Mark the dependency as "deleted" before removing it from the scope.
        private void Unregister(CompilerQualifiedDependency dependency)
        {
            // Deleted is set before removal from the scope, so anything that runs while the
            // removal is in progress sees the dependency as already gone.
            dependency.Deleted = true;
            // The model read lock on the dependency's element is held while the scope removes it.
            using (dependency.Element.AcquireModelReadLock())
            {
                _scope.RemoveQualifiedSource(dependency);
            }
        }
    }
}
