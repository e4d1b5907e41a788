/*
 * Extends matching from already matched wireable pairs along their wire connections, first
 * upstream and then downstream. For each direction it picks matched pairs that still have
 * unmatched neighbors. It enumerates paths on each side by depth-first search, and each path stops
 * at an already matched item, a dead end or a cycle. When both sides stay within the path limit,
 * source paths are matched to target paths by similarity, and scores are updated for the wireables
 * along each matched path. Otherwise the pair is recorded in MatchesWithTooManyPaths. The
 * traversed dictionaries come from the caller, so the visit marks set here are visible outside
 * this step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// this match step starts from matched pairs and traverses up and down stream
    /// </summary>
    public class MatchWireablesByTraverseUpAndDownStep : GenericMatchStep
    {
        /// <summary>
        /// Border node is only added to matched pairs in ContentWrappersSource. ContentWrappersSource refer to contents on the left side of old compare page
        /// </summary>
        public bool MatchBorderNode { get; set; }

        /// <summary>
        /// Matched pairs with too many paths. the paths between the matched pairs will usually have too many different paths. We later match 2 items if their distances to matchedPair are the same
        /// </summary>
        public IDictionary<WireableWrapper, WireableWrapper> MatchesWithTooManyPaths { get; private set; }

        private readonly ICollection<WireableWrapper> _wireableWrappersSource = new Collection<WireableWrapper>();
        private readonly ICollection<WireableWrapper> _wireableWrappersTarget = new Collection<WireableWrapper>();
        /// <summary>
        /// Set to true for every content the search visits; these are the caller's dictionaries,
        /// not copies.
        /// </summary>
        private readonly IDictionary<Content, bool> _isTraversedSource;
        private readonly IDictionary<Content, bool> _isTraversedTarget;

        public MatchWireablesByTraverseUpAndDownStep(IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager,
            IEnumerable<AdjustMatchResult> adjustMatchResult, IDictionary<Content, bool> isTraversedSource, IDictionary<Content, bool> isTraversedTarget)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
           
            // Forwarded to the path-matching utilities on every call in MatchStep.
            MatchBorderNode = false;
            var wireableWrappersSource = ContentWrappersSource.GetSpecificWrappers<WireableWrapper>();
            var wireableWrappersTarget = ContentWrappersTarget.GetSpecificWrappers<WireableWrapper>();
            foreach (var wireableWrapper in wireableWrappersSource)
            {
                _wireableWrappersSource.Add(wireableWrapper);
            }
            foreach (var wireableWrapper in wireableWrappersTarget)
            {
                _wireableWrappersTarget.Add(wireableWrapper);
            }

            // Starts empty and is filled only by MatchStep when either side exceeds the path
            // limit.
            MatchesWithTooManyPaths = new Dictionary<WireableWrapper, WireableWrapper>();
            _isTraversedSource = isTraversedSource;
            _isTraversedTarget = isTraversedTarget;
        }

        /// <summary>
        /// Same as the main constructor, with an empty list of match adjustments.
        /// </summary>
        public MatchWireablesByTraverseUpAndDownStep(IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager,
            IDictionary<Content, bool> isTraversedSource, IDictionary<Content, bool> isTraversedTarget)
            : this(contentWrappersSource, contentWrappersTarget, matchInfoManager, new Collection<AdjustMatchResult>(), isTraversedSource, isTraversedTarget)
        {
        }
        public override void MatchStep()
        {                       
            // Upstream traversal runs first, then downstream, over the same match manager.
            var isUpStreamTraverse = new List<bool>();
            isUpStreamTraverse.Add(true);
            isUpStreamTraverse.Add(false);
            foreach (var upStreamTraverse in isUpStreamTraverse)
            {
                var matchedWirealbesToStartMatch = GetMatchedWirealbesToStartMatch(upStreamTraverse);
                foreach (var matchedPair in matchedWirealbesToStartMatch)
                {
                    var sourcewireableWrapper = matchedPair.Key;
                    var targetwireableWrapper = matchedPair.Value; 
                    // These initial values are overwritten by the out parameters of GetAllPaths.
                    var sourceTraverseStatus = true;
                    var targetTraverseStatus = true;
                    //get all paths by following all possible connections from matchedPairs
                    var sourcePaths = GetAllPaths(sourcewireableWrapper, upStreamTraverse, MatchInfoManager,
                        ContentWrappersSource, out sourceTraverseStatus, _isTraversedSource);
                    // Each side searches only its own wrapper dictionary and marks its own
                    // traversed dictionary.
                    var targetPaths = GetAllPaths(targetwireableWrapper, upStreamTraverse, MatchInfoManager,
                        ContentWrappersTarget, out targetTraverseStatus, _isTraversedTarget);

                    // Paths are compared only when both sides enumerated every path within the
                    // limit; a partial set on either side sends the pair to the fallback below.
                    if (sourceTraverseStatus && targetTraverseStatus)
                    {
                        var matchedPaths = PathMatchUtilities.MatchPathsBySimilarity(sourcePaths, targetPaths, MatchBorderNode, MatchInfoManager);

                        foreach (var matchedPath in matchedPaths)
                        {
                            PathMatchUtilities.UpdateMatchScoreForWireableWithinPaths(matchedPath.Item1.WireablesInPath,
                                matchedPath.Item2.WireablesInPath, MatchBorderNode, MatchInfoManager);
                        }
                    }
                    else
                    {    // too many paths, we cannot explore all of them
                        // Keyed by source wrapper, so if a source was already recorded, for
                        // example in the upstream pass, its first target is kept and later entries
                        // are dropped.
                        if (!MatchesWithTooManyPaths.ContainsKey(sourcewireableWrapper))
                        {
                            MatchesWithTooManyPaths.Add(sourcewireableWrapper, targetwireableWrapper);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only matched pairs where both sides are wireable wrappers. The utilities then
        /// narrow these to pairs with unmatched neighbors in the given direction. Duplicate source
        /// keys keep their first target.
        /// </summary>
        private Dictionary<WireableWrapper, WireableWrapper> GetMatchedWirealbesToStartMatch(bool upStreamTraverse)
        {
            var result = new Dictionary<WireableWrapper, WireableWrapper>();
            var matchedWireables = from match in MatchInfoManager.MatchResult.MatchedPairs
                                   let sourceWireable = match.Key as WireableWrapper
                                   let targetWrieable = match.Value as WireableWrapper
                                   where sourceWireable != null && targetWrieable != null
                                   select new KeyValuePair<WireableWrapper, WireableWrapper>(sourceWireable, targetWrieable);
            var matchedWithNoPath = PathMatchUtilities.GetMatchedWireablesWithUnmatchedNeighbors(matchedWireables,
                upStreamTraverse, ContentWrappersSource, ContentWrappersTarget, MatchInfoManager);
            foreach (var matchedPair in matchedWithNoPath)
            {
                if (!result.ContainsKey(matchedPair.Key))
                {
                    result.Add(matchedPair.Key, matchedPair.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Seeds the search stack with the starting wireable. Paths collected before the limit was
        /// exceeded are still returned, with findAllPaths set to false.
        /// </summary>
        internal static IEnumerable<Path> GetAllPaths(WireableWrapper startingWireable, bool upStreamTraverse, IMatchInfoManager matchInfoManager, IDictionary<Content, ContentWrapper> contents, out bool findAllPaths, IDictionary<Content, bool> traversed)
        {
            var stack = new Stack<WireableWrapper>();
            var paths = new Collection<Path>();
            stack.Push(startingWireable);
            findAllPaths = GetPathsHelper(stack, upStreamTraverse, paths, contents, matchInfoManager, traversed);
            return paths;
        }

        private static bool GetPathsHelper(Stack<WireableWrapper> stack, bool upStreamTraverse, ICollection<Path> paths, IDictionary<Content, ContentWrapper> contents, IMatchInfoManager matchInfoManager,
            IDictionary<Content, bool> traversed)
        {
            // The stack always holds the current path, from the starting wireable at the bottom to
            // the current one on top.
            var currentWireable = stack.Peek();
            traversed[currentWireable.Content] = true;
            // Upstream follows the current item's input connections to a neighbor's output
            // terminal. Downstream follows output connections to a neighbor's input terminal.
            var connectionInfoList =
                    currentWireable.NeighborWireableInfoList.Where(
                        connectionInfo => connectionInfo.Direction == (upStreamTraverse ? Direction.Input : Direction.Output)
                        &&
                        connectionInfo.ConnectedTerminal.Direction == (upStreamTraverse ? Direction.Output : Direction.Input));

            var neighbors = new Dictionary<Content, WireableWrapper>();
            foreach (var connectionInfo in connectionInfoList)
            {
                // Connected contents whose wrapper is not a wireable are ignored.
                var neighor = contents[connectionInfo.ConnectedContent] as WireableWrapper;
                if (neighor != null)
                {
                    // Several wires to the same neighbor collapse into one branch.
                    if (!neighbors.ContainsKey(connectionInfo.ConnectedContent))
                    {
                        neighbors.Add(connectionInfo.ConnectedContent, neighor);
                    }
                }
            }
            var neighborWireables = neighbors.Values;
            //stop condition for this traverse search. either no connections or all connected node are already visited
            if (stack.Count > 1 && matchInfoManager.MatchResult.FindMatchedItem(currentWireable)!=null || connectionInfoList.IsEmpty() || neighborWireables.All(x => stack.Contains(x)))
            {
                if (!stack.IsEmpty())
                {
                    // Stack.ToList lists the top first: with A, B, C pushed in that order it gives
                    // C, B, A, and reversing yields A, B, C from start to end.
                    var tempList = stack.ToList();
                    tempList.Reverse();
                    paths.Add(new Path(tempList, upStreamTraverse));
                    
                }
                //we do not want to search too many paths
                if (paths.Count > PathMatchUtilities.PathNumberLimits)
                {
                    return false;
                }
                return true;
            }
            bool traverseAllPaths = true;
            foreach (var upStreamContent in neighborWireables)
            {
                // Once the limit is passed, no further neighbors are expanded.
                if (paths.Count <= PathMatchUtilities.PathNumberLimits)
                {
                    // avoid infinitive loop. (multiple copies of the same project may contains cycle and we don't know the direction of wire.
                    if (!stack.Contains(upStreamContent))
                    {
                        stack.Push(upStreamContent);
                        // Because && short-circuits, once any branch reports failure, no further
                        // recursion happens, and the loop breaks below.
                        traverseAllPaths = traverseAllPaths && GetPathsHelper(stack, upStreamTraverse, paths, contents, matchInfoManager, traversed);
                        // Popping restores the path prefix so the next neighbor branches from the
                        // same point.
                        stack.Pop();
                    }

                    if (!traverseAllPaths)
                    {
                        break;
                    }
                }
            }
            return traverseAllPaths;
        }

        #region

        internal class CandidateMatchInfo<T>
        {
            public ICollection<T> CandidateMatches { get; set; }

            public int Similarity { get; set; }
        }

        #endregion      


    }
}
