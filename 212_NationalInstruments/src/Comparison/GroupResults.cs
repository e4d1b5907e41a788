using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// A base sturcture to support mapping between results and their related results
    /// </summary>
    public abstract class GroupMarkerBase<T> where T: class
    {
        // Map from a result to an index
        protected IDictionary<T, uint> ResultToResultIndex { get; private set; }

        // Map from an index to its related results
        protected IDictionary<uint, HashSet<uint>> ResultToRelatedResult { get; private set; }

        public IList<T> Results { get; private set; }

        /// <summary>
        /// Add a result's changes to a group
        /// </summary>
        protected abstract void AddChangesToGroup(ResultGroup group, T resultToBeAdded);

        /// <summary>
        /// With null results, Results and both maps stay null; that case is left for tree nodes
        /// that carry no results.
        /// </summary>
        protected GroupMarkerBase(IEnumerable<T> results)
        {
            // Sometimes tree nodes might have no results, so results might be null
            if (results != null)
            {
                Results = ConversionUtilities.CastToList(results);
                ResultToResultIndex = new Dictionary<T, uint>();
                ResultToRelatedResult = new Dictionary<uint, HashSet<uint>>();
                for (int i = 0; i < Results.Count; i++)
                {
                    // A result listed twice keeps only its last position. For [a, b, a], a maps to
                    // 2, and index 0 can never be marked or reached through a relation.
                    ResultToResultIndex[Results[i]] = (uint)i;
                }
            }
        }

        /// <summary>
        /// Relation sets are copied one by one so that marking on the copy leaves the source
        /// marker's relations unchanged. The result objects themselves are shared.
        /// </summary>
        protected GroupMarkerBase(GroupMarkerBase<T> marker)
        {
            Results = new List<T>(marker.Results);
            ResultToResultIndex = new Dictionary<T, uint>(marker.ResultToResultIndex);
            ResultToRelatedResult = new Dictionary<uint, HashSet<uint>>();
            foreach (var kv in marker.ResultToRelatedResult)
            {
                // Each copied set is a new HashSet; sharing the source set would let Add or Remove
                // on one marker show up in the other.
                ResultToRelatedResult[kv.Key] = new HashSet<uint>(kv.Value);
            }
        }

        /// <summary>
        /// Mark the given two results as related or not.
        /// </summary>
        /// <param name="compareResult">One result in the group</param>
        /// <param name="otherCompareResult">Another result in the group</param>
        /// <param name="isRelated">Whether or not compareResult and otherCompareResult are related</param>
        public void MarkResult(T compareResult, T otherCompareResult, bool isRelated = true)
        {
            uint firstId;
            uint secondId;
            // Null results, or results this marker was not built with, are ignored without any
            // change.
            if (compareResult != null &&
                otherCompareResult != null &&
                ResultToResultIndex.TryGetValue(compareResult, out firstId) &&
                ResultToResultIndex.TryGetValue(otherCompareResult, out secondId))
            {
                // The relation is stored in both directions, so checking firstId's set is enough.
                // GetMapping adds an empty set for firstId even when nothing gets marked.
                if (GetMapping(firstId).Contains(secondId))
                {
                    if (!isRelated)
                    {
                        RemoveFromResultMapping(firstId, secondId);
                    }
                }
                else if (isRelated)
                {
                    AddToResultMapping(firstId, secondId);
                }
            }
        }

        /// <summary>
        /// Creates disjoint sets of ResultGroups.
        /// Effectively finds connected components in the graph formed by this.Results and ResultToRelatedResult
        /// using DFS.
        /// </summary>
        /// <remarks>Invariant: This function doesn't modify this</remarks>
        public IEnumerable<ResultGroup> CreateResultGroups()
        {
            // Indexed by position in Results, the same numbers held in ResultToResultIndex and the
            // relation sets.
            bool[] isVisited = new bool[Results.Count];
            var groups = new List<ResultGroup>();

            for (int i = 0; i < Results.Count; i++)
            {
                if (!isVisited[i])
                {
                    // Each connected component starts from an empty group that AddChangesToGroup
                    // fills. With relations 0-1 and 2 alone, this yields two groups: {0, 1} and
                    // {2}.
                    var group = new ResultGroup(new CompareResult[0]);
                    AddRelatedResultIntoGroup(group, i, isVisited);
                    groups.Add(group);
                }
            }

            // Groups come out ordered by the lowest index in each component, and every result
            // lands in exactly one group.
            return groups;
        }

        /// <summary>
        /// Given a CompareResult, get the its related results
        /// </summary>
        public IEnumerable<T> GetRelatedResults(T result)
        {
            uint index;
            HashSet<uint> related;
            if (ResultToResultIndex.TryGetValue(result, out index) &&
                ResultToRelatedResult.TryGetValue(index, out related))
            {
                // The order follows HashSet enumeration, not the order of Results. The list is a
                // copy, so later marking does not change it.
                return related.Select(element => Results[(int)element]).ToList();
            }
            // An unknown result, or one that was never marked, has no related results.
            return new T[0];
        }

        // A recursive function to traverse the graph of results like DFS.
        private void AddRelatedResultIntoGroup(ResultGroup group, int index, bool[] isVisited)
        {
            // The node is marked before its neighbours are visited. Relations are symmetric, so
            // every edge forms a cycle (a-b-a), and the recursion only ends because visited nodes
            // are skipped.
            isVisited[index] = true;
            AddChangesToGroup(group, Results[index]);
            HashSet<uint> related;
            if (ResultToRelatedResult.TryGetValue((uint)index, out related))
            {
                foreach (uint relatedIndexAsUint in related)
                {
                    int relatedIndex = (int)relatedIndexAsUint;
                    if (!isVisited[relatedIndex])
                    {
                        AddRelatedResultIntoGroup(group, relatedIndex, isVisited);
                    }
                }
            }
        }

        /// <summary>
        /// Add (id1, id2) to ResultToRelatedResult.
        /// </summary>
        private void AddToResultMapping(uint id1, uint id2)
        {
            // Both directions are added to keep the relation symmetric; MarkResult checks one side
            // only, and the traversal starts from any member.
            GetMapping(id1).Add(id2);
            GetMapping(id2).Add(id1);
        }

        /// <summary>
        /// Remove (id1, id2) from ResultToRelatedResult.
        /// </summary>
        private void RemoveFromResultMapping(uint id1, uint id2)
        {
            // Emptied sets stay in the map; lookups treat them the same as a missing entry.
            GetMapping(id1).Remove(id2);
            GetMapping(id2).Remove(id1);
        }

        /// <summary>
        /// Get the indices of the results related to the result at index, adding an empty set if none exists.
        /// </summary>
        private HashSet<uint> GetMapping(uint id)
        {
            HashSet<uint> related;
            if (!ResultToRelatedResult.TryGetValue(id, out related))
            {
                related = new HashSet<uint>();
                ResultToRelatedResult[id] = related;
            }

            return related;
        }
    }

    /// <summary>
    /// Manage associations between results and their related results.
    /// </summary>
    public class GroupResultMarker : GroupMarkerBase<ResultGroup>
    {
        // The result marker that is responsible only for marking relation between CompareResults.
        CompareResultMarker RelatedResultMarker { get; set; }

        // A map from CompareResults to their wrapped ResultGroups
        readonly IDictionary<CompareResult, ResultGroup> _compareResultToGroupResult = new Dictionary<CompareResult, ResultGroup>();

        /// <summary>
        /// The base constructor indexes the groups first, so Results is ready when the reverse map
        /// is built below.
        /// </summary>
        public GroupResultMarker(IEnumerable<ResultGroup> groupResults, CompareResultMarker relatedResultMarker) :
            base(groupResults)
        {
            RelatedResultMarker = relatedResultMarker;

            foreach (var resultGroup in Results)
            {
                foreach (var compareResult in resultGroup.Changes)
                {
                    // A CompareResult contained in several groups maps to the last of them.
                    _compareResultToGroupResult[compareResult] = resultGroup;
                }
            }
        }

        /// <summary>
        /// Relations between groups are derived from CompareResult relations in
        /// RelatedResultMarker, not from this marker's own relation sets.
        /// </summary>
        public IEnumerable<ResultGroup> GetRelatedGroups(ResultGroup group)
        {
            var related = new HashSet<ResultGroup>();
            foreach (var change in group.Changes)
            {
                foreach (var relatedCompareResult in RelatedResultMarker.GetRelatedResults(change))
                {
                    ResultGroup relatedGroup;
                    // Related results that belong to no group are skipped.
                    if (_compareResultToGroupResult.TryGetValue(relatedCompareResult, out relatedGroup))
                    {
                        related.Add(relatedGroup);
                    }
                }
            }
            // Changes inside the same group may be related to each other, so the group itself is
            // taken out of its own related set.
            related.Remove(group);
            return related;
        }

        /// <summary>
        /// Flattens a wrapped group into the new one, so CreateResultGroups merges connected groups
        /// into a single group of CompareResults.
        /// </summary>
        protected override void AddChangesToGroup(ResultGroup group, ResultGroup resultToBeAdded)
        {
            group.Changes.AddRange(resultToBeAdded.Changes);
        }
    }
}
