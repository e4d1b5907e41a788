using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// This class handles all interactions with a diagram and a discovery catalog, providing an update interface
    /// to a gui that needs matched hardware information. It supports updating the match state when discovery is changed 
    /// and tells the gui specific events that occurred in the update.
    /// Note: This class is meant to be used from a single UI thread.
    /// </summary>
    internal class PassiveDetectionHardwareMatchmakerController : IHardwareMatchmakerController
    {
        private readonly IHardwareMatchmakerAlgorithm _algorithm;
        private readonly MatchedHardwareCache _cache;
        private IDiscoveryCatalog _discoveryCatalog;
        private bool _initialized;
        private int _pauseMatchingCount;
        private bool _diagramChangeInvalidatedMatchState;
        private bool _discoveryChangeInvalidatedMatchState;
        private bool _discoverySymbolChangedForMatchedContent;

        private IMatchedHardwareUpdateObserver _observer;
        private bool _hardwareMatchingEnabled = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="discoveryCatalog">Discovery catalog.</param>
        /// <param name="algorithm">Algorithm that computes hardware matches.</param>
        /// <param name="observer">Callback interface to listen for updates to match state and elements that have changed</param>
        public PassiveDetectionHardwareMatchmakerController(IDiscoveryCatalog discoveryCatalog, IHardwareMatchmakerAlgorithm algorithm, IMatchedHardwareUpdateObserver observer)
        {
            _cache = new MatchedHardwareCache();
            _discoveryCatalog = discoveryCatalog;
            // Subscribed before the first match so no catalog update is missed; OnDetaching
            // removes it.
            _discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdatesCompleted;
            _algorithm = algorithm;
            _observer = observer;

            // Runs while _initialized is still false, so this pass reports Initial and
            // Initialization.
            RunMatchingAlgorithmIfEnabled();
            _initialized = true;
        }

        /// <summary>
        /// Gets the IHardwareMatchmaker that allows gui queries about match information for discovery and diagram contents.
        /// </summary>
        public IHardwareMatchmaker HardwareMatchmaker => _cache;

        /// <summary>
        /// Checks the changes in a diagram model to determine if match information for the diagram needs to be recalculated. 
        /// If so, it updates match information.
        /// </summary>
        /// <param name="ownerChanges">Owner changes from a source model processor execution.</param>
        /// <param name="symbolChanges">Symbol changes from a source model processor execution.</param>
        public void OnDiagramChanged(IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> ownerChanges, 
            IEnumerable<Tuple<ISystemModelContent, DynamicPropertySymbol>> symbolChanges)
        {
            if (ShouldRunAlgorithm(ownerChanges, symbolChanges))
            {
                UpdateMatchStateForDiagramChange();
            }
        }

        /// <summary>
        /// Updates match information and makes relevant changes to result observer.
        /// </summary>
        public void UpdateMatchStateForDiagramChange()
        {
            _diagramChangeInvalidatedMatchState = true;
            RunMatchingAlgorithmIfEnabled();
        }

        /// <summary>
        /// Enables or disables the calculation of hardware matches.
        /// </summary>
        /// <param name="enabled">True to enable calculation of hardware matches, false to disable it.</param>
        public void SetHardwareMatchingEnabled(bool enabled)
        {
            _hardwareMatchingEnabled = enabled;
            // Forces a recompute so turning matching off clears the cache and turning it on
            // refills it.
            UpdateMatchStateForDiagramChange();
        }

        /// <summary>
        /// Does nothing, as this controller registers for discovery catalog events when it is constructed.
        /// </summary>
        public void EnsureRegisteredForEvents()
        {

        }

        /// <summary>
        /// Disposes of the controller, releasing all event handlers.
        /// </summary>
        public void OnDetaching()
        {
            if (_discoveryCatalog != null)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted -= OnBatchHardwareUpdatesCompleted;
                _discoveryCatalog = null;
            }
        }

        /// <summary>
        /// Pauses hardware matching. This is reference counted, meaning that multiple calls to PauseHardwareMatching will require
        /// an equal number of calls to dispose.
        /// </summary>
        /// <returns>Disposable pause token to cancel the pause.</returns>
        public IDisposable PauseHardwareMatching()
        {
            // Every call must be matched by one dispose; the counter is never checked for going
            // below zero.
            _pauseMatchingCount++;
            return new DisposeAction(UnpauseHardwareMatching);
        }

        private void UnpauseHardwareMatching()
        {
            // Only the last dispose resumes matching, and only when a change arrived during the
            // pause.
            if (--_pauseMatchingCount != 0)
            {
                return;
            }

            if (_diagramChangeInvalidatedMatchState || _discoveryChangeInvalidatedMatchState)
            {
                RunMatchingAlgorithmIfEnabled();
            }
        }

        private void OnBatchHardwareUpdatesCompleted(object sender, BatchHardwareUpdateEventArgs e)
        {
            foreach (var hardwareEventArgs in e.AllUpdates)
            {
                ProcessHardwareUpdate(hardwareEventArgs);

                // No needs to check other updates, as the entire graph will be re-matched.
                if (_discoveryChangeInvalidatedMatchState && _discoverySymbolChangedForMatchedContent)
                {
                    // Both flags set means a full re-match will run, so the remaining updates
                    // cannot change the outcome.
                    break;
                }
            }

            // Handle results based on the cases recorded in ProcessHardwareUpdate
            if (_discoveryChangeInvalidatedMatchState)
            {
                RunMatchingAlgorithmIfEnabled();
            }
            else if (_discoverySymbolChangedForMatchedContent)
            {
                // Cleared here because the algorithm, which would otherwise reset it, does not run
                // on this path.
                _discoverySymbolChangedForMatchedContent = false;
                _observer.OnMatchedDiscoveryContentSymbolChanged();
            }
        }

        private void ProcessHardwareUpdate(HardwareEventArgs update)
        {
            // Any update other than a modification, such as an add or remove, always invalidates
            // the match state.
            var modifiedUpdate = update as HardwareModifiedEventArgs;
            if (modifiedUpdate != null)
            {
                // Deferred query: it is enumerated once in the relevance check and again by Any.
                var changedSymbols = modifiedUpdate.ChangedSymbols
                                                   .Concat(modifiedUpdate.AddedSymbols)
                                                   .Concat(modifiedUpdate.ClearedSymbols)
                                                   .Select(x => x.Symbol);

                if (AnyRelevantSymbolsChanged(modifiedUpdate.Hardware, changedSymbols))
                {
                    _discoveryChangeInvalidatedMatchState = true;
                }
                // Optimization to avoid excessive refreshes on symbol changes that don't affect matching. 
                // This works because match computation iterates over the entire graph everytime anyways, so one or two exits instead of all matched
                // content doesn't increase perf.
                else if(changedSymbols.Any() && IsDiscoveryContentMatched(modifiedUpdate.Hardware))
                {
                    _discoverySymbolChangedForMatchedContent = true;
                }
            }
            else
            {
                _discoveryChangeInvalidatedMatchState = true;
            }
        }

        private bool IsDiscoveryContentMatched(ISystemModelContent discoveryContent)
        {
            return _cache.GetMatchingSystemDiagramContents(discoveryContent, HardwareMatchStates.PartiallyOrExactlyMatched)
                         .Any();
        }

        private bool ShouldRunAlgorithm(
            IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> ownerChanges, 
            IEnumerable<Tuple<ISystemModelContent, DynamicPropertySymbol>> symbolChanges)
        {
            // Any change in ownership changes the graph shape and always needs a re-match.
            if (ownerChanges.Any())
            {
                return true;
            }

            // Groups symbol changes by content so each content's comparer is queried once.
            foreach (var contentSymbols in symbolChanges.ToLookup(x => x.Item1, x => x.Item2))
            {
                var changingContent = contentSymbols.Key;
                if (AnyRelevantSymbolsChanged(changingContent, contentSymbols))
                {
                    return true;
                }
            }

            return false;
        }

        private bool AnyRelevantSymbolsChanged(ISystemModelContent content, IEnumerable<DynamicPropertySymbol> changedSymbols)
        {
            // Content without a comparer has no relevant symbols, so its symbol changes never
            // trigger a re-match.
            IEnumerable<DynamicPropertySymbol> relevantSymbols = Enumerable.Empty<DynamicPropertySymbol>();

            // matching is optional, not all content has a matcher.
            var matchingService = content.QueryService<IHardwareMatchComparer>().FirstOrDefault();
            if (matchingService != null)
            {
                relevantSymbols = matchingService.GetRelevantSymbolsForMatching(content);
            }

            return changedSymbols.Any(s => relevantSymbols.Contains(s));
        }

        private void RunMatchingAlgorithmIfEnabled()
        {
            // While paused the invalidation flags are kept, so the final unpause can run the
            // pending match.
            if (_pauseMatchingCount != 0)
            {
                return;
            }

            // Sources are read before the flags are reset below; reversing the order would always
            // report no change sources.
            var matchChangeSource = GetMatchChangeSource();
            var updateSources = GetUpdateSources();

            // Reset update state. 
            _diagramChangeInvalidatedMatchState = false;
            _discoveryChangeInvalidatedMatchState = false;
            _discoverySymbolChangedForMatchedContent = false;
            
            // When disabled the cache is replaced with empty results, which clears every match.
            var results = _hardwareMatchingEnabled
                ? _algorithm.DetectHardwareMatches()
                : Enumerable.Empty<GraphMatchingResult<ISystemModelContent>>();
            var changed = _cache.ReplaceMatches(results, matchChangeSource);

            _observer.OnHardwareMatchStateUpdated(updateSources, changed);
        }

        private MatchChangeSource GetMatchChangeSource()
        {
            if (!_initialized)
            {
                return MatchChangeSource.Initial;
            }

            // Hardware changes take priority when both the diagram and hardware changed during a
            // pause.
            if (_discoveryChangeInvalidatedMatchState)
            {
                return MatchChangeSource.HardwareChange;
            }

            return MatchChangeSource.DiagramChange;
        }

        private MatchedHardwareUpdateSources GetUpdateSources()
        {
            // Flags are combined, so one update can report both a diagram change and a discovery
            // change.
            MatchedHardwareUpdateSources updateSource = MatchedHardwareUpdateSources.None;
            if (!_initialized)
            {
                updateSource |= MatchedHardwareUpdateSources.Initialization;
            }
            if (_diagramChangeInvalidatedMatchState)
            {
                updateSource |= MatchedHardwareUpdateSources.DiagramChange;
            }
            if (_discoveryChangeInvalidatedMatchState)
            {
                updateSource |= MatchedHardwareUpdateSources.DiscoveryChange;
            }
            return updateSource;
        }
    }
}
