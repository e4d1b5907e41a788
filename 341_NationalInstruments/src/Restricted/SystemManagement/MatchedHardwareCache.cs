/*
 * Keeps two separate caches of matches between discovery content and diagram content, one exact
 * and one partial, plus a set of diagram contents whose match is ambiguous. Changes go through a
 * batch: BeginBatchChanges sets a flag, and MakeMatch and BreakMatch refuse to run without it.
 * Each sub-cache queues a MatchChange for every match it makes or breaks, and ending the batch
 * raises MatchesChanged once with both queues and then clears them. Lookups by diagram content try
 * the exact cache before the partial one, and ReplaceMatches changes each cache only by the
 * difference between its current and its new pairs.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Only the batching methods and the lookups on this class touch the two sub-caches, so every
    /// change they queue is reported through MatchesChanged when the batch ends.
    /// </summary>
    internal class MatchedHardwareCache : IHardwareMatchmaker
    {
        public void MakeMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent, HardwareMatchType matchType)
        {
            // Throws InvalidStateException unless a batch is open, so the queued change is
            // reported when that batch ends.
            ThrowIfNoChangeInProgress();
            GetSubCache(matchType).MakeMatch(discoveryContent, diagramContent);
        }

        /// <summary>
        /// Only Exact and Partial have a sub-cache; any other value, including None, throws
        /// ArgumentException.
        /// </summary>
        private MatchedHardwareSubCache GetSubCache(HardwareMatchType matchType)
        {
            if (matchType == HardwareMatchType.Exact)
            {
                return _exactCache;
            }
            else if (matchType == HardwareMatchType.Partial)
            {
                return _partialCache;
            }
            else
            {
                throw new ArgumentException("The match must be either Exact or Partial.", "matchType");
            }
        }

        public bool BreakMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent, HardwareMatchType matchType)
        {
            // Returns false and queues nothing when the pair was not matched in the chosen
            // sub-cache.
            ThrowIfNoChangeInProgress();
            return GetSubCache(matchType).BreakMatch(discoveryContent, diagramContent);
        }

        /// <summary>
        /// Opens its own batch, so calling it while another batch is open throws
        /// InvalidOperationException from BeginBatchChanges. Returns true when the ambiguous set
        /// changed or either sub-cache queued a change.
        /// </summary>
        public bool ReplaceMatches(IEnumerable<GraphMatchingResult<ISystemModelContent>> matchingResults, MatchChangeSource source)
        {
            // Collect the new exact and partial matches, and the ambiguously matched diagram contents.
            List<KeyValuePair<ISystemModelContent, ISystemModelContent>> exactMatchesToBreak = new List<KeyValuePair<ISystemModelContent, ISystemModelContent>>();
            // Despite their names, these lists hold the pairs each sub-cache should contain after
            // the call, not pairs to remove.
            List<KeyValuePair<ISystemModelContent, ISystemModelContent>> partialMatchesToBreak = new List<KeyValuePair<ISystemModelContent, ISystemModelContent>>();
            var newAmbiguousContents = new List<ISystemModelContent>();

            foreach (var result in matchingResults)
            {
                // Ambiguous diagram contents are recorded before the None check, so an ambiguous
                // result with no match type still ends up in the ambiguous set.
                if (result.IsMatchAmbiguous)
                {
                    newAmbiguousContents.Add(result.SecondContent);
                }

                if (result.MatchType == HardwareMatchType.None)
                {
                    // Don't removematches with a match type of none, or else we'll end up in a dialogs loop.
                    continue;
                }

                // Each descendant result is sorted by its own MatchType, so one top-level result
                // can add pairs to both lists; descendants with any other type are dropped.
                foreach (var matchResult in result.SelfAndDescendentResults)
                {
                    var matchedPair = new KeyValuePair<ISystemModelContent, ISystemModelContent>(matchResult.FirstContent, matchResult.SecondContent);
                    if (matchResult.MatchType == HardwareMatchType.Exact)
                    {
                        exactMatchesToBreak.Add(matchedPair);
                    }
                    else if (matchResult.MatchType == HardwareMatchType.Partial)
                    {
                        partialMatchesToBreak.Add(matchedPair);
                    }
                }
            }

            // The batch wraps both replacements so their changes are reported in a single
            // MatchesChanged event.
            using (this.BeginBatchChanges(source))
            {
                _exactCache.ReplaceMatches(exactMatchesToBreak);
                _partialCache.ReplaceMatches(partialMatchesToBreak);

                // This expression is evaluated before the using block disposes the batch, so
                // HasMatchChanges still sees the queued changes that EndBatchChanges is about to
                // clear. If the ambiguous set changed, the short-circuit skips HasMatchChanges,
                // which does not change the result.
                return this.ReplaceAmbiguousMatchedDiagramContents(newAmbiguousContents) || this.HasMatchChanges;
            }
        }

        private bool ReplaceAmbiguousMatchedDiagramContents(IReadOnlyCollection<ISystemModelContent> newAmbiguousContents)
        {
            // SetEquals ignores order and duplicates, so the same contents in a different order
            // count as no change and return false.
            if (_ambiguousMatchedDiagramContents.SetEquals(newAmbiguousContents))
            {
                return false;
            }

            _ambiguousMatchedDiagramContents.Clear();
            _ambiguousMatchedDiagramContents.UnionWith(newAmbiguousContents);
            return true;
        }

        /// <summary>
        /// The queues are cleared at the end of each batch, so this is true only while a batch is
        /// open and has queued at least one change.
        /// </summary>
        public bool HasMatchChanges => _exactCache.MatchChanges.Any() || _partialCache.MatchChanges.Any();

        public bool IsDiagramContentMatchAmbiguous(ISystemModelContent diagramContent)
        {
            return _ambiguousMatchedDiagramContents.Contains(diagramContent);
        }

        /// <summary>
        /// Raised only from EndBatchChanges, and at most once per batch.
        /// </summary>
        public event EventHandler<MatchesChangedEventArgs> MatchesChanged;

        public T GetMatchingDiscoveryContent<T>(T diagramContent, out HardwareMatchType matchType) where T : class, ISystemModelContent
        {
            // The exact cache wins. For example, if the exact lookup returns None and the partial
            // lookup finds content, the out value is Partial and the partial content is returned.
            var exactMatchResult = _exactCache.GetMatchingDiscoveryContent(diagramContent);
            if (exactMatchResult.MatchType != HardwareMatchType.None)
            {
                matchType = exactMatchResult.MatchType;
                return exactMatchResult.Content;
            }

            var partialMatchResult = _partialCache.GetMatchingDiscoveryContent(diagramContent);
            matchType = partialMatchResult.MatchType;
            if (partialMatchResult.MatchType == HardwareMatchType.None)
            {
                return null;
            }

            return partialMatchResult.Content;
        }

        /// <summary>
        /// Gets the matching discovery content, optionally restricted to the given match type.
        /// </summary>
        internal T GetMatchingDiscoveryContent<T>(T diagramContent, HardwareMatchType? matchType = default) where T : class, ISystemModelContent
        {
            // matchType Option2
            var partialMatchResult = _partialCache.GetMatchingDiscoveryContent(diagramContent);
            // With Partial requested, the partial result is accepted only when its reported type
            // is Partial. Otherwise the method falls through, and because Partial is neither Exact
            // nor null it returns null.
            if (matchType == HardwareMatchType.Partial && partialMatchResult.MatchType == HardwareMatchType.Partial)
            {
                return partialMatchResult.Content;
            }

            // matchType Option1
            var exactMatchResult = _exactCache.GetMatchingDiscoveryContent(diagramContent);
            // With Exact requested, the partial cache's result is also accepted when its own
            // reported type is Exact.
            if (matchType == HardwareMatchType.Exact)
            {
                if (exactMatchResult.MatchType == HardwareMatchType.Exact)
                {
                    return exactMatchResult.Content;
                }
                else if (partialMatchResult.MatchType == HardwareMatchType.Exact)
                {
                    return partialMatchResult.Content;
                }
            }

            // With no type requested, the order matches the public overload: exact first, then
            // partial. An explicit None, or any other value, reaches the final null.
            if (matchType == null)
            {
                if (exactMatchResult.MatchType != HardwareMatchType.None)
                {
                    return exactMatchResult.Content;
                }
                else if (partialMatchResult.MatchType != HardwareMatchType.None)
                {
                    return partialMatchResult.Content;
                }
            }

            return null;
        }

        public IEnumerable<T> GetMatchingSystemDiagramContents<T>(T discoveryContent, HardwareMatchStates matchStates) where T : class, ISystemModelContent
        {
            // None and any set that includes the Linked flag are rejected, even when other flags
            // are set as well.
            if (matchStates == HardwareMatchStates.None || matchStates.HasFlag(HardwareMatchStates.Linked))
            {
                throw new ArgumentException("Cannot search for HardwareMatchStates.Linked or HardwareMatchStates.None");
            }

            var matchResults = Enumerable.Empty<HardwareMatchQueryResult<T>>();
            // The exact cache is queried only when exact states are requested. The partial cache
            // is always queried, and the filter below drops whatever the requested states exclude.
            if (matchStates.IsExactlyMatched())
            {
                matchResults = matchResults.Concat(_exactCache.GetMatchingSystemDiagramContents(discoveryContent));
            }
            matchResults = matchResults.Concat(_partialCache.GetMatchingSystemDiagramContents(discoveryContent));

            // The filter runs when the caller enumerates the result, so it reflects the cache
            // contents at that time.
            return matchResults.Where(matchResult => MatchStatesContainsType(matchStates, matchResult.MatchType)).Select(tuple => tuple.Content);
        }

        /// <summary>
        /// Types other than Exact and Partial never match any state set.
        /// </summary>
        private bool MatchStatesContainsType(HardwareMatchStates states, HardwareMatchType type)
        {
            if (type == HardwareMatchType.Exact)
            {
                return states.IsExactlyMatched();
            }
            else if (type == HardwareMatchType.Partial)
            {
                return states.IsPartiallyMatched();
            }

            return false;
        }

        /// <summary>
        /// Gets the discovery to diagram exactly matches or partially matches.
        /// </summary>
        /// <param name="matchType">Type of the match.</param>
        public IEnumerable<KeyValuePair<ISystemModelContent, ISystemModelContent>> GetDiscoveryToDiagramMatches(HardwareMatchType matchType)
        {
            // Going through GetSubCache means a match type of None throws ArgumentException. The
            // returned sequence is a live view of the sub-cache, not a snapshot.
            var cache = this.GetSubCache(matchType);
            return cache.DiscoveryToDiagramMatches;
        }

        private MatchedHardwareSubCache _exactCache = new MatchedHardwareSubCache(HardwareMatchType.Exact);
        private MatchedHardwareSubCache _partialCache = new MatchedHardwareSubCache(HardwareMatchType.Partial);

        /// <summary>
        /// Filled only by ReplaceMatches, which replaces the whole set; nothing else in this class
        /// adds or removes entries.
        /// </summary>
        private HashSet<ISystemModelContent> _ambiguousMatchedDiagramContents = new HashSet<ISystemModelContent>();

        #region Batching Logic

        /// <summary>
        /// Only one batch can be open at a time; there is no nesting count.
        /// </summary>
        private bool _isChanging = false;

        /// <summary>
        /// Designates a batch change to the cache.  This batches updates to the Matched Hardware Cache
        /// and any interested clients will receive fewer change notifications.
        /// </summary>
        /// <returns>A reference to the batch-change.  The caller must dispos of this to end the batch update.</returns>
        public IDisposable BeginBatchChanges(MatchChangeSource source)
        {
            // Nested batches are rejected outright rather than counted.
            if (_isChanging)
            {
                throw new InvalidOperationException("There are already batch changes in progress.");
            }

            // Both queues are expected to be empty here because EndBatchChanges clears them. A
            // failed assertion is logged and does not stop the batch from starting.
            Core.Log.Assert(30972198, _exactCache.MatchChanges.Count() == 0,
                "There should not be any pending exact match change events queued at the beginning of a batch change.");
            Core.Log.Assert(30972198, _partialCache.MatchChanges.Count() == 0,
                "There should not be any pending partial match change events queued at the beginning of a batch change.");

            _isChanging = true;
            // The lambda captures the source, so the event raised at the end reports the same
            // source the batch was started with.
            return new Core.DisposeAction(() => EndBatchChanges(source));
        }

        private void EndBatchChanges(MatchChangeSource source)
        {
            // A batch that queued nothing raises no event.
            if (_exactCache.MatchChanges.Any() || _partialCache.MatchChanges.Any())
            {
                MatchesChanged?.Invoke(this, new MatchesChangedEventArgs(_exactCache.MatchChanges, _partialCache.MatchChanges, source));
                // The queues are cleared only after the handlers have run, so handlers see this
                // batch's changes.
                _exactCache.ClearMatchChanges();
                _partialCache.ClearMatchChanges();
            }

            // The flag is reset last, so a new batch can start only after the notification and
            // clearing are done.
            _isChanging = false;
        }

        private void ThrowIfNoChangeInProgress()
        {
            if (!_isChanging)
            {
                throw new InvalidStateException("There is no batch change in progress.");
            }
        }

        #endregion Batching Logic

        #region Matched Hardware Sub Cache

        /// <summary>
        /// Caches matches of the same type.
        /// </summary>
        private class MatchedHardwareSubCache
        {
            /// <summary>
            /// The given type is stamped on every query result this sub-cache returns.
            /// </summary>
            public MatchedHardwareSubCache(HardwareMatchType type)
            {
                _type = type;
            }

            /// <summary>
            /// A one-to-many map from each key to a list of values. Add does not check for
            /// duplicate values; MakeMatch keeps duplicates out.
            /// </summary>
            private class MatchedHardwareDictionary<TKey, TValue>
            {
                private Dictionary<TKey, List<TValue>> _dictionary = new Dictionary<TKey, List<TValue>>();

                /// <summary>
                /// Flattens the map into one pair per value. For example, key A with values [X, Y]
                /// yields (A,X) and (A,Y).
                /// </summary>
                public IEnumerable<KeyValuePair<TKey, TValue>> KeyValuePairs => _dictionary.SelectMany(pair => pair.Value, (pair, value) => new KeyValuePair<TKey, TValue>(pair.Key, value));

                public void Add(TKey key, TValue value)
                {
                    List<TValue> values;
                    if (!_dictionary.TryGetValue(key, out values))
                    {
                        values = new List<TValue>();
                        _dictionary[key] = values;
                    }

                    values.Add(value);
                }

                public bool Remove(TKey key)
                {
                    return _dictionary.Remove(key);
                }

                public bool Remove(TKey key, TValue value)
                {
                    List<TValue> values;
                    if (!_dictionary.TryGetValue(key, out values))
                    {
                        return false;
                    }
                    var result = values.Remove(value);
                    // A key whose last value is removed is dropped entirely, so KeyValuePairs and
                    // TryGetValue never see an empty list.
                    if (values.Count == 0)
                    {
                        this.Remove(key);
                    }

                    return result;
                }

                public bool TryGetValue(TKey key, out IReadOnlyCollection<TValue> values)
                {
                    List<TValue> tmp;
                    var result = _dictionary.TryGetValue(key, out tmp);
                    // Callers receive the internal list itself behind a read-only interface, so it
                    // reflects later adds and removes.
                    values = tmp;
                    return result;
                }
            }

            private HardwareMatchType _type;
            /// <summary>
            /// Maps each discovery content to all the diagram contents matched to it.
            /// </summary>
            private MatchedHardwareDictionary<ISystemModelContent, ISystemModelContent> _discoveryToDiagramContents = new MatchedHardwareDictionary<ISystemModelContent, ISystemModelContent>();
            /// <summary>
            /// The reverse direction: each diagram content has at most one discovery content in
            /// this sub-cache. MakeMatch and BreakMatch keep the two maps in agreement.
            /// </summary>
            private Dictionary<ISystemModelContent, ISystemModelContent> _diagramToDiscoveryContents = new Dictionary<ISystemModelContent, ISystemModelContent>();
            /// <summary>
            /// Changes queued since the last ClearMatchChanges. The owning cache reports them and
            /// clears them when a batch ends.
            /// </summary>
            private List<MatchChange> _matchChanges = new List<MatchChange>();

            public IReadOnlyList<MatchChange> MatchChanges
            {
                get
                {
                    return _matchChanges;
                }
            }

            public void ClearMatchChanges()
            {
                _matchChanges.Clear();
            }

            public void MakeMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent)
            {
                if (MatchDiscoveryContentToDiagram(discoveryContent).Any(result => result.Content == diagramContent))
                {
                    // Match already exists. This can occur because MatchDiscoveryContentToDiagram gets both the matched diagram item and the discovery catalog's
                    // monikers collections.
                    return;
                }
                ISystemModelContent match;
                // A diagram content already matched to a different discovery content throws, which
                // enforces the one-discovery-per-diagram rule within this sub-cache. The other
                // sub-cache is not checked.
                if (_diagramToDiscoveryContents.TryGetValue(diagramContent, out match))
                {
                    if (discoveryContent != match)
                    {
                        throw new ArgumentException("The specified diagram content already matches content in the discovery catalog.", "diagramContent");
                    }
                    // Match already exists.
                    return;
                }

                _discoveryToDiagramContents.Add(discoveryContent, diagramContent);
                _diagramToDiscoveryContents[diagramContent] = discoveryContent;

                // Add the change to the events queue.
                var changeEvent = new MatchChange(discoveryContent, diagramContent, MatchChangeType.MatchMade);
                _matchChanges.Add(changeEvent);
            }

            public bool BreakMatch(ISystemModelContent discoveryContent, ISystemModelContent diagramContent)
            {
                // Both removals run whatever the first one returns, so the two maps are updated
                // together and then compared by the assertion.
                bool result = _discoveryToDiagramContents.Remove(discoveryContent, diagramContent);
                bool diagramResult = _diagramToDiscoveryContents.Remove(diagramContent);
                Core.Log.Assert(3098382960u, diagramResult == result, "Expected the same result in both directions when trying to break a match.");

                // A change is queued only when the reverse map actually held the diagram content,
                // so breaking a pair that does not exist queues nothing.
                if (diagramResult)
                {
                    // Add the change to the events queue.
                    var changeEvent = new MatchChange(discoveryContent, diagramContent, MatchChangeType.MatchBroken);
                    _matchChanges.Add(changeEvent);
                }

                return diagramResult;
            }

            public HardwareMatchQueryResult<T> GetMatchingDiscoveryContent<T>(T diagramContent) where T : class, ISystemModelContent
            {
                if (diagramContent == null)
                {
                    throw new ArgumentNullException("diagramContent");
                }

                // MatchDiagramContentToDiscovery does the lookup for each content the utility
                // visits, and the first result, or the default, is returned.
                var results = MatchedHardwareUtilities.GetContentsInSameLocationOfMatchingSubtrees(diagramContent, MatchDiagramContentToDiscovery);

                return results.FirstOrDefault();
            }

            private IEnumerable<HardwareMatchQueryResult<ISystemModelContent>> MatchDiagramContentToDiscovery(ISystemModelContent diagramContent)
            {
                ISystemModelContent matchedDiscoveryContent;
                // A matched discovery content that is not rooted is treated as no match.
                if (_diagramToDiscoveryContents.TryGetValue(diagramContent, out matchedDiscoveryContent) && matchedDiscoveryContent.IsRooted())
                {
                    return new HardwareMatchQueryResult<ISystemModelContent>(matchedDiscoveryContent, _type).ToEnumerable();
                }
                else
                {
                    return Enumerable.Empty<HardwareMatchQueryResult<ISystemModelContent>>();
                }
            }

            public IEnumerable<HardwareMatchQueryResult<T>> GetMatchingSystemDiagramContents<T>(T discoveryContent) where T : class, ISystemModelContent
            {
                if (discoveryContent == null)
                {
                    throw new ArgumentNullException("discoveryContent");
                }

                var results = MatchedHardwareUtilities.GetContentsInSameLocationOfMatchingSubtrees(discoveryContent, MatchDiscoveryContentToDiagram);

                return results;
            }

            private IEnumerable<HardwareMatchQueryResult<ISystemModelContent>> MatchDiscoveryContentToDiagram(ISystemModelContent discoveryContent)
            {
                IReadOnlyCollection<ISystemModelContent> match;
                if (_discoveryToDiagramContents.TryGetValue(discoveryContent, out match))
                {
                    // The selection runs over the live list, so it reflects later changes to this
                    // key if it is enumerated afterwards.
                    var returnvalues = match.Select(v => new HardwareMatchQueryResult<ISystemModelContent>(v, _type));
                    return returnvalues;
                }
                else
                {
                    return Enumerable.Empty<HardwareMatchQueryResult<ISystemModelContent>>();
                }
            }

            public void ReplaceMatches(IEnumerable<KeyValuePair<ISystemModelContent, ISystemModelContent>> newMatches)
            {
                // Except uses pair equality and removes duplicates, and ToArray takes snapshots
                // before the maps change. For example, current {(A,X),(B,Y)} and new {(A,X),(C,Z)}
                // give removed (B,Y) and added (C,Z); (A,X) is left alone and queues no change.
                KeyValuePair<ISystemModelContent, ISystemModelContent>[] removedMatches = _discoveryToDiagramContents.KeyValuePairs.Except(newMatches).ToArray();
                KeyValuePair<ISystemModelContent, ISystemModelContent>[] addedMatches = newMatches.Except(_discoveryToDiagramContents.KeyValuePairs).ToArray();
                // Breaks run before makes so a diagram content can move to another discovery
                // content. For example, current (A,X) and new (B,X) first break (A,X), so making
                // (B,X) does not hit the "already matches" exception.
                foreach (var matchToRemove in removedMatches)
                {
                    this.BreakMatch(matchToRemove.Key, matchToRemove.Value);
                }

                foreach (var matchToAdd in addedMatches)
                {
                    this.MakeMatch(matchToAdd.Key, matchToAdd.Value);
                }
            }

            /// <summary>
            /// A live flattening of the discovery-to-diagram map.
            /// </summary>
            public IEnumerable<KeyValuePair<ISystemModelContent, ISystemModelContent>> DiscoveryToDiagramMatches => this._discoveryToDiagramContents.KeyValuePairs;
        }

        #endregion Matched Hardware Sub Cache
    }
}
