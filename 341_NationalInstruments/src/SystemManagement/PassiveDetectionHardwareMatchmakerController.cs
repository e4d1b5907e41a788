/*
 * Keeps a cache of matches between discovered hardware and system diagram contents current by
 * rerunning a matching algorithm when diagram edits or discovery catalog batches touch symbols
 * that matter for matching. Diagram edits arrive through OnDiagramChanged and hardware changes
 * through the catalog's batch event. Both set invalidation flags and call
 * RunMatchingAlgorithmIfEnabled, which clears the flags, replaces the cache contents and notifies
 * the observer. Runs are skipped while any pause is outstanding or after OnDetaching drops the
 * catalog, and pending invalidations are replayed when the last pause is released. When only
 * non-relevant symbols change on already-matched hardware, the observer is told without a rerun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// An implementation of the IHardwareMatchmakerController that performs passive detection of matches only
    /// </summary>
    internal sealed class PassiveDetectionHardwareMatchmakerController : IHardwareMatchmakerController
    {
        #region Fields
        /// <summary>
        /// Set only after the constructor's first run, so that run reports Initial as its change
        /// source and Initialization in its update sources.
        /// </summary>
        private readonly bool _initialized;
        /// <summary>
        /// Number of outstanding PauseHardwareMatching handles; matching runs only when this is
        /// zero.
        /// </summary>
        private int _pauseMatchingCount;
        /// <summary>
        /// This flag and the next mean a rerun is owed; they stay set while paused and are cleared
        /// at the start of each run.
        /// </summary>
        private bool _diagramChangeInvalidatedMatchState;
        private bool _discoveryChangeInvalidatedMatchState;
        /// <summary>
        /// Set when matched hardware changed symbols that no comparer treats as relevant, which
        /// leads to an observer notification instead of a rerun.
        /// </summary>
        private bool _discoverySymbolChangedForMatchedContent;
        private readonly IHardwareMatchmakerAlgorithm _algorithm;
        private readonly MatchedHardwareCache _cache;

        /// <summary>
        /// Set to null by OnDetaching, which also stops all later matching runs.
        /// </summary>
        private IDiscoveryCatalog _discoveryCatalog;
        /// <summary>
        /// When false, runs still happen but pass an empty match set, so the cache is emptied.
        /// </summary>
        private bool _hardwareMatchingEnabled = true;
        private readonly IMatchedHardwareUpdateObserver _observer;
        #endregion

        #region Public Methods

        public PassiveDetectionHardwareMatchmakerController(
            IDiscoveryCatalog discoveryCatalog,
            IHardwareMatchmakerAlgorithm algorithm,
            IMatchedHardwareUpdateObserver observer)
        {
            _cache = new MatchedHardwareCache();
            _discoveryCatalog = discoveryCatalog;
            // Only OnDetaching removes this subscription.
            _discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdatesCompleted;
            _algorithm = algorithm;
            _observer = observer;

            // Runs before _initialized is set, so GetMatchChangeSource yields Initial.
            RunMatchingAlgorithmIfEnabled();

            _initialized = true;
        }

        public IHardwareMatchmaker HardwareMatchmaker
        {
            // The cache itself serves as the matchmaker, so queries see the result of the latest
            // ReplaceMatches.
            get { return _cache; }
        }

        public void OnDiagramChanged(
            IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> ownerChanges,
            IEnumerable<Tuple<ISystemModelContent, DynamicPropertySymbol>> symbolChanges)
        {
            if (ShouldRunAlgorithm(ownerChanges, symbolChanges))
            {
                UpdateMatchStateForDiagramChange();
            }
        }
        
        public void UpdateMatchStateForDiagramChange()
        {
            // The flag is set before the run so that, if matching is paused,
            // UnpauseHardwareMatching can replay it later.
            _diagramChangeInvalidatedMatchState = true;
            RunMatchingAlgorithmIfEnabled();
        }

        public void SetHardwareMatchingEnabled(bool enabled)
        {
            _hardwareMatchingEnabled = enabled;
            // Handled as a diagram change so the cache is rebuilt, or emptied when disabled, at
            // once.
            UpdateMatchStateForDiagramChange();
        }

        public void EnsureRegisteredForEvents()
        {
            // Nothing to do on demand; the controller should always be registered for events
        }
        
        public void OnDetaching()
        {
            if (_discoveryCatalog != null)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted -= OnBatchHardwareUpdatesCompleted;
                // With the catalog null, RunMatchingAlgorithmIfEnabled returns early from now on.
                _discoveryCatalog = null;
            }
        }

        /// <summary>
        /// Prevents hardware matching until the returned IDisposable is disposed.
        /// </summary>
        /// <returns>An IDisposable that will allow matching and update state when disposed</returns>
        public IDisposable PauseHardwareMatching()
        {
            // Pauses nest: with two handles outstanding, the first dispose drops the count to 1
            // and nothing runs; the second drops it to 0 and replays any pending invalidation.
            ++_pauseMatchingCount;
            return new DisposeAction(UnpauseHardwareMatching);
        }
        
        private void UnpauseHardwareMatching()
        {
            --_pauseMatchingCount;

            if (_pauseMatchingCount != 0)
            {
                return;
            }

            // If nothing invalidated matching during the pause, no run happens and the observer
            // gets no update.
            if (_diagramChangeInvalidatedMatchState || _discoveryChangeInvalidatedMatchState)
            {
                RunMatchingAlgorithmIfEnabled();
            }
        }
        #endregion

        #region Event Handlers

        private void OnBatchHardwareUpdatesCompleted(object sender, BatchHardwareUpdateEventArgs e)
        {
            foreach (var update in e.AllUpdates)
            {
                ProcessHardwareUpdate(update);

                // Once both flags are set, later updates cannot change what happens below, so the
                // rest of the batch is skipped.
                if (_discoveryChangeInvalidatedMatchState && _discoverySymbolChangedForMatchedContent)
                {
                    break;
                }
            }

            //Do this after the update processing so we don't run the algorithm multiple times for many updates
            if (_discoveryChangeInvalidatedMatchState)
            {
                // A full run also clears _discoverySymbolChangedForMatchedContent, so the lighter
                // notification is not sent as well.
                RunMatchingAlgorithmIfEnabled();
            }
            else if (_discoverySymbolChangedForMatchedContent)
            {
                _discoverySymbolChangedForMatchedContent = false;
                _observer.OnMatchedDiscoveryContentSymbolChanged();
            }
        }
        #endregion

        #region Private Methods

        private void ProcessHardwareUpdate(HardwareEventArgs update)
        {
            var changedEventArgs = update as HardwareModifiedEventArgs;
            if (changedEventArgs != null)
            {
                // Changed, added and cleared symbols are treated alike; the sequence is lazy and
                // is enumerated by each check below.
                var changedSymbols = changedEventArgs.ChangedSymbols
                    .Concat(changedEventArgs.AddedSymbols)
                    .Concat(changedEventArgs.ClearedSymbols)
                    .Select(x => x.Symbol);

                // Relevant symbols take priority; only otherwise is the matched-content case
                // considered.
                if (AnyRelevantSymbolsChanged(changedEventArgs.Hardware, changedSymbols))
                {
                    _discoveryChangeInvalidatedMatchState = true;
                }
                else if (changedSymbols.Any() && IsDiscoveryContentMatched(changedEventArgs.Hardware))
                {
                    // Only hardware that currently has a partial or exact match gets this
                    // notification; unmatched hardware with non-relevant changes is ignored.
                    _discoverySymbolChangedForMatchedContent = true;
                }
            }
            else
            {
                // It is a hardware event that does not include a HardwareModifedEventArgs - possibly because it was
                // first discovered and considered modified to the user; in this case we should re-run the algorithm since
                // it may have changed how the user sees the state
                _discoveryChangeInvalidatedMatchState = true;
            }
        }

        private bool IsDiscoveryContentMatched(ISystemModelContent discoveryContent)
        {
            return _cache.GetMatchingSystemDiagramContents<ISystemModelContent>(discoveryContent, HardwareMatchStates.PartiallyOrExactlyMatched).Any();
        }

        private bool ShouldRunAlgorithm(IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> ownerChanges, IEnumerable<Tuple<ISystemModelContent, DynamicPropertySymbol>> symbolChanges)
        {
            if (ownerChanges.Any())
            {
                return true;
            }

            // Grouping by content means each content's comparer is looked up once rather than once
            // per changed symbol.
            var symbolsByContent = symbolChanges.ToLookup(x => x.Item1, x => x.Item2);

            foreach (var contentSymbols in symbolsByContent)
            {
                var content = contentSymbols.Key;
                if (AnyRelevantSymbolsChanged(content, contentSymbols))
                {
                    return true;
                }
            }

            return false;
        }

        private bool AnyRelevantSymbolsChanged(ISystemModelContent content, IEnumerable<DynamicPropertySymbol> changedSymbols)
        {
            var relevantSymbols = Enumerable.Empty<DynamicPropertySymbol>();
            // Content with no IHardwareMatchComparer has no relevant symbols, so its changes never
            // cause a rerun.
            var comparer = content.QueryService<IHardwareMatchComparer>().FirstOrDefault();
            if (comparer != null)
            {
                relevantSymbols = comparer.GetRelevantSymbolsForMatching(content);
            }

            return changedSymbols.Any(s => relevantSymbols.Contains(s));
        }

        private void RunMatchingAlgorithmIfEnabled()
        {
            // The flags are left set on this early return, so a later unpause can still replay
            // them.
            if (_pauseMatchingCount != 0 || _discoveryCatalog == null)
            {
                return;
            }

            // Both the change source and the update sources are derived from the flags, so they
            // must be read before the flags are cleared below.
            var matchChangeSource = GetMatchChangeSource();
            var updateSources = GetUpdateSources();

            _diagramChangeInvalidatedMatchState = false;
            _discoveryChangeInvalidatedMatchState = false;
            _discoverySymbolChangedForMatchedContent = false;

            var newMatches = _hardwareMatchingEnabled ? _algorithm.DetectHardwareMatches()
                                : Enumerable.Empty<GraphMatchingResult<ISystemModelContent>>();
            // The returned value says whether unsupported content was added and is passed on to
            // the observer.
            bool unsupportedContentAdded = _cache.ReplaceMatches(newMatches, matchChangeSource);
            _observer.OnHardwareMatchStateUpdated(updateSources, unsupportedContentAdded);
        }

        private MatchChangeSource GetMatchChangeSource()
        {
            MatchChangeSource matchChangeSource = MatchChangeSource.DiagramChange;

            if (!_initialized)
            {
                matchChangeSource = MatchChangeSource.Initial;
            }
            //We need to prioritize reasons with hardware updates first, since we get blank diagram changes when a design definition loads.
            else if (_discoveryChangeInvalidatedMatchState)
            {
                matchChangeSource = MatchChangeSource.HardwareChange;
            }
            return matchChangeSource;
        }

        private MatchedHardwareUpdateSources GetUpdateSources()
        {
            // Unlike the single change source, these are combined flags; a run after both diagram
            // and discovery invalidations reports DiagramChange together with DiscoveryChange.
            MatchedHardwareUpdateSources updateSources = MatchedHardwareUpdateSources.None;
            if (!_initialized)
            {
                updateSources |= MatchedHardwareUpdateSources.Initialization;
            }
            if (_diagramChangeInvalidatedMatchState)
            {
                updateSources |= MatchedHardwareUpdateSources.DiagramChange;
            }
            if (_discoveryChangeInvalidatedMatchState)
            {
                updateSources |= MatchedHardwareUpdateSources.DiscoveryChange;
            }
            return updateSources;
        }
        #endregion
    }
}
