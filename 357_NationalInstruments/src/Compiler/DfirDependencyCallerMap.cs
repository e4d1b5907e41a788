/*
 * Indexes, for each callee compile specification, the callers that depend on it, so dependers can
 * be found by dependency type or by a single invalidation property. AddCaller and RemoveCaller
 * derive the callee from the dependency's DependeeName, and each callee gets a lazily created
 * Callers entry that holds two hash-set indexes plus a cached set of depender compile
 * specifications. Query methods copy results into new lists, or return an empty array when the
 * callee has no entry. The class takes no lock of its own; DfirDependencyCallerCache calls it only
 * while holding its lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    internal sealed class DfirDependencyCallerMap
    {
        /// <summary>
        /// Keyed by callee. Entries are created on first add and are dropped only by Clear;
        /// removing a callee's last caller leaves an empty entry in place.
        /// </summary>
        private readonly Dictionary<CompileSpecification, Callers> _callers = new Dictionary<CompileSpecification, Callers>();

        public void Clear()
        {
            _callers.Clear();
        }

        private Callers FindOrCreateCallers(CompileSpecification callee)
        {
            Callers callerEntry;
            if (!_callers.TryGetValue(callee, out callerEntry))
            {
                callerEntry = new Callers();
                _callers[callee] = callerEntry;
            }
            return callerEntry;
        }

        /// <summary>
        /// If the callee has no entry yet, nothing is removed and no entry is created.
        /// </summary>
        public void RemoveCaller(CompileSpecification caller, DfirDependency callerDependencyToRemove)
        {
            Callers callerEntry;
            var caleeCompileSpecification = callerDependencyToRemove.DependeeName.ConvertToCompileSpecificationDuringMigration();
            if (_callers.TryGetValue(caleeCompileSpecification, out callerEntry))
            {
                callerEntry.RemoveCaller(caller, callerDependencyToRemove);
            }
        }

        /// <summary>
        /// The callee is taken from the dependency itself, so a caller registers under whatever its
        /// dependency points at. Adding the same caller and dependency twice has no further effect,
        /// because both indexes are hash sets.
        /// </summary>
        public void AddCaller(CompileSpecification caller, DfirDependency callerDependency)
        {
            var calleeCompileSpecification = callerDependency.DependeeName.ConvertToCompileSpecificationDuringMigration();
            FindOrCreateCallers(calleeCompileSpecification).AddCaller(caller, callerDependency);
        }

        public IReadOnlyCollection<CompileSpecification> GetCallerCompileSpecifications(CompileSpecification callee, string dependencyType)
        {
            return GetCallers(callee, dependencyType).SelectDistinctCallerCompileSpecifications();
        }

        public IReadOnlyCollection<CompileSpecification> GetCallerCompileSpecificationsForSingleInvalidationProperty(CompileSpecification callee, InvalidationProperties invalidationProperty)
        {
            return GetCallersForSingleInvalidationProperty(callee, invalidationProperty).SelectDistinctCallerCompileSpecifications();
        }

        public IReadOnlyCollection<DependerAndDependency> GetCallers(CompileSpecification callee, string dependencyType)
        {
            Callers callersEntry;
            if (_callers.TryGetValue(callee, out callersEntry))
            {
                // ToList copies the internal hash set, so the returned collection is a snapshot
                // that later adds or removes do not change and that callers cannot use to alter
                // the index.
                return callersEntry.GetCallers(dependencyType).ToList();
            }

            return Array.Empty<DependerAndDependency>();
        }

        public IReadOnlyCollection<DependerAndDependency> GetCallersForSingleInvalidationProperty(CompileSpecification callee, InvalidationProperties invalidationProperty)
        {
            Callers callersEntry;
            if (_callers.TryGetValue(callee, out callersEntry))
            {
                return callersEntry.GetCallersBySingleInvalidationProperty(invalidationProperty).ToList();
            }

            return Array.Empty<DependerAndDependency>();
        }

        public IReadOnlyCollection<CompileSpecification> GetCallerCompileSpecifications(CompileSpecification callee, IEnumerable<string> dependencyTypes)
        {
            return GetCallers(callee, dependencyTypes).SelectDistinctCallerCompileSpecifications();
        }

        /// <summary>
        /// Each dependency is filed under its single dependency type, so distinct types give
        /// disjoint results; repeating a type in the argument, such as passing "A" twice, returns
        /// each of its callers twice.
        /// </summary>
        public IReadOnlyCollection<DependerAndDependency> GetCallers(CompileSpecification callee, IEnumerable<string> dependencyTypes)
        {
            Callers callersEntry;
            if (_callers.TryGetValue(callee, out callersEntry))
            {
                return callersEntry.GetCallers(dependencyTypes).ToList();
            }

            return Array.Empty<DependerAndDependency>();
        }

        public IReadOnlyCollection<CompileSpecification> GetAllCallerCompileSpecifications(CompileSpecification callee)
        {
            Callers callersEntry;
            if (_callers.TryGetValue(callee, out callersEntry))
            {
                // Unlike the other queries this returns the cached set itself, not a copy.
                // Invalidation replaces the field rather than clearing the set, so a previously
                // returned set keeps its old contents and does not see later changes.
                return callersEntry.GetAllCallerCompileSpecifications();
            }

            return Array.Empty<CompileSpecification>();
        }

        public IReadOnlyCollection<DependerAndDependency> GetAllCallers(CompileSpecification callee)
        {
            Callers callersEntry;
            if (_callers.TryGetValue(callee, out callersEntry))
            {
                return callersEntry.GetAllCallers().ToList();
            }

            return Array.Empty<DependerAndDependency>();
        }

       /// <summary>
       /// Per-callee index. Every caller pair goes into the dependency-type index; only pairs whose
       /// dependency is a CompileInvalidationDfirDependency also go into the invalidation-property
       /// index.
       /// </summary>
       private sealed class Callers
        {
            /// <summary>
            /// Null means stale; it is rebuilt on the next GetAllCallerCompileSpecifications call
            /// and cleared by every add and by removes that find a dependency-type set.
            /// </summary>
            private HashSet<CompileSpecification> _cachedCallerCompileSpecifications;
            private readonly Dictionary<string, HashSet<DependerAndDependency>> _callersByDependencyType = new Dictionary<string, HashSet<DependerAndDependency>>();
            /// <summary>
            /// Keys are single flags, only SemanticRevisionId or Signature, never a combination.
            /// </summary>
            private readonly Dictionary<InvalidationProperties, HashSet<DependerAndDependency>> _callersByInvalidationProperty = new Dictionary<InvalidationProperties, HashSet<DependerAndDependency>>();

            public IEnumerable<DependerAndDependency> GetCallers(string dependencyType)
            {
                HashSet<DependerAndDependency> callers;
                if (_callersByDependencyType.TryGetValue(dependencyType, out callers))
                {
                    return callers;
                }
                return Enumerable.Empty<DependerAndDependency>();
            }

            public IEnumerable<DependerAndDependency> GetCallersBySingleInvalidationProperty(InvalidationProperties invalidationProperty)
            {
                HashSet<DependerAndDependency> callers;
                if (_callersByInvalidationProperty.TryGetValue(invalidationProperty, out callers))
                {
                    return callers;
                }
                return Enumerable.Empty<DependerAndDependency>();
            }

            public IEnumerable<DependerAndDependency> GetCallers(IEnumerable<string> dependencyTypes)
            {
                return dependencyTypes.SelectMany(GetCallers);
            }

            public IEnumerable<DependerAndDependency> GetAllCallers()
            {
                // Built from the dependency-type index alone, because that index holds every
                // caller; each pair lives under exactly one type, so none is repeated.
                return _callersByDependencyType.Values.SelectMany(caller => caller);
            }

            public HashSet<CompileSpecification> GetAllCallerCompileSpecifications()
            {
                if (_cachedCallerCompileSpecifications == null)
                {
                    _cachedCallerCompileSpecifications = GetAllCallers().Select(callerDep => callerDep.Depender).ToHashSet();
                }
                return _cachedCallerCompileSpecifications;
            }

            private void InvalidateCachedCallerCompileSpecifications()
            {
                _cachedCallerCompileSpecifications = null;
            }

            /// <summary>
            /// Both indexes are updated before the cache is cleared, so the next rebuild of the
            /// depender set includes the new caller.
            /// </summary>
            public void AddCaller(CompileSpecification caller, DfirDependency dependency)
            {
                AddCallerToDependencyTypeHashSet(caller, dependency);
                AddCallerToInvalidationPropertyHashSet(caller, dependency);
                InvalidateCachedCallerCompileSpecifications();
            }

            private void AddCallerToDependencyTypeHashSet(CompileSpecification caller, DfirDependency dependency)
            {
                var dependencyType = dependency.DependencyType;
                var callerTuplesForThisDependencyType = GetOrCreateCallersForDependencyTypeHashSet(dependencyType);
                var callerTuple = new DependerAndDependency(caller, dependency);
                callerTuplesForThisDependencyType.Add(callerTuple);
            }

            private void AddCallerToInvalidationPropertyHashSet(CompileSpecification caller, DfirDependency dependency)
            {
                // A dependency whose properties include both SemanticRevisionId and Signature is
                // added to both property sets; any other flags are ignored, and a dependency of
                // another type is not indexed by property at all.
                if (dependency is CompileInvalidationDfirDependency invalidationDependency)
                {
                    var invalidationProperties = invalidationDependency.InvalidationProperties;
                    if(invalidationProperties.HasFlag(InvalidationProperties.SemanticRevisionId))
                    {
                        AddCallerToInvalidationPropertyHashSet(caller, dependency, InvalidationProperties.SemanticRevisionId);
                    }
                    if(invalidationProperties.HasFlag(InvalidationProperties.Signature))
                    {
                        AddCallerToInvalidationPropertyHashSet(caller, dependency, InvalidationProperties.Signature);
                    }
                }
            }

            private void AddCallerToInvalidationPropertyHashSet(CompileSpecification caller, DfirDependency dependency, InvalidationProperties singleCallerInvalidationProperty)
            {
                var callersForGivenInvalidationProperty = GetOrCreateCallersForInvalidationPropertyHashSet(singleCallerInvalidationProperty);
                var callerTuple = new DependerAndDependency(caller, dependency);
                callersForGivenInvalidationProperty.Add(callerTuple);
            }

            private HashSet<DependerAndDependency> GetOrCreateCallersForDependencyTypeHashSet(string callerDependencyType)
            {
                HashSet<DependerAndDependency> callersForCallee;
                if (!_callersByDependencyType.TryGetValue(callerDependencyType, out callersForCallee))
                {
                    callersForCallee = new HashSet<DependerAndDependency>();
                    _callersByDependencyType[callerDependencyType] = callersForCallee;
                }
                return callersForCallee;
            }

            private HashSet<DependerAndDependency> GetOrCreateCallersForInvalidationPropertyHashSet(InvalidationProperties invalidationProperty)
            {
                HashSet<DependerAndDependency> callersForCallee;
                if (!_callersByInvalidationProperty.TryGetValue(invalidationProperty, out callersForCallee))
                {
                    callersForCallee = new HashSet<DependerAndDependency>();
                    _callersByInvalidationProperty[invalidationProperty] = callersForCallee;
                }
                return callersForCallee;
            }

            /// <summary>
            /// The pair to remove is rebuilt from the arguments, so it matches only a stored pair
            /// with an equal caller and an equal dependency. Sets left empty stay in the
            /// dictionaries.
            /// </summary>
            public void RemoveCaller(CompileSpecification caller, DfirDependency dependency)
            {
                var dependencyType = dependency.DependencyType;
                var callerTuple = new DependerAndDependency(caller, dependency);
                HashSet<DependerAndDependency> callerTuplesForThisDependencyType;
                if (_callersByDependencyType.TryGetValue(dependencyType, out callerTuplesForThisDependencyType))
                {
                    callerTuplesForThisDependencyType.Remove(callerTuple);
                    // The cache is cleared whenever the type's set exists, even if the pair was
                    // not in it.
                    InvalidateCachedCallerCompileSpecifications();
                }
                // Removal from both property sets is attempted for every dependency, whatever its
                // type or flags; removing an absent pair from a hash set changes nothing.
                HashSet<DependerAndDependency> callerTuplesWithSemanticRevisionIdDependency;
                if (_callersByInvalidationProperty.TryGetValue(InvalidationProperties.SemanticRevisionId, out callerTuplesWithSemanticRevisionIdDependency))
                {
                    callerTuplesWithSemanticRevisionIdDependency.Remove(callerTuple);
                }
                HashSet<DependerAndDependency> callerTuplesWithSignatureDependency;
                if (_callersByInvalidationProperty.TryGetValue(InvalidationProperties.Signature, out callerTuplesWithSignatureDependency))
                {
                    callerTuplesWithSignatureDependency.Remove(callerTuple);
                }
            }
        }
    }
}
