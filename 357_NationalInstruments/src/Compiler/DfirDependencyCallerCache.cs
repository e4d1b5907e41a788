using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Callers read from persisted data are first kept in a raw form and are turned into
    /// dependencies in the caller map only when their callee is touched. One lock guards both
    /// structures.
    /// </summary>
    internal sealed class DfirDependencyCallerCache
    {
        internal DfirDependencyFactory DependencyFactory { get; set; }

        private object Lock { get; } = new object();

        private readonly Dictionary<CompileSpecification, List<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>>> _loadedCallerDictionary = new Dictionary<CompileSpecification, List<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>>>();
        private readonly DfirDependencyCallerMap _callerMap = new DfirDependencyCallerMap();

        /// <summary>
        /// Adds callers to the loaded caller dictionary, which is a dictionary of callers that haven't been inflated.
        /// </summary>
        internal void AddLoadedCallerDependencies(IEnumerable<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>> callerDependencies)
        {
            lock (Lock)
            {
                foreach (var kvp in callerDependencies)
                {
                    // The key is the callee converted from the dependee name, so all later lookups
                    // by callee find these entries.
                    var compileSpec = kvp.Key.DependeeName.ConvertToCompileSpecificationDuringMigration();
                    List<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>> currentCallers;
                    if (!_loadedCallerDictionary.TryGetValue(compileSpec, out currentCallers))
                    {
                        currentCallers = new List<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>>();
                        _loadedCallerDictionary[compileSpec] = currentCallers;
                    }
                    currentCallers.Add(kvp);
                }
            }
        }

         /// <summary>
        /// Adds caller dependencies to the cache
        /// </summary>
        internal void AddCallers(CompileSpecification caller, IEnumerable<DfirDependency> dependencies)
        {
            lock (Lock)
            {
                foreach (var dependency in dependencies)
                {
                    AddCaller(caller, dependency);
                }
            }
        }

        internal void Clear()
        {
            lock (Lock)
            {
                _callerMap.Clear();
                _loadedCallerDictionary.Clear();
            }
        }

        /// <summary>
        /// Gets all the dependencies and their dependers which directly depend on the callee
        /// </summary>
        internal IReadOnlyCollection<DependerAndDependency> GetAllCallers(CompileSpecification callee)
        {
            lock (Lock)
            {
                // Pending callers of this callee must be moved into the map before it is read,
                // otherwise they would be missing from the result.
                InflateCallers(callee);
                return _callerMap.GetAllCallers(callee);
            }
        }

        /// <summary>
        /// Gets all the compile specifications of the dependers which directly depend on the callee for a given dependency type
        /// </summary>
        internal IReadOnlyCollection<CompileSpecification> GetCallerCompileSpecifications(CompileSpecification callee, string dependencyType)
        {
            lock (Lock)
            {
                List<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>> loadedCallersForCallee;
                // Pending callers are answered straight from their raw arguments, without
                // inflating them. A hash set is used, so a caller that appears under several
                // entries is returned only once.
                if (_loadedCallerDictionary.TryGetValue(callee, out loadedCallersForCallee))
                {
                    var callerCompileSpecifications = new HashSet<CompileSpecification>();
                    foreach (var kvp in loadedCallersForCallee)
                    {
                        if (kvp.Key.DependencyType == dependencyType)
                        {
                            callerCompileSpecifications.Add(kvp.Value);
                        }
                    }
                    return callerCompileSpecifications;
                }
                else
                {
                    return _callerMap.GetCallerCompileSpecifications(callee, dependencyType);
                }
            }
        }

        /// <summary>
        /// Gets all the compile specifications of the dependers which directly depend on the callee for a given invalidation property
        /// </summary>
        internal IReadOnlyCollection<CompileSpecification> GetCallerCompileSpecificationsForSingleInvalidationProperty(CompileSpecification callee, InvalidationProperties invalidationProperty)
        {
            lock (Lock)
            {
                InflateCallers(callee);
                return _callerMap.GetCallerCompileSpecificationsForSingleInvalidationProperty(callee, invalidationProperty);
            }
        }

        /// <summary>
        /// Gets all the compile specifications of the dependers which directly depend on the callee
        /// </summary>
        internal IReadOnlyCollection<CompileSpecification> GetAllCallerCompileSpecifications(CompileSpecification callee)
        {
            lock (Lock)
            {
                List<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>> loadedCallersForCallee;
                if (_loadedCallerDictionary.TryGetValue(callee, out loadedCallersForCallee))
                {
                    // A hash set is used here, so each caller compile specification appears only
                    // once.
                    var callerCompileSpecifications = new HashSet<CompileSpecification>();
                    foreach (var kvp in loadedCallersForCallee)
                    {
                        callerCompileSpecifications.Add(kvp.Value);
                    }
                    return callerCompileSpecifications;
                }
                else
                {
                    return _callerMap.GetAllCallerCompileSpecifications(callee);
                }
            }
        }
        /// <summary>
        /// Some know caller might depend on this graph indirectly,
        /// so they should be searched separately based on their track name.
        /// </summary>
        internal IReadOnlyCollection<DependerAndDependency> GetCallers(CompileSpecification callee, string dependencyType)
        {
            lock (Lock)
            {
                InflateCallers(callee);
                return _callerMap.GetCallers(callee, dependencyType);
            }
        }

        /// <summary>
        /// Some know caller might depend on this graph indirectly,
        /// so they should be searched separately based on their track name.
        /// </summary>
        internal IReadOnlyCollection<DependerAndDependency> GetCallersForSingleInvalidationProperty(CompileSpecification callee, InvalidationProperties singleInvalidationProperty)
        {
            lock (Lock)
            {
                InflateCallers(callee);
                return _callerMap.GetCallersForSingleInvalidationProperty(callee, singleInvalidationProperty);
            }
        }

        internal void AddCaller(CompileSpecification caller, DfirDependency callerDependency)
        {
            lock (Lock)
            {
                // The callee is inflated before the add, so the pending entries and the new caller
                // end up together in the map, and the later inflation cannot add the pending ones
                // twice.
                InflateCallers(callerDependency.DependeeName);
                _callerMap.AddCaller(caller, callerDependency);
            }
        }

        internal void RemoveCaller(CompileSpecification caller, DfirDependency callerDependencyToRemove)
        {
            lock (Lock)
            {
                // The callee must be inflated before the removal; otherwise the pending copy would
                // be inflated later and bring the removed caller back.
                InflateCallers(callerDependencyToRemove.DependeeName);
                _callerMap.RemoveCaller(caller, callerDependencyToRemove);
            }
        }

        internal void RemoveCallers(CompileSpecification caller, IEnumerable<DfirDependency> callerDependenciesToRemove)
        {
            lock (Lock)
            {
                foreach (var callerDependencyToRemove in callerDependenciesToRemove)
                {
                    // The lock is reentrant for the same thread, so calling RemoveCaller inside
                    // this held lock does not deadlock.
                    RemoveCaller(caller, callerDependencyToRemove);
                }
            }
        }

        private void InflateCallers(DfirDependencyName dependeeName)
        {
            InflateCallers(dependeeName.ConvertToCompileSpecificationDuringMigration());
        }

        private void InflateCallers(CompileSpecification compileSpecification)
        {
            // This is a fast exit when no pending callers remain, which skips the conversion work
            // in the usual case.
            if (_loadedCallerDictionary.Any())
            {
                if (_loadedCallerDictionary.TryGetValue(compileSpecification, out List<KeyValuePair<DfirDependencyCreationArguments, CompileSpecification>> loadedCallersForDependee))
                {
                    // If creating any dependency throws a catchable exception, the remaining
                    // pending callers for this callee are skipped, but the entry is still removed
                    // below. They are dropped, not retried.
                    try
                    {
                        foreach (var kvp in loadedCallersForDependee)
                        {
                            var dependency = DependencyFactory.Create(kvp.Key).Dependency;
                            var callerCompileSpecification = kvp.Value;
                            _callerMap.AddCaller(callerCompileSpecification, dependency);
                        }
                    }
                    catch(Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {}

                    _loadedCallerDictionary.Remove(compileSpecification);
                }
            }
        }
    }
}
