using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// In this step, wireables are matched along the paths found by width-first traversal from already matched wireables.
    /// </summary>
    public class MatchWireablesWithinPathByWidthFirstStep : IterativeMatchStep
    {
        private readonly ICollection<WireableWrapper> _wireableWrappersSource = new Collection<WireableWrapper>();
        private readonly ICollection<WireableWrapper> _wireableWrappersTarget = new Collection<WireableWrapper>();
        private readonly IDictionary<WireableWrapper, ICollection<Path>> _endWireableAndPathesSource;
        private readonly IDictionary<WireableWrapper, ICollection<Path>> _endWireableAndPathesTarget;
        private readonly IDictionary<WireableWrapper, WireableWrapper> _startingMatches;
        private readonly IDictionary<Content, bool> _isTraversedSource;
        private readonly IDictionary<Content, bool> _isTraversedTarget;
        
        /// <summary>
        /// Constructor of MatchWireablesWithinPathByWidthFirstStep
        /// </summary>
        /// <param name="contentWrappersSource">A collection of content wrapper in source</param>
        /// <param name="contentWrappersTarget">A collection of content wrapper in target</param>
        /// <param name="matchInfoManager">The instance of MatchInfoManager</param>
        /// <param name="adjustMatchResults">An enumerable collection of AdjustMatchResult</param>
        public MatchWireablesWithinPathByWidthFirstStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResults, IDictionary<WireableWrapper, WireableWrapper> startingMatches, IDictionary<Content, bool> isTraversedSource, IDictionary<Content, bool> isTraversedTarget)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResults)
        {
            _endWireableAndPathesSource = new Dictionary<WireableWrapper, ICollection<Path>>();
            _endWireableAndPathesTarget = new Dictionary<WireableWrapper, ICollection<Path>>();

            _startingMatches = startingMatches;

            foreach (WireableWrapper wireableWrapper in contentWrappersSource.GetSpecificWrappers<WireableWrapper>())
            {
                _wireableWrappersSource.Add(wireableWrapper);
            }

            foreach (WireableWrapper wireableWrapper in contentWrappersTarget.GetSpecificWrappers<WireableWrapper>())
            {
                _wireableWrappersTarget.Add(wireableWrapper);
            }
            _isTraversedSource = isTraversedSource;
            _isTraversedTarget = isTraversedTarget;
        }


        /// <summary>
        /// <see cref="IMatchStep.MatchStep(int)"/>
        /// </summary>
        public override void MatchStep(int index)
        {
            // The dictionaries of wireable wrapper and to paths that ends with it.
            _endWireableAndPathesSource.Clear();
            // Cleared once per call, then shared by every start pair and both directions.
            _endWireableAndPathesTarget.Clear(); 
            
            // Upstream runs first, and the start matches for the downstream pass are gathered
            // afresh after the upstream pass has updated scores.
            List<bool> traverseOrder = new List<bool>();
            traverseOrder.Add(true); //True for upstream traverse
            traverseOrder.Add(false); //False for downstream traverse

            // Update all the neighbors for each group of similar paths, based on the matched pairs of wireables.
            // Used True and False to adjust the shift direction of traversing.
            foreach (bool upStreamTraverse in traverseOrder)
            {
                // Find all the matched wireables from the matching results.
                // Initialize one path for each two wireable wrapper with the start matched wireables.

                foreach(var kvp in GetMatchedWirealbesToStartMatch(index, upStreamTraverse))
                {
                    var sourceWireable = kvp.Key as WireableWrapper;
                    var targetWireable = kvp.Value as WireableWrapper;

                    if (sourceWireable != null && targetWireable != null)
                    {
                        // Initialize a Path
                        GetOrCreatePathsEndWithWireable(_endWireableAndPathesSource, sourceWireable).Add(
                            new Path(new List<WireableWrapper>() { sourceWireable }, upStreamTraverse));
                        GetOrCreatePathsEndWithWireable(_endWireableAndPathesTarget, targetWireable).Add(
                            new Path(new List<WireableWrapper>() { targetWireable }, upStreamTraverse));

                        // Width first update pathes based on the initialized paths, stop when no more wireable viewed.
                        // Remove pathes that has duplicated neighbors
                        // Find similar pathes for each pair of start wireables and find the similar paths pairs afterwards.

                        ICollection<Path> pathOfWiresSource = GetPathsByWidthFirst(new Collection<WireableWrapper>(){sourceWireable}, upStreamTraverse, MatchInfoManager, ContentWrappersSource, _endWireableAndPathesSource, sourceWireable, _isTraversedSource, false);
                        ICollection<Path> pathOfWiresTarget = GetPathsByWidthFirst(new Collection<WireableWrapper>() { targetWireable }, upStreamTraverse, MatchInfoManager, ContentWrappersTarget, _endWireableAndPathesTarget, targetWireable, _isTraversedTarget, false);
                        var similarPaths = PathMatchUtilities.MatchPathsBySimilarity(pathOfWiresSource, pathOfWiresTarget, true, MatchInfoManager);
                        foreach (var similarPath in similarPaths)
                        {
                            PathMatchUtilities.UpdateMatchScoreForWireableWithinPaths(similarPath.Item1.WireablesInPath, similarPath.Item2.WireablesInPath, true, MatchInfoManager);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is the ending criteria for iteration.
        /// </summary>
        public override bool EndIteration()
        {
            // Iteration ends once the last round found no new matched pair.
            return MatchInfoManager.NewlyFoundMatchResult.MatchedPairs.Count() < 1;
        }

        /// <summary>
        /// Get the matched wireables that will be used as the starting matches.
        /// </summary>
        internal Dictionary<WireableWrapper, WireableWrapper> GetMatchedWirealbesToStartMatch(int index, bool upStreamTraverse)
        {
            var startingMatchesTemp = new Dictionary<WireableWrapper, WireableWrapper>();
            IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>> rightPartition;
            // The first iteration seeds from the given starting matches plus every matched
            // wireable pair. Later iterations start only from pairs found in the previous round.
            if (index == 0)
            {
                foreach (var tempIncideMatch in PathMatchUtilities.GetMatchedWireablesWithUnmatchedNeighbors(_startingMatches, upStreamTraverse, ContentWrappersSource, ContentWrappersTarget, MatchInfoManager))
                {
                    startingMatchesTemp.Add(tempIncideMatch.Key, tempIncideMatch.Value);
                }
                // Only pairs where both sides are wireables are used; the query is lazy and runs
                // inside the call below.
                rightPartition = from match in
                    from match in MatchInfoManager.MatchResult.MatchedPairs
                    select new {match, targetWrieable = match.Value as WireableWrapper}
                    where match.match.Key as WireableWrapper != null &&
                          match.targetWrieable != null
                    select new KeyValuePair<WireableWrapper, WireableWrapper>(match.match.Key as WireableWrapper,
                        match.targetWrieable);
            }
            else
            {
                rightPartition = from match in
                    from match in MatchInfoManager.NewlyFoundMatchResult.MatchedPairs
                    select new {match, targetWrieable = match.Value as WireableWrapper}
                    where match.match.Key as WireableWrapper != null &&
                          match.targetWrieable != null
                    select new KeyValuePair<WireableWrapper, WireableWrapper>(match.match.Key as WireableWrapper,
                        match.targetWrieable);
            }
            foreach (var tempIncideMatch in PathMatchUtilities.GetMatchedWireablesWithUnmatchedNeighbors(rightPartition, upStreamTraverse, ContentWrappersSource, ContentWrappersTarget, MatchInfoManager))
            {
                // Keyed by source wireable, so an entry from the starting matches wins over a
                // later pair with the same source.
                if (!startingMatchesTemp.ContainsKey(tempIncideMatch.Key))
                {
                    startingMatchesTemp.Add(tempIncideMatch.Key, tempIncideMatch.Value);
                }
            }
            return startingMatchesTemp;
        }

        /// <summary>
        /// Width-first update pathes based on the initialized paths.
        /// Stop when no more wireable viewed.
        /// </summary>
        internal static ICollection<Path> GetPathsByWidthFirst(
            ICollection<WireableWrapper> upperLevelWireables, bool upStreamTraverse, IMatchInfoManager matchInfoManager,
            IDictionary<Content, ContentWrapper> contents,
            IDictionary<WireableWrapper, ICollection<Path>> endWireablesAndPaths, 
            WireableWrapper startWireable,
            IDictionary<Content, bool> isTraversed, bool isPathWithMatchedNodeIgnored)
        {
            Collection<WireableWrapper> newAddedWireablesEndingPath = new Collection<WireableWrapper>();
            Collection<WireableWrapper> processedWireables = new Collection<WireableWrapper>();
            Dictionary<WireableWrapper, ICollection<Path>> newEndWireablesAndPaths = new Dictionary<WireableWrapper, ICollection<Path>>();
            
            foreach (WireableWrapper wireable in upperLevelWireables)
            {
                // Only paths that began at this start wireable and run in the current direction
                // are taken. The same dictionary holds paths from every start pair and both
                // directions within one MatchStep call.
                IEnumerable<Path> pathsToRemove = GetOrCreatePathsEndWithWireable(endWireablesAndPaths, wireable).Where(path => path.WireablesInPath.First() == startWireable && path.Upstream == upStreamTraverse);
                // This snapshot is materialized before extension because the loop below removes
                // these paths from the dictionary. On termination this snapshot, not the extended
                // copies, is what gets returned.
                newEndWireablesAndPaths.Add(wireable, new Collection<Path>(pathsToRemove.ToList()));
            }

            int numOfPaths = 0;

            foreach (WireableWrapper upperLevelWireable in upperLevelWireables)
            {
                // The mark is written into the caller's dictionary, so it is visible outside this
                // step.
                isTraversed[upperLevelWireable.Content] = true;
                // Upstream follows input connections fed by an output terminal; downstream follows
                // output connections into an input terminal.
                List<ConnectionInfo> neighborWireableInfoList = upperLevelWireable.NeighborWireableInfoList.
                    Where(connectionInfo => connectionInfo.Direction == (upStreamTraverse ? Direction.Input : Direction.Output) &&
                        connectionInfo.ConnectedTerminal.Direction == (upStreamTraverse ? Direction.Output : Direction.Input)).ToList();

                Dictionary<Content, WireableWrapper> relavantsWires = new Dictionary<Content, WireableWrapper>();
                
                var currentPathsEndingInCurrentWire = GetOrCreatePathsEndWithWireable(endWireablesAndPaths, upperLevelWireable).Where(
                    path => path.WireablesInPath.First() == startWireable && path.Upstream == upStreamTraverse).ToList();

                // Paths stop at any matched wireable other than the start. Each path runs from the
                // start either to the next matched element or to a dead end.
                if ((upperLevelWireable != startWireable) && (matchInfoManager.MatchResult.FindMatchedItem(upperLevelWireable) != null))
                {
                    // If the wireable is matched, the path should end here.
                    neighborWireableInfoList = null;
                }

                // A wireable with nothing to extend into still joins the next frontier, and its
                // paths are not removed. Its finished paths are therefore carried level after
                // level and end up in the returned set.
                if (neighborWireableInfoList == null || neighborWireableInfoList.IsEmpty())
                {
                    // If the current wireable has no neighbor connection, there is no need to extend path through this wireable.
                    if (!(processedWireables.Contains(upperLevelWireable)))
                    {
                        processedWireables.Add(upperLevelWireable);
                    }
                    continue;
                }
                // Set when a neighbor is not a wireable, repeats a neighbor already seen from this
                // wireable, or already lies on one of the current paths. The paths ending here are
                // then left in the dictionary instead of being replaced by their extensions.
                bool addEmptyPath = false;
                foreach (ConnectionInfo connectionInfo in neighborWireableInfoList)
                {
                    WireableWrapper connectedWireable = contents[connectionInfo.ConnectedContent] as WireableWrapper;
                    // A second connection to the same neighbor is ignored, and a neighbor already
                    // on a current path would close a loop.
                    if (connectedWireable != null && !relavantsWires.ContainsKey(connectionInfo.ConnectedContent) &&
                        !currentPathsEndingInCurrentWire.Any(x => x.WireablesInPath.Contains(connectedWireable)))
                    {
                            relavantsWires.Add(connectionInfo.ConnectedContent, connectedWireable);
                        // Deduplicates across the whole level; if no neighbor is added anywhere,
                        // the traversal ends.
                        if (!newAddedWireablesEndingPath.Any(x => x == connectedWireable))
                        {
                            newAddedWireablesEndingPath.Add(connectedWireable);
                            if (!processedWireables.Contains(connectedWireable))
                            {
                                // We should remove the ignoring of matched junction, if we process the new wireable.
                                if (!((isPathWithMatchedNodeIgnored) && (matchInfoManager.MatchResult.FindMatchedItem(connectedWireable) != null)))
                                {
                                    processedWireables.Add(connectedWireable);
                                }
                            }
                        }

                        ICollection<Path> pathsEndWithNeighbor = GetOrCreatePathsEndWithWireable(endWireablesAndPaths, connectedWireable);
                        foreach (Path pathEndWithCurrent in currentPathsEndingInCurrentWire)
                        {
                            // Each neighbor gets its own copy, so a wireable with two valid
                            // neighbors turns each path ending in it into two.
                            Path pathEndWithNeighbor = pathEndWithCurrent.CopyPath();
                            pathEndWithNeighbor.Add(connectedWireable);
                            pathsEndWithNeighbor.Add(pathEndWithNeighbor);
                        }
                    }
                    else
                    {
                        // The path seems to contain a loop, remove this intermediate path, given the wrong traversed order
                        addEmptyPath = true;
                    }

                }
                if (addEmptyPath == false)
                {
                    // Only clear the paths if we didn't get it wrong.
                    // If we remove wrongly, we will stop the producing of the extending paths when we see
                    // the particular wireable next time later in other pathes.
                    foreach (Path pathToClear in currentPathsEndingInCurrentWire)
                    {
                        // Extended paths are dropped from their old end so only the longer copies
                        // remain. The entry exists because it was created above for this wireable.
                        endWireablesAndPaths[upperLevelWireable].Remove(pathToClear);
                    }
                }
            }
            foreach (WireableWrapper wireable in processedWireables)
            {
                // Every wireable in the next frontier has an entry, created either for a dead end
                // or for a newly reached neighbor.
                numOfPaths += endWireablesAndPaths[wireable].Count(path => path.WireablesInPath.First() == startWireable && path.Upstream == upStreamTraverse);
            }
            // The recursive algorithm has to stop when the number of pathes reaches the limit.
            // Stop expanding the pathes as all the wireables are viewed, if the element is added to the new added wireables for more than once, those wireables will be considered as one.
            if (numOfPaths >= PathMatchUtilities.PathNumberLimits || newAddedWireablesEndingPath.IsEmpty())
            {
                Collection<Path> pathsToReturn = new Collection<Path>();
                foreach (WireableWrapper wireable in upperLevelWireables)
                {
                    pathsToReturn.AddRange(newEndWireablesAndPaths[wireable]); 
                }
                return pathsToReturn;
            }
            else
            {
                // One recursion frame per level, so the depth grows with the longest path
                // traversed.
                return GetPathsByWidthFirst(processedWireables, upStreamTraverse, matchInfoManager, contents, endWireablesAndPaths, startWireable, isTraversed, isPathWithMatchedNodeIgnored);
            }
        }

        /// <summary>
        /// Find (or create if not found) the paths that end with the given wireable
        /// </summary>
        /// <param name="endWireableAndPaths">The dictionary to look into</param>
        internal static ICollection<Path> GetOrCreatePathsEndWithWireable(IDictionary<WireableWrapper, ICollection<Path>> endWireableAndPaths,
            WireableWrapper endWireable)
        {
            ICollection<Path> paths;
            endWireableAndPaths.TryGetValue(endWireable, out paths);
            // An absent key gets an empty collection stored, so later indexer lookups on the same
            // key succeed.
            if (paths == null)
            {
                paths = new Collection<Path>();
                endWireableAndPaths.Add(endWireable, paths);
            }
            return paths;
        }
    }
}
