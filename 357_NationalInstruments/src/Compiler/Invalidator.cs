using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Compiler
{
    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "This code is part of large file and it blends in better this way.")]
    internal sealed partial class Invalidator
    { // class Invalidator

        /// <summary>
        /// This adapter will be initialized by the compiler service provider
        /// to provide access to the InvalidationDeferrer of the global service provider.
        /// </summary>
        internal interface ICompilerServiceInvalidation
        {
            bool IsDeferringInvalidation(CompilerService compilerService);
            bool IsPhaseComplete(CompilerService compilerService, CompileSpecification compileSpecification, CompilePhase phase);
            void InvalidateLocalCachesAndLookupTables(CompilerService compilerService, CompileInvalidationMode invalidationMode, IEnumerable<CompileSpecification> revisionsToInvalidate);
        }

        /// <summary>
        /// This stays null until Initialize runs, and every static call below goes through it.
        /// </summary>
        private static ICompilerServiceInvalidation _compilerServiceInvalidation = default!;
        internal static void Initialize(ICompilerServiceInvalidation compilerServiceInvalidation)
        {
            _compilerServiceInvalidation = compilerServiceInvalidation;
        }

        internal Invalidator(
            CompilerService compilerService,
            TargetCompiler targetCompiler,
            CompileFilters pendingCompileFilters)
        {
            CompilerService = compilerService;
            TargetCompiler = targetCompiler;
            PendingCompileFilters = pendingCompileFilters;
            HasDeferredInvalidation = false;
        }

        internal ReflectionCancellationToken GetOrCreateReflectionCancellationToken(CompileSpecification compileSpecification)
        {
            // There is one token source per spec, reused until CancelAndClearTokens removes it. A
            // spec that asks again after that gets a new source that has not been cancelled.
            if (!_reflectionCancellationTokenSourceMap.TryGetValue(compileSpecification, out var cancellationTokenSource))
            {
                cancellationTokenSource = new CancellationTokenSource<ReflectionCancellationToken>();
                _reflectionCancellationTokenSourceMap[compileSpecification] = cancellationTokenSource;
            }

            return cancellationTokenSource.Token;
        }

        #region Event Handlers
        internal void OnCompilerServiceDetach()
        {
            Batch.Instance.Remove(this);
        }
        #endregion

        #region Invalidate Compile
        /// <summary>
        /// Cancels and invalidates the compile with the provided filter and invalidation mode.
        /// </summary>
        /// <param name="invalidateFilter">A delegate that filters the compile specifications.</param>
        /// <param name="invalidationMode">The invalidation mode.</param>
        internal void CancelAndInvalidateCompile(Func<CompileSpecification, bool> invalidateFilter, CompileInvalidationMode invalidationMode)
        {
            // Tokens are cancelled before invalidation, so running work is stopped before its
            // results are marked stale.
            CancelAndClearTokens(invalidateFilter, invalidationMode);
            InvalidateCompile(invalidateFilter, invalidationMode);
        }

        internal void CompleteDeferredInvalidation()
        {
            // Batched work runs only once no deferral is active. While a deferral is open the flag
            // stays set and a later call must retry.
            if (HasDeferredInvalidation && !IsDeferringInvalidation(CompilerService))
            {
                Batch.Instance.Process();
                HasDeferredInvalidation = false;
            }
        }

        /// <summary>
        /// Calls through to the compiler service invalidation adapter.
        /// </summary>
        /// <param name="compilerService">The compiler service.</param>
        /// <returns>True if we are deferring invalidation.</returns>
        private static bool IsDeferringInvalidation(CompilerService compilerService)
        {
            return _compilerServiceInvalidation.IsDeferringInvalidation(compilerService);
        }

        internal void CancelAndInvalidateCompile(CompileFilters filters)
        {
            foreach (var filtersForMode in filters.GetFiltersForAllModes())
            {
                if (filtersForMode.Any())
                {
                    var fullFilter = CreateFiltersWithDefault(CompilerService, filtersForMode);
                    CancelAndInvalidateCompile(fullFilter, filtersForMode.Mode);
                }
            }
        }

        private Func<CompileSpecification, bool> CreateFiltersWithDefault(CompilerService compilerService, CompileFiltersForOneInvalidationMode filtersForOneMode)
        {
            // The default compile specification always matches, whatever the mode's filters say.
            return s => filtersForOneMode.Filters.Any(f => f(s)) || s == compilerService.DefaultCompileSpecification;
        }

        /// <summary>
        /// Cancels the eager-compile and reflection for a <see cref="CompileSpecification" /> that satisfies
        /// the invalidate filter of the given context, and clears the cancellation tokens so that the
        /// cancelled compiles will be eager-compiled afresh.
        /// </summary>
        private static void CancelAndClearTokens(Context context)
        {
            context.Invalidator.CancelAndClearTokens(context.InvalidateFilter, context.InvalidationMode);
        }

        internal void CancelAndClearTokens(Func<CompileSpecification, bool> shouldBuild, CompileInvalidationMode invalidationMode)
        {
            var eagerBuildInfos = CompilerService.CompileSpecificationsForEagerCompileWithDefault;

            // Cancel Eager-Compile
            foreach (var eagerBuildSpec in eagerBuildInfos.Where(eagerBuildSpec => shouldBuild(eagerBuildSpec.Key)))
            {
                CompilerEventSource.Log.CancelingCompile(eagerBuildSpec.Key);
                eagerBuildSpec.Value.Cancel();
            }

            // Recurse on shouldBuild at this point to make sure we cancel reflection for all specs that will
            // be eager compiled, instead of just those that will be recompiled after eager compilation has
            // finished.

            var eagerCompileSpecifications = eagerBuildInfos.Select(e => e.Key).ToHashSet();
            // On a DefinitionLoad, reflection is cancelled only for specs that are also
            // eager-compiled. Every other mode cancels every matching spec.
            Func<CompileSpecification, bool> shouldCancelReflection = compileSpecification =>
                shouldBuild(compileSpecification) &&
                (invalidationMode != CompileInvalidationMode.DefinitionLoad || eagerCompileSpecifications.Contains(compileSpecification));

            // Cancel Reflection
            foreach (var pair in _reflectionCancellationTokenSourceMap.Where(pair => shouldCancelReflection(pair.Key)))
            {
                CompilerEventSource.Log.CancelingReflection(pair.Key);
                pair.Value.Cancel();
            }

            // Clear the cancellation token dictionary.
            _reflectionCancellationTokenSourceMap.RemoveKeysWhere(shouldCancelReflection);
        }

        private void InvalidateCompile(Func<CompileSpecification, bool> invalidateFilter, CompileInvalidationMode invalidationMode)
        {
            // If we are loading, ignore any changes we receive. Once the pause is released and
            // we become valid, we will rebuild ourselves from scratch.
            if (!CompilerService.IsCompilerServiceInValidState)
            {
                return;
            }

            var context = CreateContext(invalidateFilter, invalidationMode);

            InvalidateCompile(context);
        }

        private Context CreateContext(Func<CompileSpecification, bool> invalidateFilter, CompileInvalidationMode invalidationMode)
        {
            var compilableEnvoyName = CompilerService.AssociatedEnvoy.GetCompilableEnvoyName();

            // Revision ids are bumped and callers invalidated only for the two InvalidateCompile
            // modes.
            var needsTargetCompile = IsInvalidatingTargetCompile(invalidationMode);
            (invalidateFilter, var revisionsToInvalidate) = GetActualRevisionsToInvalidate(CompilerService, invalidateFilter,
                invalidationMode, compilableEnvoyName);

            return new Context(
                this,
                compilableEnvoyName,
                needsTargetCompile,
                revisionsToInvalidate,
                invalidateFilter,
                invalidationMode);
        }

        /// <summary>
        /// Gets the specifications of <paramref name="compilableEnvoyName"/> whose revisions the invalidation bumps: those
        /// the shared lookup tables know, the eager-compiled ones and the default one, as far as
        /// <paramref name="invalidateFilter"/> picks them. The filter returned picks those and whatever else the given
        /// filter picks, so the later stages act on at least the specifications bumped.
        /// </summary>
        private static (Func<CompileSpecification, bool> InvalidateFilter, IEnumerable<CompileSpecification> RevisionsToInvalidate) GetActualRevisionsToInvalidate(
            CompilerService compilerService,
            Func<CompileSpecification, bool> invalidateFilter,
            CompileInvalidationMode invalidationMode,
            CompilableEnvoyName compilableEnvoyName)
        {
            var knownSpecifications = (compilerService.CompileSharedLookupTables?.GetAllCompileSpecificationsWithName(compilableEnvoyName) ?? Enumerable.Empty<CompileSpecification>())
                .Concat(compilerService.CompileSpecificationsForEagerCompileWithDefault.Select(pair => pair.Key))
                .Concat(new[] { compilerService.DefaultCompileSpecification })
                .Where(specification => specification != null && specification.EnvoyName == compilableEnvoyName)
                .Distinct()
                .ToList();
            var revisionsToInvalidate = knownSpecifications.Where(invalidateFilter).ToList();
            var revisionsSet = new HashSet<CompileSpecification>(revisionsToInvalidate);
            Func<CompileSpecification, bool> actualFilter = specification => revisionsSet.Contains(specification) || invalidateFilter(specification);
            return (actualFilter, revisionsToInvalidate);
        }

        internal static bool IsInvalidatingTargetCompile(CompileInvalidationMode invalidationMode)
        {
            return invalidationMode == CompileInvalidationMode.InvalidateCompile ||
                   invalidationMode == CompileInvalidationMode.InvalidateCompileForNonUserEdit;
        }

        /// <summary>
        /// Takes all compile specifications related to the given invalidate filter and puts them into the request.
        /// It is the source of truth for all the specs that were invalidated.
        /// </summary>
        private void InvalidateCompile(Context context)
        {
            // For proper thread synchronization, the SemanticRevisionIds must be incremented before canceling tokens.

            IncrementRevisionIds(context);

            // If we are in the middle of a BeginDefer..EndDefer, skip the rest of the invalidation process;
            // all of the local caches and lookup tables will be notified when the deferral is completed.
            // Increment semantic revision id's to ensure reflection in the middle of complete is aborted
            if (IsDeferringInvalidation(context.CompilerService))
            {
                // While deferring, only the revision bump above takes effect. The filters held in
                // PendingCompileFilters are rebuilt into contexts when Batch.Process runs.
                Batch.Instance.Add(this);
                HasDeferredInvalidation = true;
                return;
            }

            // This order is fixed: local caches first, then the any-moc cache, then the target
            // compiler's callers, and the semantic cache last.
            InvalidateLocalCachesAndLookupTables(context);
            InvalidateAnyMocCompilerCache(context);
            InvalidateTargetCompile(context);
            InvalidateSemanticCache(context);
        }

        private static void IncrementRevisionIds(Context context)
        {
            // Modes that do not invalidate the target compile leave revision ids unchanged.
            if (!context.InvalidateTargetCompile)
            {
                return;
            }

            foreach (CompileSpecification compileSpecification in context.RevisionsToInvalidate)
            {
                SemanticRevisionId currentSemanticRevisionId = context.CompilerService.GetCurrentSemanticRevisionId(compileSpecification);

                // Pass this down to the SemanticAnalysisService, which will respond one way or another via result persistence.
                context.SharedLookupTables.SetNextRevision(compileSpecification);

                // For CompileInvalidationMode.InvalidateCompileForNonUserEdit, this may have incremented the semantic
                // revision ID but not actually change the underlying SME due to some UI action or filter or due to some flushing
                // errors. If the save result matches then the cache lost the race to update the last saved revision and we
                // must update it.
                if (context.InvalidationMode == CompileInvalidationMode.InvalidateCompileForNonUserEdit)
                {
                    // The save is recorded again only when the last saved revision equals the
                    // revision read before the bump.
                    if (context.DependenciesCache.TryGetLastSavedRevision(compileSpecification).Equals(currentSemanticRevisionId))
                    {
                        context.PersistentCache.FileSaved(context.CompilerService.AssociatedEnvoy, compileSpecification.EnvoyName,
                            spec => _compilerServiceInvalidation.IsPhaseComplete(context.CompilerService, spec, CompilePhase.SemanticAnalysis));
                    }
                }
            }
        }

        private static void InvalidateLocalCachesAndLookupTables(Context context)
        {
            _compilerServiceInvalidation.InvalidateLocalCachesAndLookupTables(context.CompilerService, context.InvalidationMode, context.RevisionsToInvalidate);
        }

        private static void InvalidateAnyMocCompilerCache(Context context)
        {
            context.AnyMocCompiler.InvalidateCacheOnModDateChange(context.Name, context.InvalidateFilter);
        }

        private static void InvalidateTargetCompile(Context context)
        {
            if (context.InvalidateTargetCompile)
            {
                context.TargetCompiler.InvalidateCallersOnSemanticChange(context.Name, context.InvalidateFilter);
            }
        }

        private static void InvalidateSemanticCache(Context context)
        {
            context.SemanticCacheService.SemanticCache.RequestInvalidation(context.Name, context.InvalidateFilter, context.InvalidationMode);
        }
        #endregion

        private CompilerService CompilerService { get; }
        private TargetCompiler TargetCompiler { get; }

        private CompileFilters PendingCompileFilters { get; }

        /// <summary>
        /// Indicates whether any deferred invalidations have been skipped because
        /// they were deferred. If true, <see cref="Batch.Process"/> should be called
        /// as soon as possible.
        /// </summary>
        private bool HasDeferredInvalidation { get; set; }

        /// <summary>
        /// A dictionary that stores the root cancellation source and token for the primary token source of reflection.
        /// </summary>
        private readonly Dictionary<CompileSpecification, CancellationTokenSource<ReflectionCancellationToken>> _reflectionCancellationTokenSourceMap = new Dictionary<CompileSpecification, CancellationTokenSource<ReflectionCancellationToken>>();

        private struct Context
        {
            public Context(
                Invalidator invalidator,
                CompilableEnvoyName name,
                bool invalidateTargetCompile,
                IEnumerable<CompileSpecification> revisionsToInvalidate,
                Func<CompileSpecification, bool> invalidateFilter,
                CompileInvalidationMode invalidationMode)
            {
                Invalidator = invalidator;
                Name = name;
                InvalidateTargetCompile = invalidateTargetCompile;
                RevisionsToInvalidate = revisionsToInvalidate;
                InvalidateFilter = invalidateFilter;
                InvalidationMode = invalidationMode;
            }

            /// <summary>
            /// The invalidator.
            /// </summary>
            public Invalidator Invalidator { get; }

            /// <summary>
            /// The compiler service.
            /// </summary>
            public CompilerService CompilerService => Invalidator.CompilerService;

            /// <summary>
            /// The name of the envoy.
            /// </summary>
            public CompilableEnvoyName Name { get; }

            /// <summary>
            /// A bool to indicate whether to invalidate the Target Compiler.
            /// </summary>
            public bool InvalidateTargetCompile { get; }

            /// <summary>
            /// The revisions to invalidated with the semantic analysis service.
            /// </summary>
            public IEnumerable<CompileSpecification> RevisionsToInvalidate { get; }

            /// <summary>
            /// A filter that defines which compile specifications to invalidate.
            /// </summary>
            public Func<CompileSpecification, bool> InvalidateFilter { get; }

            /// <summary>
            /// The invalidation mode.
            /// </summary>
            public CompileInvalidationMode InvalidationMode { get; }

            public TargetCompiler TargetCompiler => Invalidator.TargetCompiler;

            public ICompileSharedLookupTables SharedLookupTables => CompilerService.CompileSharedLookupTables;

            public IInternalDependenciesCache DependenciesCache => CompilerService.DependenciesCache;

            public IInternalPersistentCache PersistentCache => (IInternalPersistentCache) CompilerService.PersistentCache;

            public ISemanticCacheService SemanticCacheService => Project.GetSemanticCacheService();

            public IAnyMocCompiler AnyMocCompiler => Project.GetAnyMocCompiler();

            public Project Project => CompilerService.AssociatedEnvoy.Project;
        }

        /// <summary>
        /// A single shared batch is kept across every Invalidator. The HashSet stops a deferred
        /// invalidator from being queued twice.
        /// </summary>
        private sealed class Batch
        {
            public static Batch Instance { get; } = new Batch();

            public void Add(Invalidator invalidator)
            {
                _batch.Add(invalidator);
            }

            public void Remove(Invalidator invalidator)
            {
                _batch.Remove(invalidator);
            }

            public void Process()
            {
                // Contexts are built before the batch is cleared, so an empty result leaves any
                // queued invalidators in place.
                var contexts = CreateContexts();
                if (contexts.Count == 0)
                {
                    return;
                }

                // The batch is cleared even for invalidators that were skipped because their
                // service was in an invalid state.
                _batch.Clear();

                foreach (var context in contexts)
                {
                    CancelAndClearTokens(context);
                    IncrementRevisionIds(context);
                    InvalidateLocalCachesAndLookupTables(context);
                    InvalidateAnyMocCompilerCache(context);
                }

                // Every target-compile invalidation runs under one write lock, taken from the
                // first context's persistent cache.
                using (contexts.First().PersistentCache.AcquireWriteLock())
                {
                    foreach (var context in contexts)
                    {
                        InvalidateTargetCompile(context);
                    }
                }

                foreach (var context in contexts)
                {
                    InvalidateSemanticCache(context);
                }
            }

            private IReadOnlyCollection<Context> CreateContexts()
            {
                if (_batch.Count == 0)
                {
                    return Array.Empty<Context>();
                }

                var contexts = new List<Context>();
                foreach (var invalidator in _batch)
                {
                    var compilerService = invalidator.CompilerService;
                    if (!compilerService.IsCompilerServiceInValidState)
                    {
                        continue;
                    }

                    foreach (var filtersForOneMode in invalidator.PendingCompileFilters.GetFiltersForAllModes())
                    {
                        if (filtersForOneMode.Any())
                        {
                            var fullFilter = invalidator.CreateFiltersWithDefault(compilerService, filtersForOneMode);
                            var context = invalidator.CreateContext(fullFilter, filtersForOneMode.Mode);
                            contexts.Add(context);
                        }
                    }
                }

                return contexts;
            }

            private readonly HashSet<Invalidator> _batch = new HashSet<Invalidator>();
        }
    }
}
