/*
 * Keeps a two-way map between build spec ids and BuildSpec objects so each spec is read from the
 * table once and can then be found by id or by value. Every member locks _loadedBuildSpecs, which
 * guards both dictionaries, so the two stay in step across threads. Initialize replaces both maps
 * wholesale and marks the cache as preloaded.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Holds BuildSpecs so that get buildspec from table can be performed only once
    /// </summary>
    internal sealed class BuildSpecCache : Disposable
    {
        /// <summary>
        /// Set only by Initialize and never reset, ClearLoadedBuildSpecs included, so it stays true
        /// once the full table has been loaded.
        /// </summary>
        internal bool PreLoaded { get; private set; }

        private readonly Dictionary<Int64, BuildSpec> _loadedBuildSpecs = new();

        /// <summary>
        /// Reverse map keyed by the BuildSpec's own equality and hash; every method that changes
        /// the forward map changes this one too.
        /// </summary>
        private readonly Dictionary<BuildSpec, Int64> _buildSpecToIds = new();

        internal BuildSpecCache()
        {
        }

        internal bool TryGetBuildSpec(long buildSpecId, out BuildSpec? buildSpec)
        {
            lock (_loadedBuildSpecs)
            {
                return _loadedBuildSpecs.TryGetValue(buildSpecId, out buildSpec);
            }
        }

        internal bool ContainsBuildSpec(long buildSpecId)
        {
            lock (_loadedBuildSpecs)
            {
                return _loadedBuildSpecs.ContainsKey(buildSpecId);
            }
        }

        internal void AddBuildSpec(long buildSpecId, BuildSpec buildSpec)
        {
            lock (_loadedBuildSpecs)
            {
                _loadedBuildSpecs[buildSpecId] = buildSpec;
                _buildSpecToIds[buildSpec] = buildSpecId;
            }
        }

        internal bool TryGetBuildSpecId(BuildSpec buildSpec, out long buildSpecId)
        {
            lock (_loadedBuildSpecs)
            {
                return _buildSpecToIds.TryGetValue(buildSpec, out buildSpecId);
            }
        }

        internal void Initialize(IEnumerable<KeyValuePair<long, BuildSpec>> buildSpecInfoPairs)
        {
            lock (_loadedBuildSpecs)
            {
                _loadedBuildSpecs.Clear();
                _buildSpecToIds.Clear();

                foreach (var (buildSpecId, buildSpec) in buildSpecInfoPairs)
                {
                    _loadedBuildSpecs[buildSpecId] = buildSpec;
                    _buildSpecToIds[buildSpec] = buildSpecId;
                }
                PreLoaded = true;
            }
        }

        internal void RemoveBuildSpec(long buildSpecId)
        {
            lock (_loadedBuildSpecs)
            {
                // Looking up the spec first gives the key needed to remove the reverse entry; an
                // unknown id leaves both maps unchanged.
                if (_loadedBuildSpecs.TryGetValue(buildSpecId, out var buildSpec))
                {
                    _loadedBuildSpecs.Remove(buildSpecId);
                    _buildSpecToIds.Remove(buildSpec);
                }
            }
        }

        internal IEnumerable<BuildSpec> GetAllLoadedBuildSpecs()
        {
            lock (_loadedBuildSpecs)
            {
                // ToList copies the values inside the lock, so callers enumerate a snapshot that
                // later changes to the cache don't affect.
                return _loadedBuildSpecs.Values.ToList();
            }
        }

        internal void ClearLoadedBuildSpecs()
        {
            lock (_loadedBuildSpecs)
            {
                _loadedBuildSpecs.Clear();
                _buildSpecToIds.Clear();
            }
        }
    }
}
