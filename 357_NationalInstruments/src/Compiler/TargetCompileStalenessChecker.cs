using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Helper class for determining if a target <see cref="CompileSpecification"/> is stale.
    /// </summary>
    internal sealed class TargetCompileStalenessChecker
    {
        public TargetCompileStalenessChecker(IInternalPersistentCache cache)
        {
            Cache = cache;
        }

        /// <summary>
        /// Helper functions to evalulate if a <see cref="TargetDfirStatus"/> is Stale. Includes checking <see cref="CodeDependency"/>.
        /// If the target Dfir is stale and we expect it to differ from the last calculation then calculate if the non-recursive compiled target dfir which we
        /// expect to be different from the last loop iteration is really different, because in an error case it might not be (i.e. we might have gotten the same
        /// out of date copy of the DFIR from the compiler)
        /// </summary>
        /// <param name="targetDfir">Target DFIR.</param>
        /// <param name="compileLoopState">Compile loop state.</param>
        /// <returns>A <see cref="StalenessCheckResult"/> determining if the target Dfir is stale, and why.</returns>
        public StalenessCheckResult CalculateIsStale(DfirRoot targetDfir, CompileLoopState compileLoopState)
        {
            Verifier.VerifyArgumentIsNotNull(targetDfir, "targetDfir");
            var newRevisionId = targetDfir.GetSemanticRevisionId();
            StalenessCheckResult result;
            // Only when a fresh DFIR was expected and the revision ID did not change is the root
            // GUID used to tell a new copy from the same out-of-date one.
            if (compileLoopState.ExpectTargetDfirIsDifferentFromLastLoopIteration && compileLoopState.LastRevisionId.Equals(newRevisionId))
            {
                // A different GUID with the same revision means the compiler returned a new DFIR
                // whose semantics did not change, so it counts as current.
                if (!compileLoopState.LastGuid.Equals(targetDfir.GetDfirRootGuid()))
                {
                    result = StalenessCheckResult.NotStale;
                }
                else
                {
                    result = StalenessCheckResult.SameOutOfDateDfir;
                }
            }
            else
            {
                // In every other case, staleness is judged from the revision ID and the code
                // dependencies.
                result = TargetDfirRevisionIdIsStaleIncludeCodeDependencies(targetDfir);
            }
            // The state is updated on every call, whatever the result, so the next iteration
            // compares against this DFIR and expects a change again only when it is told to.
            compileLoopState.ExpectTargetDfirIsDifferentFromLastLoopIteration = false;
            compileLoopState.LastRevisionId = newRevisionId;
            compileLoopState.LastGuid = targetDfir.GetDfirRootGuid();
            return result;
        }

        /// <summary>
        /// Determines if the pooled dependencies in the compile cache are up to date.
        /// </summary>
        /// <param name="compiledFunction">The name and version information for the compiled function.</param>
        /// <param name="currentRevisionId">The current revision of the function to check.</param>
        /// <returns>Determines whether the dependencies are up to date.</returns>
        public StalenessCheckResult CalculateIsStaleUsingDependenciesFromCacheEntry(CompileSpecification compiledFunction, SemanticRevisionId currentRevisionId)
        {
            // The indexer is used without TryGet, so the function must already have an entry in
            // the dependencies cache.
            var dependencies = Cache.DependenciesCache[compiledFunction].Dependencies;
            return IsStaleRevisionIdOrIsStaleDueToCodeDependency(compiledFunction, currentRevisionId, dependencies);
        }

        /// <summary>
        /// Determines if the dependencies of the passed in Dfir are up to date.
        /// </summary>
        /// <param name="targetDfir">Target DFIR.</param>
        /// <returns><see cref="StalenessCheckResult"/> determining if the target DFIR is stale, and why.</returns>
        private StalenessCheckResult TargetDfirRevisionIdIsStaleIncludeCodeDependencies(DfirRoot targetDfir)
        {
            Verifier.VerifyArgumentIsNotNull(targetDfir, "targetDfir");
            return IsStaleRevisionIdOrIsStaleDueToCodeDependency(targetDfir.CompileSpecification,
                                                                 targetDfir.GetSemanticRevisionId(), targetDfir.Dependencies);
        }

        private StalenessCheckResult IsStaleRevisionIdOrIsStaleDueToCodeDependency(CompileSpecification compiledFunction, SemanticRevisionId currentRevisionId,
                                                                                   IEnumerable<DfirDependency> dependencies)
        {
            SemanticRevisionId cachedRevisionId;
            // With no cached revision ID, the function's own revision is not counted as stale and
            // only its dependencies are checked.
            if (Cache.DependenciesCache.TryGetRevisionId(compiledFunction, out cachedRevisionId) && cachedRevisionId != currentRevisionId)
            {
                return StalenessCheckResult.StaleSelfRevisionId;
            }
            foreach (var dependency in dependencies.OfType<CodeDependency>())
            {
                // The write lock is taken once per dependency, not around the whole loop.
                using (SemanticCache.AcquireSemanticCacheWriteLock())
                {
                    SemanticCacheEntry semanticCacheEntry = null;
                    // If no revision ID is cached, semanticCacheEntry stays null and this
                    // dependency cannot make the result stale.
                    var targetCompileSpecification = DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationUntilComponentNameLookupCacheExists(dependency.DependeeName);
                    if (Cache.DependenciesCache.TryGetRevisionId(targetCompileSpecification, out cachedRevisionId))
                    {
                        semanticCacheEntry = SemanticCache.SemanticCache[targetCompileSpecification];
                    }
                    // if component is marked as deleted (i.e. does not exist anymore on disk) ignore it (removal of element will cause save commit)
                    if (Cache.InternalDependenciesCache.IsMarkedAsDeleted(targetCompileSpecification))
                    {
                        // A component marked as deleted is skipped even when a cache entry exists,
                        // because removing it already forces a save.
                        continue;
                    }
                    if (semanticCacheEntry != null && semanticCacheEntry.SemanticRevisionId == SemanticRevisionId.Invalid && cachedRevisionId != SemanticRevisionId.Invalid)
                    {
                        // This entry is as it was created for DependenciesCache (from persisted dependency list, containing invalid revision id), but it is not accurate for
                        // SemanticCache. Copy it (we do not want to override the one stored in DependenciesCache) and update it with recently discovered revision ID.
                        semanticCacheEntry = new SemanticCacheEntry(semanticCacheEntry, cachedRevisionId);
                    }
                    // The first out-of-date dependency ends the check; later dependencies are not
                    // examined.
                    if (semanticCacheEntry != null
                        && !dependency.IsUpToDateWithRefee(semanticCacheEntry))
                    {
                        return StalenessCheckResult.StaleOutOfDateDependency($"RecomputeDirtyState: stale revision ID {compiledFunction}: {cachedRevisionId} != {dependency.RevisionId}");
                    }
                }
            }
            return StalenessCheckResult.NotStale;
        }

        private IInternalPersistentCache Cache { get; }
        /// <summary>
        /// Assumes the cache passed to the constructor also implements ISemanticCacheService; if
        /// not, this cast fails.
        /// </summary>
        private ISemanticCacheService SemanticCache => (ISemanticCacheService)Cache;
    }
}
