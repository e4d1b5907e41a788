/*
 * Holds per-envoy dependency maps in two forms: live AllDependencies for each compile
 * specification, and loaded creation arguments sorted into compile-phase buckets that become live
 * only when first looked up. AddDependencyCreationArgs fills the loaded map, and
 * TryGetBuildSpecHierarchy returns the live entry or builds one from the loaded entry through
 * DependencyFactory, moving it across. Removal and clearing act on both maps under Lock.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler
{
    internal sealed class BuildSpecHierarchyCache
    { 
        /// <summary>
        /// Passed to AllDependencies.Create when loaded creation arguments are turned into live
        /// dependencies.
        /// </summary>
        internal DfirDependencyFactory DependencyFactory { get; set; }

        /// <summary>
        /// Taken by GetOrCreateBuildSpecHierarchy, RemoveBuildSpecHierarchy,
        /// ClearLoadedDependencies, Clear and IsEmpty.
        /// </summary>
        internal object Lock { get; } = new object();

        private readonly Dictionary<CompilableEnvoyName, Dictionary<CompileSpecification, AllDependencies>> _buildSpecHierarchy =
            new Dictionary<CompilableEnvoyName, Dictionary<CompileSpecification, AllDependencies>>();

        /// <summary>
        /// Entries here are not yet inflated; each envoy's entry is removed once inflation is
        /// tried, whether it succeeds or throws.
        /// </summary>
        private readonly Dictionary<CompilableEnvoyName, Dictionary<CompileSpecification, PhaseBuckets<List<DfirDependencyCreationArguments>>>> _loadedBuildSpecHierarchy =
            new Dictionary<CompilableEnvoyName, Dictionary<CompileSpecification, PhaseBuckets<List<DfirDependencyCreationArguments>>>>();

        internal Dictionary<CompileSpecification, AllDependencies> GetOrCreateBuildSpecHierarchy(CompilableEnvoyName key)
        {
            lock (Lock)
            {
                // The lookup may inflate a loaded entry; an empty dictionary is created and stored
                // only when neither map has the key, so later calls get that same instance.
                if (!TryGetBuildSpecHierarchy(key, out var result))
                {
                    result = new Dictionary<CompileSpecification, AllDependencies>();
                    _buildSpecHierarchy[key] = result;
                }
                return result;
            }
        }

        internal bool TryGetBuildSpecHierarchy(CompilableEnvoyName key, out Dictionary<CompileSpecification, AllDependencies> buildSpecHierarchy)
        {
            // The live map is checked first, so when a key is in both maps the live entry wins and
            // the loaded one stays untouched.
            return _buildSpecHierarchy.TryGetValue(key, out buildSpecHierarchy)
                || TryInflateBuildSpecHierarchy(key, out buildSpecHierarchy);
        }

        private bool TryInflateBuildSpecHierarchy(CompilableEnvoyName key, out Dictionary<CompileSpecification, AllDependencies> inflatedBuildSpecHierarchy)
        {
            inflatedBuildSpecHierarchy = null;
            if (_loadedBuildSpecHierarchy != null && _loadedBuildSpecHierarchy.TryGetValue(key, out var loadedBuildSpecHierarchy))
            {
                try
                {
                    // All compile specifications of the envoy are converted at once; if any
                    // conversion throws, nothing reaches the live map.
                    inflatedBuildSpecHierarchy = loadedBuildSpecHierarchy.ToDictionary((p) => p.Key, (p) => AllDependencies.Create(p.Value, DependencyFactory));
                    // Removing the loaded entry on success and on failure means each one is
                    // inflated at most once; a failed entry then looks absent, and
                    // GetOrCreateBuildSpecHierarchy falls back to a new empty hierarchy.
                    _loadedBuildSpecHierarchy.Remove(key);
                    _buildSpecHierarchy[key] = inflatedBuildSpecHierarchy;
                    return true;
                }
                catch (System.Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Remove entry if it fails to inflate.
                    _loadedBuildSpecHierarchy.Remove(key);
                }
            }

            // Reached when no loaded entry exists for the key or its inflation threw.
            return false;
        }

        internal void RemoveBuildSpecHierarchy(CompilableEnvoyName envoyName)
        {
            lock (Lock)
            {
                _buildSpecHierarchy.Remove(envoyName);
                _loadedBuildSpecHierarchy.Remove(envoyName);
            }
        }

        internal void AddDependencyCreationArgs(CompileSpecification compileSpecification, DfirDependencyCreationArguments dependency, CompilePhase compilePhase)
        {
            CompilableEnvoyName envoyName = compileSpecification.EnvoyName;
            // The envoy map and its three empty phase lists are created on first use; a repeated
            // dependency is appended again, not merged.
            if (!_loadedBuildSpecHierarchy.TryGetValue(envoyName, out var buildSpecsAndDependencies))
            {
                buildSpecsAndDependencies = new Dictionary<CompileSpecification, PhaseBuckets<List<DfirDependencyCreationArguments>>>();
                _loadedBuildSpecHierarchy[envoyName] = buildSpecsAndDependencies;
            }

            if (!buildSpecsAndDependencies.TryGetValue(compileSpecification, out var phaseBuckets))
            {
                phaseBuckets = new PhaseBuckets<List<DfirDependencyCreationArguments>>(
                    new List<DfirDependencyCreationArguments>(),
                    new List<DfirDependencyCreationArguments>(),
                    new List<DfirDependencyCreationArguments>());
                buildSpecsAndDependencies[compileSpecification] = phaseBuckets;
            }

            phaseBuckets[compilePhase].Add(dependency);
        }

        /// <summary>
        /// Only entries not yet inflated are dropped; hierarchies already moved to the live map
        /// remain.
        /// </summary>
        internal void ClearLoadedDependencies()
        {
            lock (Lock)
            {
                _loadedBuildSpecHierarchy.Clear();
            }
        }

        internal void Clear()
        {
            lock (Lock)
            {
                _buildSpecHierarchy.Clear();
                _loadedBuildSpecHierarchy.Clear();
            }
        }

        internal bool IsEmpty
        {
            get
            {
                lock (Lock)
                {
                    // An envoy whose inner dictionary is empty still makes this false.
                    return !_buildSpecHierarchy.Any() && !_loadedBuildSpecHierarchy.Any();
                }
            }
        }
    }
}
