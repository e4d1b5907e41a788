using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This message is supposed to be used where multiple envoys may be piggy-backing off of each other's load
    /// A single 'DependencyStillLoading' message could be created and then shared amongst the multiple envoys.
    /// This message keeps track of the different envoys that are discovering it.
    /// </summary>
    internal sealed class MultiLinkingMessage : LinkingMessageBase
    {
        /// <summary>
        /// Creates a new instance of MultiLinkingMessage
        /// </summary>
        public MultiLinkingMessage(Envoy reportingEnvoy, Element buildSpecSource, CompilePhase compilePhase, MessageSeverity severity, MessageDescriptor descriptor, SpecAndQName specAndQName, params string[] arguments)
                    : base(reportingEnvoy, buildSpecSource, compilePhase, severity, descriptor, specAndQName, arguments)
        {
            // Only the 'dependencies still loading' descriptor is allowed, since the loading-envoy
            // bookkeeping below has meaning only for that message.
            if (descriptor != CompilerServiceErrorMessages.DependenciesStillLoading)
                throw new ArgumentException("MultiLinkingMessages should only be used for 'load in progress' linking messages.");
        }

        /// <summary>
        /// Copy constructor that fully copies all existing data and adds a new discovering envoy with its phase discovered.
        /// </summary>
        public MultiLinkingMessage(MultiLinkingMessage source, Envoy newDiscoveringEnvoy, CompilePhase compilePhase, SpecAndQName specAndQName) :
            base(source, compilePhase, specAndQName)
        {
            // Every envoy still loading in the source is recorded again under the new phase,
            // discovered through the new envoy, so the copy does not share the source's
            // dictionary.
            AddEnvoysThatAreLoading(compilePhase, newDiscoveringEnvoy, source.LoadingEnvoys());
        }


        #region Dependencies Still Loading Manipulation api

        /// <summary>
        /// The list of envoys that are loading
        /// </summary>
        public IEnumerable<Envoy> LoadingEnvoys()
        {
            if (_envoysStillLoading == null)
            {
                return Enumerable.Empty<Envoy>();
            }

            return from pair in _envoysStillLoading
                   select pair.Key;
        }

        /// <summary>
        /// Envoys that discovered that this message applies to them
        /// </summary>
        public IEnumerable<Envoy> DiscoveringEnvoys(Envoy loadingEnvoy)
        {
            PhaseHashSets<Envoy> relevanceSets = null;
            if (_envoysStillLoading != null && _envoysStillLoading.TryGetValue(loadingEnvoy, out relevanceSets))
            {
                return relevanceSets.AllPhasesAsEnumerable;
            }

            return Enumerable.Empty<Envoy>();
        }

        /// <summary>
        /// Envoys that are still loading, typically only used when copying the Dependency 
        /// Still Loading message from one envoy to a new envoy... This is so that multiple 
        /// spec'd messages can be as similar as possible.
        /// </summary>
        public void AddEnvoysThatAreLoading(CompilePhase phase, Envoy discoveredThrough, IEnumerable<Envoy> loadingEnvoys)
        {
            if (_envoysStillLoading == null)
            {
                _envoysStillLoading = new Dictionary<Envoy, PhaseHashSets<Envoy>>();
            }

            foreach (var envoy in loadingEnvoys.ToSafeEnumerable())
            {
                PhaseHashSets<Envoy> phases;
                if (!_envoysStillLoading.TryGetValue(envoy, out phases))
                {
                    phases = new PhaseHashSets<Envoy>();
                    _envoysStillLoading[envoy] = phases;
                }
                // With no discovering envoy given, the loading envoy is recorded as its own
                // discoverer.
                phases.Add(phase, discoveredThrough ?? envoy);
            }
        }

        /// <summary>
        /// Merges the envoys that are loading now into the tracked ones for this phase and
        /// discovering envoy. Returns true when an entry was dropped or a new one was added. Throws
        /// if nothing was ever added, because the dictionary is created lazily.
        /// </summary>
        public bool UpdateEnvoysThatAreLoading(CompilePhase compilePhase, Envoy discoveredThrough, IEnumerable<Envoy> currentLoadingEnvoys, bool inCycle, out List<Envoy> envoysToEvaluate)
        {
            bool retMessageDestructionAllowed = false;
            // A null set means no envoy is loading now, so every tracked entry takes the removal
            // branch.
            var seenEnvoySet = currentLoadingEnvoys.Any() ? currentLoadingEnvoys.ToHashSet() : null;
            envoysToEvaluate = null;

            // The dictionary is copied first because entries are removed while it is iterated.
            foreach (var entry in _envoysStillLoading.ToArray())
            {
                var loadingEnvoy = entry.Key;
                var discoveringData = entry.Value;

                // Removing from the set as entries match leaves only the envoys that are not
                // tracked yet.
                if (seenEnvoySet?.Remove(loadingEnvoy) ?? false)
                {
                    discoveringData.Add(compilePhase, discoveredThrough);
                }
                else
                {
                    discoveringData.Remove(compilePhase, discoveredThrough);
                    if (!discoveringData.AnyItems())
                    {
                        // If we haven't seen this envoy, don't track it anymore if this was the only phase or
                        // discovery envoy matching
                        retMessageDestructionAllowed = true;
                        _envoysStillLoading.Remove(loadingEnvoy);
                    }
                    else if (inCycle)
                    {
                        // If not seen and we are in a cycle, evaluate the envoy to see if the discovery entries
                        // still have entries for the current phase and discovery envoy
                        envoysToEvaluate = envoysToEvaluate ?? new List<Envoy>();
                        envoysToEvaluate.Add(loadingEnvoy);
                    }
                }
            }
            // Add the rest which have not been loading yet
            if (seenEnvoySet.ToSafeEnumerable().Any())
            {
                retMessageDestructionAllowed = true;
                AddEnvoysThatAreLoading(compilePhase, discoveredThrough, seenEnvoySet);
            }
            return retMessageDestructionAllowed;
        }

        /// <summary>
        /// Whether the input envoy is causing this message to stay alive.
        /// </summary>
        public bool IsWaitingForThisEnvoyToLoad(Envoy loadedEnvoy)
        {
            // Throws if no loading envoy was ever added, because the dictionary is created lazily.
            return _envoysStillLoading.ContainsKey(loadedEnvoy);
        }

        /// <summary>
        /// Once an envoy is available for depedency consumption, it is removed from the list of
        /// envoys to consume from.
        /// </summary>
        public void RemoveLoadingEnvoy(Envoy loadingEnvoy)
        {
            _envoysStillLoading.Remove(loadingEnvoy);
        }

        /// <summary>
        /// Environmental changes occur, so we reset for cyclic situations.
        /// </summary>
        public void RemovePhaseFromLoadingEnvoys(CompilePhase compilePhase)
        {
            // Entries whose discoverers were all in this phase are dropped, and the message may
            // become obsolete. Throws if nothing was ever added.
            foreach (var envoyLoadingEntry in _envoysStillLoading.ToArray())
            {
                var discoveringEnvoys = envoyLoadingEntry.Value;
                var loadingEnvoy = envoyLoadingEntry.Key;
                discoveringEnvoys.ClearPhase(compilePhase);
                if (!discoveringEnvoys.AnyItems())
                {
                    _envoysStillLoading.Remove(loadingEnvoy);
                }
            }
        }
        #endregion
        #region Implementation of Abstract

        internal override bool IsObsolete()
        {
            // The message is obsolete once no envoy is waiting to load, including when none was
            // ever added.
            return _envoysStillLoading == null || !_envoysStillLoading.Any();
        }

        public void UpdateReferenceElementToCurrentEnvoy(Envoy currentEnvoy)
        {
            ReportingElement = currentEnvoy;
        }
        #endregion

        #region Private fields

        // List of all the envoys that have discovered the load still going on message implied by this object.
        private Dictionary<Envoy, PhaseHashSets<Envoy>> _envoysStillLoading = null;

        #endregion
    }
}
