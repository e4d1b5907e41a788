using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This class contains information about the guaranteed same graph matching of contents in discovery 
    /// and the system definition. It contains a simple cache of the matches to save any conversion overhead
    /// due to asking for matches of the same content repeatedly.
    /// </summary>
    internal sealed class MatchedHardwareCache : IHardwareMatchmaker
    {
        #region Data Members

        private readonly MatchedHardwareSubCache _exactCache = new MatchedHardwareSubCache(HardwareMatchType.Exact);
        private readonly MatchedHardwareSubCache _partialCache = new MatchedHardwareSubCache(HardwareMatchType.Partial);
        private readonly HashSet<ISystemModelContent> _ambiguousMatchedDiagramContents = new HashSet<ISystemModelContent>();
        private bool _isChanging;

        #endregion //Data Members

        /// <summary>
        /// Makes a match between the two specified root contentss
        /// </summary>
        /// <param name="discoveryContent">The content that has been discovered</param>
        /// <param name="diagramContent">The content that was in the diagram</param>
        /// <param name="matchType">Indicates the type of match that should be made</param>
        public void MakeMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent, HardwareMatchType matchType)
        {
            // Mutations are allowed only inside BeginBatchChanges so their change records are
            // reported together in one MatchesChanged event.
            ThrowIfNoChangeInProgress();
            GetSubCache(matchType).MakeMatch(discoveryContent, diagramContent);
        }

        private MatchedHardwareSubCache GetSubCache(HardwareMatchType matchType)
        {
            if (matchType == HardwareMatchType.Exact)
            {
                return _exactCache;
            }
            if (matchType == HardwareMatchType.Partial)
            {
                return _partialCache;
            }
            // HardwareMatchType.None and any other value are rejected; only the two sub-caches
            // exist.
            throw new ArgumentException("The match must be either Exact or Partial.", "matchType");
        }

        /// <summary>
        /// Breaks the match between the two roots
        /// </summary>
        /// <param name="discoveryContent">The known content</param>
        /// <param name="diagramContent">The specified content</param>
        /// <param name="matchType">Indicates the type of match that should be broken</param>
        /// <returns>True if the content was matched</returns>
        public bool BreakMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent, HardwareMatchType matchType)
        {
            ThrowIfNoChangeInProgress();
            return GetSubCache(matchType).BreakMatch(discoveryContent, diagramContent);
        }

        /// <summary>
        /// Clears and replaces all matches with the specified set of paired related roots.
        /// </summary>
        /// <param name="matchingResults">The results of a graph match</param>
        /// <param name="source"> The source from which the replacement is done </param>
        /// <returns> true if there was any change in the current state of the matches and
        /// ambiguity caches </returns>
        public bool ReplaceMatches(IEnumerable<GraphMatchingResult<ISystemModelContent>> matchingResults, MatchChangeSource source)
        {
            var exactMatches = new List<KeyValuePair<ISystemModelContent, ISystemModelContent>>(); // <(dContent, sdContent)>
            var partialMatches = new List<KeyValuePair<ISystemModelContent, ISystemModelContent>>(); // <(dContent, sdContent)>
            var newAmbiguousMatches = new List<ISystemModelContent>();

            //For all the ambiguous results of the graph match, the second content should be added to ambiguousMatches
            foreach (var matchResult in matchingResults)
            {
                if (matchResult.IsMatchAmbiguous)
                {
                    // Ambiguity is recorded even for results whose match type is None, because the
                    // None check follows this one.
                    newAmbiguousMatches.Add(matchResult.SecondContent);
                }

                if (matchResult.MatchType == HardwareMatchType.None) 
                    continue;

                // Each result with a match contributes itself and all its descendants; each pair
                // is routed by its own match type, and pairs of type None are dropped.
                foreach (var result in matchResult.SelfAndDescendentResults)
                {
                    var matchedPair = new KeyValuePair<ISystemModelContent, ISystemModelContent>(result.FirstContent, result.SecondContent);
                    if (result.MatchType == HardwareMatchType.Exact)
                    {
                        exactMatches.Add(matchedPair);
                        continue;
                    }
                    if (result.MatchType == HardwareMatchType.Partial)
                    {
                        partialMatches.Add(matchedPair);
                    }
                }
            }

            // Opening a batch here throws if the caller already has one open, so ReplaceMatches
            // cannot be nested in another batch.
            using (BeginBatchChanges(source))
            {
                _exactCache.ReplaceMatches(exactMatches);
                _partialCache.ReplaceMatches(partialMatches);
                // HasMatchChanges is read before disposal, while the pending changes have not yet
                // been cleared by EndBatchChanges.
                return ReplaceAmbiguousMatchedDiagramContents(newAmbiguousMatches) || HasMatchChanges;
            }
        }

        private bool ReplaceAmbiguousMatchedDiagramContents(IReadOnlyCollection<ISystemModelContent> newAmbiguousContents)
        {
            // Ambiguity changes are not queued as match changes, so a change only in ambiguity is
            // reported by the return value but raises no event.
            if (_ambiguousMatchedDiagramContents.SetEquals(newAmbiguousContents))
            {
                return false;
            }

            _ambiguousMatchedDiagramContents.Clear();
            _ambiguousMatchedDiagramContents.UnionWith(newAmbiguousContents);
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether there are pending exact or partial match changes that
        /// will be reported when the matches are committed.
        /// </summary>
        public bool HasMatchChanges =>
            _exactCache.MatchChanges.Any() ||
            _partialCache.MatchChanges.Any();

        /// <summary>
        /// Gets if the diagram content is in the ambiguous match diagram contents.
        /// </summary>
        /// <param name="diagramContent">The diagram content to be checked.</param>
        /// <returns>True the diagram content is in the ambiguous match diagram contents</returns>
        public bool IsDiagramContentMatchAmbiguous(ISystemModelContent diagramContent) =>
            _ambiguousMatchedDiagramContents.Contains(diagramContent);

        #region Query Methods

        /// <summary>
        /// Gets the discovery content that matches the specified system diagram content.
        /// </summary>
        /// <typeparam name="T">The type of the diagram content.</typeparam>
        /// <param name="diagramContent">The content whose match to retrieve.</param>
        /// <param name="matchType">The match type of the discovery content matching the specified system diagram content</param>
        /// <returns>The discovery content whose match is being requested.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="diagramContent"/> is null.</exception>
        public T GetMatchingDiscoveryContent<T>(T diagramContent, out HardwareMatchType matchType)
            where T : class, ISystemModelContent
        {
            // Exact matches take priority; the partial cache is consulted only when there is no
            // exact match.
            var exactResult = _exactCache.GetMatchingDiscoveryContent(diagramContent);
            if (exactResult.MatchType != HardwareMatchType.None)
            {
                matchType = exactResult.MatchType;
                return exactResult.Content;
            }
            var partialResult = _partialCache.GetMatchingDiscoveryContent(diagramContent);
            matchType = partialResult.MatchType;
            return partialResult.MatchType == HardwareMatchType.None ? null : partialResult.Content;
        }

        internal T GetMatchingDiscoveryContent<T>(T diagramContent, HardwareMatchType? matchType = null)
            where T : class, ISystemModelContent
        {
            // The partial cache is read first because an Exact request can also be satisfied by a
            // partial-cache result whose reported type is Exact.
            var partialResult = _partialCache.GetMatchingDiscoveryContent(diagramContent);
            if (matchType.HasValue && matchType.Value == HardwareMatchType.Partial &&
                partialResult.MatchType == HardwareMatchType.Partial)
            {
                return partialResult.Content;
            }
            var exactResult = _exactCache.GetMatchingDiscoveryContent(diagramContent);
            if (matchType.HasValue && matchType.Value == HardwareMatchType.Exact)
            {
                if (exactResult.MatchType == HardwareMatchType.Exact)
                {
                    return exactResult.Content;
                }
                if (partialResult.MatchType == HardwareMatchType.Exact)
                {
                    return partialResult.Content;
                }
            }
            // With no requested type, an exact-cache hit is preferred over a partial one.
            if (!matchType.HasValue)
            {
                if (exactResult.MatchType != HardwareMatchType.None)
                {
                    return exactResult.Content;
                }
                if (partialResult.MatchType != HardwareMatchType.None)
                {
                    return partialResult.Content;
                }
            }
                    
            return null;
        }

        /// <summary>
        /// Gets all the content from the system definition model that matches the discovery content based on the computed match state.
        /// </summary>
        /// <typeparam name="T">The type of the discovery content.</typeparam>
        /// <param name="discoveryContent">The content whose matches to retrieve.</param>
        /// <param name="matchStates">The match states of matched content to retrieve.</param>
        /// <returns>A collection of <see cref="ISystemModelContent"/> whose matches are to be returned</returns>
        /// <exception cref="ArgumentException">No match states are requested.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="discoveryContent"/> is null.</exception>
        public IEnumerable<T> GetMatchingSystemDiagramContents<T>(T discoveryContent, HardwareMatchStates matchStates)
            where T : class, ISystemModelContent
        {
            if (matchStates == HardwareMatchStates.None)
            {
                throw new ArgumentException("Cannot search for HardwareMatchStates.None");
            }

            IEnumerable<HardwareMatchQueryResult<T>> results =
                Enumerable.Empty<HardwareMatchQueryResult<T>>();
            // Exact results are gathered only when requested, but partial-cache results are always
            // gathered and then filtered by their reported type.
            if (matchStates.IsExactlyMatched())
            {
                results = results.Concat(_exactCache.GetMatchingSystemDiagramContents(discoveryContent));
            }

            results = results.Concat(_partialCache.GetMatchingSystemDiagramContents(discoveryContent));

            return results.Where(matchResult =>
                                         MatchStatesContainsType(matchStates, matchResult.MatchType)).Select(tuple => tuple.Content);
        }

        private bool MatchStatesContainsType(HardwareMatchStates states, HardwareMatchType type)
        {
            if (type == HardwareMatchType.Exact)
            {
                return states.IsExactlyMatched();
            }
            return type == HardwareMatchType.Partial && states.IsPartiallyMatched();
        }

        #endregion

        #region Batch

        /// <summary>
        /// Begins batching further changes to discovery content match states
        /// so that a single <see cref="MatchesChanged"/> event to be raised when
        /// the changes are complete.
        /// </summary>
        /// <returns>A disposable object that ends batch changing when disposed.</returns>
        public IDisposable BeginBatchChanges(MatchChangeSource source)
        {
            if (_isChanging)
            {
                throw new InvalidOperationException("There are already batch changes in progress.");
            }

            // Pending changes at this point would be merged into this batch's event, so the cache
            // expects them to be empty.
            Log.Assert(30972198, !_exactCache.MatchChanges.Any(), "There should not be any pending exact match change events queued at the beginning of a batch change.");
            Log.Assert(2257913126, !_partialCache.MatchChanges.Any(), "There should not be any pending partial match change events queued at the beginning of a batch change.");
            _isChanging = true;
            return new DisposeAction(() =>
                                             {
                                                 EndBatchChanges(source);
                                                 return;
                                             });
        }

        private void EndBatchChanges(MatchChangeSource source)
        {
            // The event is raised only if something changed, and changes are cleared after raising
            // so the next batch starts empty; an exception from a handler leaves both the changes
            // and the changing flag set.
            if (_exactCache.MatchChanges.Any() || _partialCache.MatchChanges.Any())
            {
                MatchesChanged?.Invoke(this,
                        new MatchesChangedEventArgs(_exactCache.MatchChanges, _partialCache.MatchChanges, source));
                _exactCache.ClearMatchChanges();
                _partialCache.ClearMatchChanges();
            }
            // Reset last, so a handler calling BeginBatchChanges during the event throws.
            _isChanging = false;
        }

        private void ThrowIfNoChangeInProgress()
        {
            if (!_isChanging)
            {
                throw new InvalidStateException("There is no batch change in progress.");
            }
        }

        /// <summary>
        /// Event raised when the matches between discovery content and diagram content have changed, as well
        /// as the set of content in the diagram that has multiple candidate matches in discovery.
        /// </summary>
        public event EventHandler<MatchesChangedEventArgs> MatchesChanged;

        #endregion

        public IEnumerable<KeyValuePair<ISystemModelContent, ISystemModelContent>> GetDiscoveryToDiagramMatches(HardwareMatchType matchType)
        {
            return GetSubCache(matchType).DiscoveryToDiagramMatches;
        }

        #region MatchedHardwareSubCache Class

        /// <summary>
        /// A cache of matched discovery content and system definition files that have been discovered as
        /// matches. As an exact determination of equality between content in the definition file, its container
        /// and its discovery content counterpart also requires the match between containers and their discovery
        /// counterparts must be fixed up, this cache saves this comparison process for the content that has been confirmed
        /// to match.
        /// </summary>
        private sealed class MatchedHardwareSubCache
        {
            private readonly HardwareMatchType _type;

            //The map of discovery to diagram content. More than one diagram content can be matched with a single discovery content
            private readonly MatchedHardwareDictionary<ISystemModelContent, ISystemModelContent> _discoveryToDiagramContents = new MatchedHardwareDictionary<ISystemModelContent, ISystemModelContent>();

            // Only one diagram content should be matched with a discovery content, so we
            // can have a single dictionary in the other direction
            private readonly Dictionary<ISystemModelContent, ISystemModelContent> _diagramToDiscoveryContents = new Dictionary<ISystemModelContent, ISystemModelContent>();

            // A pending list of match changes
            private readonly List<MatchChange> _matchChanges = new List<MatchChange>();

            /// <summary>
            /// Constructor
            /// </summary>
            public MatchedHardwareSubCache(HardwareMatchType type)
            {
                _type = type;
            }

            /// <summary>
            /// A collection of match changes that have occurred since the last time the cache was cleared
            /// </summary>
            public IReadOnlyList<MatchChange> MatchChanges => _matchChanges;

            /// <summary>
            /// Clears the collection of match changes
            /// </summary>
            public void ClearMatchChanges()
            {
                _matchChanges.Clear();
            }

            #region Matchmaking

            /// <summary>
            /// Makes a match between the two specified roots.
            /// </summary>
            /// <remarks>
            /// It throws if:
            /// - diagramContent is already matched to some content in the discovery catalog different than
            ///   the specified one
            /// </remarks>
            public void MakeMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent)
            {
                // Making an existing match again is a no-op and records no change.
                if (MatchDiscoveryContentToDiagram(discoveryContent).Any(result => result.Content == diagramContent))
                {
                    return;
                }

                ISystemModelContent correspondingDiscoveryContent;
                // A diagram content matches at most one discovery content; re-pairing it with a
                // different one throws instead of silently replacing it.
                if (_diagramToDiscoveryContents.TryGetValue(diagramContent, out correspondingDiscoveryContent))
                {
                    if (discoveryContent != correspondingDiscoveryContent)
                    {
                        throw new ArgumentException("The specified diagram content already matches content in the discovery catalog.", nameof(diagramContent));
                    }
                    return;
                }

                _discoveryToDiagramContents.Add(discoveryContent, diagramContent);
                // Both maps are updated together; BreakMatch asserts they stay in step.
                _diagramToDiscoveryContents[diagramContent] = discoveryContent;

                var change = new MatchChange(discoveryContent, diagramContent, MatchChangeType.MatchMade);
                _matchChanges.Add(change);
            }

            /// <summary>
            /// Breaks the match between the two specified roots.
            /// </summary>
            public bool BreakMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent)
            {
                var firstResult = _discoveryToDiagramContents.Remove(discoveryContent, diagramContent);
                var secondResult = _diagramToDiscoveryContents.Remove(diagramContent);
                // The reverse map is authoritative for the return value and the recorded change.
                Log.Assert(3098382960, (secondResult == firstResult), "Expected the same result in both directions when trying to break a match.");

                if (secondResult)
                {
                    var change = new MatchChange(discoveryContent, diagramContent, MatchChangeType.MatchBroken);
                    _matchChanges.Add(change);
                }

                return secondResult;
            }

            #endregion

            #region Queries

            /// <summary>
            /// Gets the discovery content that matches the specified diagram content
            /// </summary>
            /// <typeparam name="T">The type of the discovery content</typeparam>
            /// <param name="diagramContent">The diagram content whose match is needed</param>
            /// <returns>The discovery content that matches the specified diagram content</returns>
            public HardwareMatchQueryResult<T> GetMatchingDiscoveryContent<T>(T diagramContent)
                where T : class, ISystemModelContent
            {
                if (diagramContent == null)
                {
                    throw new ArgumentNullException(nameof(diagramContent));
                }

                // Only the first result is used; when nothing matches, the result is default, and
                // callers treat its match type as None.
                return MatchedHardwareUtilities.GetContentsInSameLocationOfMatchingSubtrees(diagramContent, MatchDiagramContentToDiscovery).FirstOrDefault();
            }

            /// <summary>
            /// Match the diagram content to a discovery content
            /// </summary>
            /// <param name="diagramContent">The diagram content queried</param>
            /// <returns>A collection of matched discovery content</returns>
            private IEnumerable<HardwareMatchQueryResult<ISystemModelContent>> MatchDiagramContentToDiscovery(ISystemModelContent diagramContent)
            {
                ISystemModelContent content;
                // A match whose discovery content is no longer rooted is treated as absent without
                // being removed.
                if (!_diagramToDiscoveryContents.TryGetValue(diagramContent, out content) || !content.IsRooted())
                {
                    return Enumerable.Empty<HardwareMatchQueryResult<ISystemModelContent>>();
                }
                return new[] { new HardwareMatchQueryResult<ISystemModelContent>(content, _type) };
            }

            /// <summary>
            /// Gets the diagram content that matches the specified discovery content
            /// </summary>
            /// <typeparam name="T">The type of the diagram content</typeparam>
            /// <param name="discoveryContent">The discovery content to look for its matches</param>
            /// <returns>A collection of matched query result</returns>
            public IEnumerable<HardwareMatchQueryResult<T>> GetMatchingSystemDiagramContents<T>(T discoveryContent)
                where T : class, ISystemModelContent
            {
                if (discoveryContent == null)
                {
                    throw new ArgumentNullException(nameof(discoveryContent));
                }

                return MatchedHardwareUtilities.GetContentsInSameLocationOfMatchingSubtrees(discoveryContent, MatchDiscoveryContentToDiagram);
            }

            /// <summary>
            /// Match the discovery content to a diagram content
            /// </summary>
            /// <param name="discoveryContent">The discovery content to look for its matches</param>
            /// <returns>A collection of matched diagram content</returns>
            private IEnumerable<HardwareMatchQueryResult<ISystemModelContent>> MatchDiscoveryContentToDiagram(ISystemModelContent discoveryContent)
            {
                IReadOnlyCollection<ISystemModelContent> contents;
                if (!_discoveryToDiagramContents.TryGetValue(discoveryContent, out contents))
                {
                    return Enumerable.Empty<HardwareMatchQueryResult<ISystemModelContent>>();
                }
                return contents.Select(v => new HardwareMatchQueryResult<ISystemModelContent>(v, _type));
            }

            #endregion //Queries

            #region Replace Matches

            /// <summary>
            /// Replaces the current matches with the specified collection of paired content. Matches that are
            /// not in the new collection are broken and new ones are made.
            /// </summary>
            /// <remarks>
            /// This method should be used when an entire match set of content is being performed and can be optimized
            /// in one pass by the caller.
            /// </remarks>
            public void ReplaceMatches(IEnumerable<KeyValuePair<ISystemModelContent, ISystemModelContent>> newMatches)
            {
                // A snapshot is taken so the break list is computed before any mutation.
                var pastDisplayPairs = _discoveryToDiagramContents.KeyValuePairs.ToArray();
                // Read lazily, so it reflects the live state during Except; ToArray forces
                // evaluation before the maps change.
                var currentDisplayPairs = _discoveryToDiagramContents.KeyValuePairs;

                // KeyValuePair equality compares both key and value, so only exact pairs are kept
                // or broken.
                var toBreakMatches = pastDisplayPairs.Except(newMatches).ToArray();
                var toMakeMatches = newMatches.Except(currentDisplayPairs).ToArray();

                // Breaks are done before makes, so a diagram content moving to a new discovery
                // content is freed first and does not throw in MakeMatch.
                foreach (KeyValuePair<ISystemModelContent, ISystemModelContent> pair in toBreakMatches)
                {
                    BreakMatch(pair.Key, pair.Value);
                }

                foreach (KeyValuePair<ISystemModelContent, ISystemModelContent> pair in toMakeMatches)
                {
                    // Duplicate new pairs are harmless: Except removes them, and MakeMatch ignores
                    // an existing pair.
                    MakeMatch(pair.Key, pair.Value);
                }
            }

            #endregion

            #region Public Properties

            public IEnumerable<KeyValuePair<ISystemModelContent, ISystemModelContent>> DiscoveryToDiagramMatches => _discoveryToDiagramContents.KeyValuePairs;

            #endregion

            #region MatchedHardwareDictionary Class

            /// <summary>
            /// A dictionary of <typeparamref name="TKey"/> to <see cref="List{T}"/> of <typeparamref name="TValue"/> values.
            /// </summary>
            /// <typeparam name="TKey">Type of the key of this dictionary</typeparam>
            /// <typeparam name="TValue">Type of each of the values associated with the key in this dictionary</typeparam>
            private sealed class MatchedHardwareDictionary<TKey, TValue>
            {
                #region Data Members

                private readonly Dictionary<TKey, List<TValue>> _dictionary = new Dictionary<TKey, List<TValue>>();

                #endregion

                #region Public Properties

                /// <summary>
                /// Flattens each key's list into one pair per value; for example, A mapped to [x,
                /// y] gives (A,x) and (A,y).
                /// </summary>
                public IEnumerable<KeyValuePair<TKey, TValue>> KeyValuePairs
                    => _dictionary.SelectMany((KeyValuePair<TKey, List<TValue>> pair) => pair.Value, (pair, value) => new KeyValuePair<TKey, TValue>(pair.Key, value));

                #endregion

                #region Public Methods

                public void Add(TKey key, TValue value)
                {
                    List<TValue> valueList;
                    if (!_dictionary.TryGetValue(key, out valueList))
                    {
                        valueList = new List<TValue>();
                        _dictionary[key] = valueList;
                    }
                    valueList.Add(value);
                }

                public bool Remove(TKey key)
                {
                    return _dictionary.Remove(key);
                }

                public bool Remove(TKey key, TValue value)
                {
                    List<TValue> values;
                    if (!_dictionary.TryGetValue(key, out values))
                        return false;

                    var removed = values.Remove(value);
                    // Empty lists are removed so TryGetValue never returns an empty collection and
                    // KeyValuePairs holds no unused keys.
                    if (values.Count == 0)
                    {
                        Remove(key);
                    }
                    return removed;
                }

                public bool TryGetValue(TKey key, out IReadOnlyCollection<TValue> values)
                {
                    List<TValue> valueList;
                    var result = _dictionary.TryGetValue(key, out valueList);
                    // On a miss, values is null; callers must check the returned bool first.
                    values = valueList;
                    return result;
                }

                #endregion
            }

            #endregion
        }

        #endregion
    }
}
